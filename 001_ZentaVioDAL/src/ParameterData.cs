namespace ZentaVio.DAL
{
    /// <summary>
    /// Description: 相机参数
    /// </summary>
    public class ParameterData
    {
        /// <summary>
        /// In the order VisionLVC.InitCameraConnect uses them: 0 AY1UD, 1 BY1UD, 2 AY4UD, 3 BY4UD,
        /// 4 Sunny. Entry 4's scale is the Sunny camera's pixels per 0.1 mm (PixelToMM); entry 3's
        /// scale is the wait in ms before VisionClientSunny.SendCmd sends.
        /// </summary>
        public static ParameterCamera[] m_ParameterCamera = { new ParameterCamera(), new ParameterCamera(), new ParameterCamera(), new ParameterCamera(), new ParameterCamera { scale = 144.3 } };
    }

    public class ParameterCamera
    {
        public string IP { get; set; } = "127.0.0.1";
        public int Port { get; set; } = 888;
        public double scale { get; set; }
    }
}
