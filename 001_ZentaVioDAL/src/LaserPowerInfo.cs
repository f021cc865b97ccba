/*
 * Holds one laser power test point: its X/Y/Z coordinates, test time, display text and owning
 * channel index.
 */
namespace ZentaVio.DAL
{
    public class LaserPowerInfo
    {
        public double posX { get; set; }//测试点坐标
        public double posY { get; set; }
        public double posZ { get; set; }
        public double powerTime { get; set; }//激光检测时间
        public string powerShowValue { get; set; }//检测结果显示
        public int IndexCom { get; set; }//所属通道
    }
}
