/*
 * Holds one system setting, an integer choosing the left or right machine.
 */
namespace ZentaVio.DAL
{
    public class SystemSet
    {
        public int machineLeftOrRight { get; set; }//左右机选择
    }
}
