/*
 * Owns one static client per camera, five in all, and connects and releases them together.
 * InitCameraConnect pairs each client with entries 0 to 4 of the camera parameter table in that
 * order and counts the failures; ReleaseCameraConnect closes them in the same order. CalCamera
 * derives per-axis ratios from two reference points and stores them in private static fields.
 */
using System.Windows;

namespace ZentaVio.DAL
{
    //所有相机统一管理，提供统一对外接口
    public class VisionLVC
    {
        public static VisionClientAY1UD m_VisionClientAY1UD = new VisionClientAY1UD();
        public static VisionClientBY1UD m_VisionClientBY1UD = new VisionClientBY1UD();
        public static VisionClientAY4UD m_VisionClientAY4UD = new VisionClientAY4UD();
        public static VisionClientBY4UD m_VisionClientBY4UD = new VisionClientBY4UD();
        public static VisionClientSunny m_VisionClientSunny = new VisionClientSunny();

        /// <summary>
        /// Tries all five connections even after a failure, showing one box per failed camera, and
        /// returns how many failed; 0 means all connected, and a failure of only the Sunny camera
        /// returns 1.
        /// </summary>
        public static int InitCameraConnect()
        {
            int failedCameraCount = 0;
            if (!m_VisionClientAY1UD.Connect(ParameterData.m_ParameterCamera[0].IP, ParameterData.m_ParameterCamera[0].Port))
            {
                MessageBox.Show("AY1UD链接失败！");
                failedCameraCount++;
            }
            if (!m_VisionClientBY1UD.Connect(ParameterData.m_ParameterCamera[1].IP, ParameterData.m_ParameterCamera[1].Port))
            {
                MessageBox.Show("BY1UD链接失败！");
                failedCameraCount++;
            }
            if (!m_VisionClientAY4UD.Connect(ParameterData.m_ParameterCamera[2].IP, ParameterData.m_ParameterCamera[2].Port))
            {
                MessageBox.Show("AY4UD链接失败！");
                failedCameraCount++;
            }
            if (!m_VisionClientBY4UD.Connect(ParameterData.m_ParameterCamera[3].IP, ParameterData.m_ParameterCamera[3].Port))
            {
                MessageBox.Show("BY4UD链接失败！");
                failedCameraCount++;
            }
            // Sunny takes its address from entry 4; VisionClientSunny also reads entry 4's scale
            // for pixel conversion and entry 3's scale as its send delay.
            if (!m_VisionClientSunny.Connect(ParameterData.m_ParameterCamera[4].IP, ParameterData.m_ParameterCamera[4].Port))
            {
                MessageBox.Show("Sunny相机链接失败！");
                failedCameraCount++;
            }
            return failedCameraCount;
        }

        /// <summary>
        /// One try wraps all five closes, so an exception from one Close skips the clients after it
        /// and is swallowed.
        /// </summary>
        public static void ReleaseCameraConnect()
        {
            try
            {
                m_VisionClientAY1UD.Close();
                m_VisionClientBY1UD.Close();
                m_VisionClientAY4UD.Close();
                m_VisionClientBY4UD.Close();
                m_VisionClientSunny.Close();
            }
            catch (System.Exception)
            {
            }
        }

        private static double k = 144.9275; //0.1mm 对应像素
        private static double kxCameraT1 = 1;
        private static double kyCameraT1 = 1;
        private static double kxCameraT2 = 1;
        private static double kyCameraT2 = 1;

        //相机1 6mm靶标
        private static double offsetxCameraT1 = 1; //X方向改变0.1mm，但相机中靶标实际移动的距离，
        private static double offsetyCameraT1 = 1;

        //相机2 尺寸相机
        private static double offsetxCameraT2 = 1;
        private static double offsetyCameraT2 = 1;

        /// <summary>
        /// 计算相机的标定参数,相机的实际位置和输出位置的换算
        /// </summary>
        /// <param name="thr1"></param>start point mm
        /// <param name="thr2"></param>end point mm
        /// <param name="rel1"></param>start point camera mm
        /// <param name="rel2"></param>end point camera mm
        public static void CalCamera(int CameraNo, Point thr1, Point thr2, Point rel1, Point rel2)
        {
            // Ratio of camera-measured span to commanded span per axis, e.g. kx = (rel1.X -
            // rel2.X) / (thr1.X - thr2.X); commanded X 10 and 0 with measured 10.2 and 0.2 gives
            // kx = 1. Equal commanded coordinates fall back to 1 instead of dividing by zero.
            switch (CameraNo)
            {
                case 0:
                    //相机1
                    if ((thr1.X - thr2.X) != 0)
                        kxCameraT1 = (rel1.X - rel2.X) / (thr1.X - thr2.X);
                    else
                        kxCameraT1 = 1;

                    if ((thr1.Y - thr2.Y) != 0)
                        kyCameraT1 = (rel1.Y - rel2.Y) / (thr1.Y - thr2.Y);
                    else
                        kyCameraT1 = 1;

                    break;

                // Camera numbers other than 0 leave all ratios unchanged.
                default:
                    break;
            }
        }
    }
}
