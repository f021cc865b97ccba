/*
 * Builds and holds, in static arrays, the parameter tables for a set of motion axes: homing, jog
 * and point-to-point settings for each axis, named multi-axis positions for the load and welding
 * mechanisms, and groups of correction offsets. InitAxisLeftParam allocates the four arrays and
 * has InitParaLeftDefault fill every slot with defaults derived from the name tables. It then
 * overwrites slots with records read from the JSON file AxisLeftInfo.lvc under
 * ProjectInfo.m_ProjectfilePath. Each default position takes its axis list from the text inside
 * the parentheses of its display name, paired with a string holding one zero per axis. The arrays
 * are shared static state, so readers see whatever the latest call left, including a partly loaded
 * table after a failed read.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Windows;

/// <summary>
/// 轴参数装载与保存
/// </summary>
namespace ZentaVio.DAL
{
    /// <summary>
    /// All members are static, so there is one set of tables per process. The fixed name arrays
    /// below set the sizes of the position and distance arrays.
    /// </summary>
    public class AxisInfo
    {
        /// <summary>
        /// 超时时间设置ms
        /// </summary>
        public static double m_TimeOutMS = 30000;

        /// <summary>
        /// 坐轴别名
        /// </summary>
        public static string[] LeftAxisName = { "AX1", "AX2", "BX1", "BX2","AY1", "AY2", "AY3", "AY4","BY1", "BY2", "BY3", "BY4",
                                                "LX1", "LX2", "AR1", "AS1", "AR2", "AS2","BR1", "BS1", "BR2", "BS2","AZ2", "AZ3","BZ2","BZ3",
                                                "LZ1", "LZ2","LY","LZ3",
                                                "A1", "A2", "A3", "A4", "B1", "B2", "B3", "B4",
                                                "C1", "C2", "C3", "C4", "ALZ1", "ALZ2", "ALZ3", "ALZ4",
                                                "BLZ1", "BLZ2", "BLZ3", "BLZ4", "CLZ1", "CLZ2", "CLZ3", "CLZ4",
                                                "DLZ1", "DLZ2", "DLZ3", "DLZ4","D1", "D2", "D3", "D4","LX0"
                                              };
        /// <summary>
        /// Eight names kept apart from LeftAxisName; the default and load code here neither sizes
        /// nor fills any table from this array.
        /// </summary>
        public static string[] LeftAxisNameGTS = { "AU", "BU", "ALX", "ALY", "ALZ", "BLX", "BLY", "BLZ" };

        /// <summary>
        /// 上下料位置
        /// 【】内是XYRST顺序
        /// </summary>
        public static string[] LoadProductItems = {"000取弹夹最低位(LZ3,LY)","001取弹夹中间位(LZ3,LY)","002取弹夹最高位(LZ3,LY)",
"003取弹夹最高位结束(LZ3,LY)","004弹夹里料盘检测位(LY,LZ3)","005取料盘位(LZ3,LY)","006放弹夹最低位(LZ3,LY)",
"007放弹夹中间位(LZ3,LY)","008放弹夹最高位(LZ3,LY)","009放弹夹最低位结束(LZ3,LY)",
"010通道1装载位(AX1,AR1,AS1)","011通道2装载位(AX2,AR2,AS2)","012通道3装载位(BX1,BR1,BS1)","013通道4装载位(BX2,BR2,BS2)",
"014拉料盘1起点(LZ1,LX1)","015拉料盘1终点(LZ1,LX1)","016拉料盘1夹子避让位(LZ1,LX1)","017托盘1低位(LZ1,LX1)",
"018托盘1产品相机照相(LX1,LZ1)","019上料一二通道照相位(AY1)","020托盘1产品顶部扫码(LX1,LZ1)","021托盘1安全高位(LX1,LZ1)",

"022托盘1中间位固定料盘(LZ1,LX1)","023托盘1放空料盘位(LZ1,LX1)","024托盘1推空料盘起点位(LZ1,LX1)","025托盘1推空料盘终点位(LZ1,LX1)","026托盘1推空料盘终了后退(LX1,LZ1)",
"027-托盘1预留位1(LX1,LZ1)","028-托盘1预留位2(LX1,LZ1)","029-A吸嘴底部相机照相(AY1,ALZ1,ALZ2,ALZ3,ALZ4,A1,A2,A3,A4)","030-A吸嘴底部扫码(AY1,ALZ1,ALZ2,ALZ3,ALZ4,A1,A2,A3,A4)","031-A吸嘴放通道1预留位(AY1,ALZ1,ALZ2,ALZ3,ALZ4,A1,A2,A3,A4)",
"032-A吸嘴放通道2预留位(AY1,ALZ1,ALZ2,ALZ3,ALZ4,A1,A2,A3,A4)",

"033拉料盘2起点(LX2,LZ2)","034拉料盘2终点(LX2,LZ2)","035拉料盘2夹子避让位(LX2,LZ2)","036托盘2低位(LX2,LZ2)",
"037托盘2产品相机1照相(LX2,LZ2)","038上料三四通道照相位(BY1)","039托盘2产品顶部扫码(LX2,LZ2)","040托盘2安全高位(LX2,LZ2)",

"041托盘2中间位固定料盘(LZ2,LX2)","042托盘2放空料盘位(LZ2,LX2)","043托盘2推空料盘起点位(LZ2,LX2)","044托盘2推空料盘终点位(LZ2,LX2)","045托盘2推空料盘终了后退(LX2,LZ2)",
"046托盘2预留位1(LX2,LZ2)","047托盘2预留位2(LX2,LZ2)","048-B吸嘴底部相机照相(BY1,BLZ1,BLZ2,BLZ3,BLZ4,B1,B2,B3,B4)","049-B吸嘴底部扫码(BY1,BLZ1,BLZ2,BLZ3,BLZ4,B1,B2,B3,B4)","050-B吸嘴放通道3预留位(BY1,BLZ1,BLZ2,BLZ3,BLZ4,B1,B2,B3,B4)",
"051-B吸嘴放通道4预留位(BY1,BLZ1,BLZ2,BLZ3,BLZ4,B1,B2,B3,B4)","052-A吸嘴Z安全位(ALZ1,ALZ2,ALZ3,ALZ4)","053-B吸嘴Z安全位(BLZ1,BLZ2,BLZ3,BLZ4)","054托盘1回零位(LX1,LZ1)","055托盘2回零位(LX2,LZ2)",
"056-A吸嘴1取托盘1产品(ALZ1,A1)","057-A吸嘴2取托盘1产品(ALZ2,A2)","058-A吸嘴3取托盘1产品(ALZ3,A3)","059-A吸嘴4取托盘1产品(ALZ4,A4)","060-B吸嘴1取托盘1产品(BLZ1,B1)",
"061-B吸嘴2取托盘1产品(BLZ2,B2)","062-B吸嘴3取托盘1产品(BLZ3,B3)","063-B吸嘴4取托盘1产品(BLZ4,B4)","064-A吸嘴1取托盘2产品(ALZ1,A1)","065-A吸嘴2取托盘2产品(ALZ2,A2)",
"066-A吸嘴3取托盘2产品(ALZ3,A3)","067-A吸嘴4取托盘2产品(ALZ4,A4)","068-B吸嘴1取托盘2产品(BLZ1,B1)","069-B吸嘴2取托盘2产品(BLZ2,B2)","070-B吸嘴3取托盘2产品(BLZ3,B3)",
"071-B吸嘴4取托盘2产品(BLZ4,B4)","072-A1吸嘴底部相机照相(AY1,ALZ1)","073-A2吸嘴底部相机照相(AY1,ALZ2)","074-A3吸嘴底部相机照相(AY1,ALZ3)","075-A4吸嘴底部相机照相(AY1,ALZ4)",
"076-A1吸嘴底部扫码(AY1,ALZ1)","077-A2吸嘴底部扫码(AY1,ALZ2)","078-A3吸嘴底部扫码(AY1,ALZ3)","079-A4吸嘴底部扫码(AY1,ALZ4)","080-B1吸嘴底部相机照相(BY1,BLZ1)",
"081-B2吸嘴底部相机照相(BY1,BLZ2)","082-B3吸嘴底部相机照相(BY1,BLZ3)","083-B4吸嘴底部相机照相(BY1,BLZ4)","084-B1吸嘴底部扫码(BY1,BLZ1)","085-B2吸嘴底部扫码(BY1,BLZ2)",
"086-B3吸嘴底部扫码(BY1,BLZ3)","087-B4吸嘴底部扫码(BY1,BLZ4)",
"088-A1吸嘴放通道1夹具块1(AY1,AX1,ALZ1)","089-A2吸嘴放通道1夹具块2(AY1,AX1,ALZ2)","090-A3吸嘴放通道1夹具块3(AY1,AX1,ALZ3)","091-A4吸嘴放通道1夹具块4(AY1,AX1,ALZ4)",
"092-A1吸嘴放通道2夹具块1(AY1,AX2,ALZ1)","093-A2吸嘴放通道2夹具块2(AY1,AX2,ALZ2)","094-A3吸嘴放通道2夹具块3(AY1,AX2,ALZ3)","095-A4吸嘴放通道2夹具块4(AY1,AX2,ALZ4)",
"096-B1吸嘴放通道3夹具块1(BY1,BX1,BLZ1)","097-B2吸嘴放通道3夹具块2(BY1,BX1,BLZ2)","098-B3吸嘴放通道3夹具块3(BY1,BX1,BLZ3)","099-B4吸嘴放通道3夹具块4(BY1,BX1,BLZ4)",
"100-B1吸嘴放通道4夹具块1(BY1,BX2,BLZ1)","101-B2吸嘴放通道4夹具块2(BY1,BX2,BLZ2)","102-B3吸嘴放通道4夹具块3(BY1,BX2,BLZ3)","103-B4吸嘴放通道4夹具块4(BY1,BX2,BLZ4)",
"104-A吸嘴原点位(A1,A2,A3,A4)","105-B吸嘴原点位(B1,B2,B3,B4)","106-A吸嘴顶部扫码(AY1)","107-B吸嘴顶部扫码(BY1)","108-A吸嘴安全避让位(AY1)","109-B吸嘴安全避让位(BY1)",
"110-回零后4个通道的安全避让位(AX1,AX2,BX1,BX2)","111AY1U相机标定位(AY1,LZ1,LX1)","112BY1U相机标定位(BY1,LZ1,LX1)","113AY1DY相机标Y定位(AY1,A1,ALZ1)","114BY1DY相机标Y定位(BY1,B1,BLZ1)",
"115AY1DY相机标R1定位(AY1,A1,ALZ1)","116AY1DY相机标R2定位(AY1,A2,ALZ2)","117AY1DY相机标R3定位(AY1,A3,ALZ3)","118AY1DY相机标R4定位(AY1,A4,ALZ4)","119BY1DY相机标R1定位(BY1,B1,BLZ1)",
"120BY1DY相机标R2定位(BY1,B2,BLZ2)","121BY1DY相机标R3定位(BY1,B3,BLZ3)","122BY1DY相机标R4定位(BY1,B4,BLZ4)",
"123-托盘1在中转盘感应器范围最高位(LZ1)","124-托盘1在中转盘感应器范围最低位(LZ1)","125-托盘1距离弹夹安全位(LX1)","126-托盘2在中转盘感应器范围最高位(LZ2)",
"127-托盘2在中转盘感应器范围最低位(LZ2)","128-托盘2距离弹夹安全位(LX2)","129-托盘1TRAY夹放位(LZ1,LX1)","130-托盘2TRAY夹放位(LZ2,LX2)","131-托盘2后端安全低位(LZ2,LX2)"};

        /// <summary>
        /// 焊接位置
        /// 【】内是XYRST顺序
        /// </summary>
        public static string[] WeldingPostionItems = {
"000邦头1红光中心位(ALX,ALY,ALZ)","001邦头2红光中心位(BLX,BLY,BLZ)","002预留(AX1,AX2,BX1,BX2)","003通道12C吸嘴整体安全位(CLZ1,CLZ2,CLZ3,CLZ4)","004通道12C吸嘴单个安全位(CLZ1)",
"005通道12C吸嘴单个安全位(CLZ2)","006通道12C吸嘴单个安全位(CLZ3)","007通道12C吸嘴单个安全位(CLZ4)","008通道1安全位置(AX1)","009通道2安全位置(AX2)",
"010通道3安全位置(BX1)","011通道4安全位置(BX2)","012定位相机安全位置(AZ2)","013定位相机安全位置(BZ2)","014邦头1安全位置(AZ3)",
"015邦头2安全位置(BZ3)","016通道1夹具1照相位(AX1,AY2,AR1,AS1,AZ2)","017通道1夹具2照相位(AX1,AY2,AR1,AS1,AZ2)","018通道1夹具3照相位(AX1,AY2,AR1,AS1,AZ2)","019通道1夹具4照相位(AX1,AY2,AR1,AS1,AZ2)",
"020通道2夹具1照相位(AX2,AY2,AR2,AS2,AZ2)","021通道2夹具2照相位(AX2,AY2,AR2,AS2,AZ2)","022通道2夹具3照相位(AX2,AY2,AR2,AS2,AZ2)","023通道2夹具4照相位(AX2,AY2,AR2,AS2,AZ2)",
"024通道3夹具1照相位(BX1,BY2,BR1,BS1,BZ2)","025通道3夹具2照相位(BX1,BY2,BR1,BS1,BZ2)","026通道3夹具3照相位(BX1,BY2,BR1,BS1,BZ2)","027通道3夹具4照相位(BX1,BY2,BR1,BS1,BZ2)",
"028通道4夹具1照相位(BX2,BY2,BR2,BS2,BZ2)","029通道4夹具2照相位(BX2,BY2,BR2,BS2,BZ2)","030通道4夹具3照相位(BX2,BY2,BR2,BS2,BZ2)","031通道4夹具4照相位(BX2,BY2,BR2,BS2,BZ2)",
"032通道1夹具1焊接位(AX1,AY3,AR1,AS1,AZ3)","033通道1夹具2焊接位(AX1,AY3,AR1,AS1,AZ3)","034通道1夹具3焊接位(AX1,AY3,AR1,AS1,AZ3)","035通道1夹具4焊接位(AX1,AY3,AR1,AS1,AZ3)",
"036通道2夹具1焊接位(AX2,AY3,AR2,AS2,AZ3)","037通道2夹具2焊接位(AX2,AY3,AR2,AS2,AZ3)","038通道2夹具3焊接位(AX2,AY3,AR2,AS2,AZ3)","039通道2夹具4焊接位(AX2,AY3,AR2,AS2,AZ3)",
"040通道3夹具1焊接位(BX1,BY3,BR1,BS1,BZ3)","041通道3夹具2焊接位(BX1,BY3,BR1,BS1,BZ3)","042通道3夹具3焊接位(BX1,BY3,BR1,BS1,BZ3)","043通道3夹具4焊接位(BX1,BY3,BR1,BS1,BZ3)",
"044通道4夹具1焊接位(BX2,BY3,BR2,BS2,BZ3)","045通道4夹具2焊接位(BX2,BY3,BR2,BS2,BZ3)","046通道4夹具3焊接位(BX2,BY3,BR2,BS2,BZ3)","047通道4夹具4焊接位(BX2,BY3,BR2,BS2,BZ3)",
"048通道1夹具产品焊接高度(AZ3)","049通道2夹具产品焊接高度(AZ3)","050通道3夹具产品焊接高度(BZ3)","051通道4夹具产品焊接高度(BZ3)",
"052通道1喷嘴清洗位(AX1,AY3,AZ3)","053通道2喷嘴清洗位(AX2,AY3,AZ3)","054通道3喷嘴清洗位(BX1,BY3,BZ3)","055通道4喷嘴清洗位(BX2,BY3,BZ3)",
"056邦头1喷嘴照相位(AY3,AZ3)","057邦头2喷嘴照相位(BY3,BZ3)","058邦头1能量测量位(AY3,AZ3)","059邦头2能量测量位(BY3,BZ3)","060邦头1加球位(AY3)",
"061邦头2加球位(BY3)","062邦头1喷嘴测高度位(AX2,AY3,AZ3)","063邦头2喷嘴测高度位(BX1,BY3,BZ3)","064邦头1测高仪测量位(AX2,AY2,AZ2)","065邦头2测高仪测量位(BX1,BY2,BZ2)",
"066中转通道1夹具1照相位(AX1,AY4,AR1,AS1)","067中转通道1夹具2照相位(AX1,AY4,AR1,AS1)","068中转通道1夹具3照相位(AX1,AY4,AR1,AS1)","069中转通道1夹具4照相位(AX1,AY4,AR1,AS1)",
"070中转通道2夹具1照相位(AX2,AY4,AR2,AS2)","071中转通道2夹具2照相位(AX2,AY4,AR2,AS2)","072中转通道2夹具3照相位(AX2,AY4,AR2,AS2)","073中转通道2夹具4照相位(AX2,AY4,AR2,AS2)",
"074中转通道3夹具1照相位(BX1,BY4,BR1,BS1)","075中转通道3夹具2照相位(BX1,BY4,BR1,BS1)","076中转通道3夹具3照相位(BX1,BY4,BR1,BS1)","077中转通道3夹具4照相位(BX1,BY4,BR1,BS1)",
"078中转通道4夹具1照相位(BX2,BY4,BR2,BS2)","079中转通道4夹具2照相位(BX2,BY4,BR2,BS2)","080中转通道4夹具3照相位(BX2,BY4,BR2,BS2)","081中转通道4夹具4照相位(BX2,BY4,BR2,BS2)",
"082中转通道1 C吸嘴4取夹具1位(AX1,AY4,C4,CLZ4,AR1,AS1)","083中转通道1 C吸嘴3取夹具2位(AX1,AY4,C3,CLZ3,AR1,AS1)","084中转通道1 C吸嘴2取夹具3位(AX1,AY4,C2,CLZ2,AR1,AS1)","085中转通道1 C吸嘴1取夹具4位(AX1,AY4,C1,CLZ1,AR1,AS1)",
"086中转通道2 C吸嘴4取夹具1位(AX2,AY4,C4,CLZ4,AR2,AS2)","087中转通道2 C吸嘴3取夹具2位(AX2,AY4,C3,CLZ3,AR2,AS2)","088中转通道2 C吸嘴2取夹具3位(AX2,AY4,C2,CLZ2,AR2,AS2)","089中转通道2 C吸嘴1取夹具4位(AX2,AY4,C1,CLZ1,AR2,AS2)",
"090中转通道3 D吸嘴4取夹具1位(BX1,BY4,D4,DLZ4,BR1,BS1)","091中转通道3 D吸嘴3取夹具2位(BX1,BY4,D3,DLZ3,BR1,BS1)","092中转通道3 D吸嘴2取夹具3位(BX1,BY4,D2,DLZ2,BR1,BS1)","093中转通道3 D吸嘴1取夹具4位(BX1,BY4,D1,DLZ1,BR1,BS1)",
"094中转通道4 D吸嘴4取夹具1位(BX2,BY4,D4,DLZ4,BR2,BS2)","095中转通道4 D吸嘴3取夹具2位(BX2,BY4,D3,DLZ3,BR2,BS2)","096中转通道4 D吸嘴2取夹具3位(BX2,BY4,D2,DLZ2,BR2,BS2)","097中转通道4 D吸嘴1取夹具4位(BX2,BY4,D1,DLZ1,BR2,BS2)",
"098中转通道1 C吸嘴1底部照相位(AX1,AY4)","099中转通道1 C吸嘴2底部照相位(AX1,AY4)","100中转通道1 C吸嘴3底部照相位(AX1,AY4)","101中转通道1 C吸嘴4底部照相位(AX1,AY4)",
"102中转通道2 C吸嘴1底部照相位(AX2,AY4)","103中转通道2 C吸嘴2底部照相位(AX2,AY4)","104中转通道2 C吸嘴3底部照相位(AX2,AY4)","105中转通道2 C吸嘴4底部照相位(AX2,AY4)",
"106中转通道3 D吸嘴1底部照相位(BX1,BY4)","107中转通道3 D吸嘴2底部照相位(BX1,BY4)","108中转通道3 D吸嘴3底部照相位(BX1,BY4)","109中转通道3 D吸嘴4底部照相位(BX1,BY4)",
"110中转通道4 D吸嘴1底部照相位(BX2,BY4)","111中转通道4 D吸嘴2底部照相位(BX2,BY4)","112中转通道4 D吸嘴3底部照相位(BX2,BY4)","113中转通道4 D吸嘴4底部照相位(BX2,BY4)",
"114中转后通道1 C吸嘴4放产品1位(AY4,C4,CLZ4)","115中转后通道1 C吸嘴3放产品2位(AY4,C3,CLZ3)","116中转后通道1 C吸嘴2放产品3位(AY4,C2,CLZ2)","117中转后通道1 C吸嘴1放产品4位(AY4,C1,CLZ1)",
"118中转后通道2 C吸嘴4放产品1位(AY4,C4,CLZ4)","119中转后通道2 C吸嘴3放产品2位(AY4,C3,CLZ3)","120中转后通道2 C吸嘴2放产品3位(AY4,C2,CLZ2)","121中转后通道2 C吸嘴1放产品4位(AY4,C1,CLZ1)",
"122中转后通道3 D吸嘴4放产品1位(BY4,D4,DLZ4)","123中转后通道3 D吸嘴3放产品2位(BY4,D3,DLZ3)","124中转后通道3 D吸嘴2放产品3位(BY4,D2,DLZ2)","125中转后通道3 D吸嘴1放产品4位(BY4,D1,DLZ1)",
"126中转后通道4 D吸嘴4放产品1位(BY4,D4,DLZ4)","127中转后通道4 D吸嘴3放产品2位(BY4,D3,DLZ3)","128中转后通道4 D吸嘴2放产品3位(BY4,D2,DLZ2)","129中转后通道4 D吸嘴1放产品4位(BY4,D1,DLZ1)",
"130通道1中转安全位置(AX1)","131通道2中转安全位置(AX2)","132通道3中转安全位置(BX1)","133通道4中转安全位置(BX2)",
"134中转通道1 C吸嘴同取夹具位(AX1,AY4,AR1,AS1,C1,C2,C3,C4,CLZ1,CLZ2,CLZ3,CLZ4)","135中转通道2 C吸嘴同取夹具位(AX2,AY4,AR2,AS2,C1,C2,C3,C4,CLZ1,CLZ2,CLZ3,CLZ4)",
"136中转通道3 D吸嘴同取夹具位(BX1,BY4,BR1,BS1,D1,D2,D3,D4,DLZ1,DLZ2,DLZ3,DLZ4)","137中转通道4 D吸嘴同取夹具位(BX2,BY4,BR2,BS2,D1,D2,D3,D4,DLZ1,DLZ2,DLZ3,DLZ4)",
"138中转通道1 C吸嘴同放夹具位(AY4,C1,C2,C3,C4,CLZ1,CLZ2,CLZ3,CLZ4)","139中转通道2 C吸嘴同放夹具位(AY4,C1,C2,C3,C4,CLZ1,CLZ2,CLZ3,CLZ4)",
"140中转通道3 D吸嘴同放夹具位(BY4,D1,D2,D3,D4,DLZ1,DLZ2,DLZ3,DLZ4)","141中转通道4 D吸嘴同放夹具位(BY4,D1,D2,D3,D4,DLZ1,DLZ2,DLZ3,DLZ4)",
"142通道34D吸嘴整体安全位(DLZ1,DLZ2,DLZ3,DLZ4)","143通道34D1吸嘴单个安全位(DLZ1)","144通道34D2吸嘴单个安全位(DLZ2)","145通道34D3吸嘴单个安全位(DLZ3)",
"146通道34D4吸嘴单个安全位(DLZ4)","147AY4U相机标定位(AY4,AX1)","148BY4U相机标定位(BY4,BX2)","149AY4DY相机标Y定位(AY4,C1,CLZ1)","150BY4DY相机标Y定位(BY4,D1,DLZ1)",
"151AY4DY相机标R1定位(AY4,C1,CLZ1)","152AY4DY相机标R2定位(AY4,C2,CLZ2)","153AY4DY相机标R3定位(AY4,C3,CLZ3)","154AY4DY相机标R4定位(AY4,C4,CLZ4)","155BY4DY相机标R1定位(BY4,D1,DLZ1)",
"156BY4DY相机标R2定位(BY4,D2,DLZ2)","157BY4DY相机标R3定位(BY4,D3,DLZ3)","158BY4DY相机标R4定位(BY4,D4,DLZ4)","159通道1-B面夹具1照相位(AX1,AY2,AR1,AS1,AZ2)","160通道1-C面夹具1照相位(AX1,AY2,AR1,AS1,AZ2)","161通道1-D面夹具1照相位(AX1,AY2,AR1,AS1,AZ2)",
"162通道2-B面夹具1照相位(AX2,AY2,AR2,AS2,AZ2)","163通道2-C面夹具1照相位(AX2,AY2,AR2,AS2,AZ2)","164通道2-D面夹具1照相位(AX2,AY2,AR2,AS2,AZ2)","165通道3-B面夹具1照相位(BX1,BY2,BR1,BS1,BZ2)","166通道3-C面夹具1照相位(BX1,BY2,BR1,BS1,BZ2)",
"167通道3-D面夹具1照相位(BX1,BY2,BR1,BS1,BZ2)","168通道4-B面夹具1照相位(BX2,BY2,BR2,BS2,BZ2)","169通道4-C面夹具1照相位(BX2,BY2,BR2,BS2,BZ2)","170通道4-D面夹具1照相位(BX2,BY2,BR2,BS2,BZ2)","171中转通道1安全位带RS轴(AX1,AR1,AS1)","172中转通道2安全位带RS轴(AX2,AR2,AS2)",
"173中转通道3安全位带RS轴(BX1,BR1,BS1)","174中转通道4安全位带RS轴(BX2,BR2,BS2)"};

        /// <summary>
        /// Sixteen labels for correction entries. InitAxisLeftParam sizes m_machinePositionDistance
        /// from this length, so adding a label adds a slot whose four points default to (0.001,
        /// 0.001).
        /// </summary>
        public static string[] PostionCorrection = {"A吸嘴与AY1U相机距离","B吸嘴与BY1U相机距离","A吸嘴与AY1D相机距离","B吸嘴与BY1D相机距离","A吸嘴与通道1夹具块位置","A吸嘴与通道2夹具块位置","B吸嘴与通道3夹具块位置","B吸嘴与通道4夹具块位置","AY2测高与焊接1距离","AY2测高与焊接2距离","BY2测高与焊接3距离","BY2测高与焊接4距离",
            "C吸嘴与AY4相机距离","C吸嘴与C相机距离","D吸嘴与BY4相机距离","D吸嘴与D相机距离"};


        /// <summary>
        /// 从Json初始化轴参数
        /// </summary>
        public static int InitAxisLeftParam()
        {
            // Fixed at 72 slots: 63 named in LeftAxisName, plus nine unnamed ones that
            // InitParaLeftDefault fills at indexes 63 to 71. The file may hold at most 72
            // single-axis records, because writing a 73rd goes out of range and ends the load with
            // 1.
            m_SingleAxisInfo = new SingleAxisInfo[72];
            // One slot per LoadProductItems entry, 132 in all (000 to 131); the loader fills slots
            // in file order, not by PositonNo.
            m_loadPositonInfoList = new LoadOnePositonInfo[LoadProductItems.Length];
            // One slot per WeldingPostionItems entry, 175 in all (000 to 174).
            m_weldingPositonInfoList = new LoadOnePositonInfo[WeldingPostionItems.Length];
            // One slot per PostionCorrection label, 16 in all.
            m_machinePositionDistance = new MachinePositionDistance[PostionCorrection.Length];

            // Defaults go in before the file is touched, so every slot is filled even when the
            // file is missing or unreadable; records read later replace them slot by slot.
            InitParaLeftDefault();
            try
            {
                //从文件中读取Json字符串
                string strFilePath = "";
                // The file name is joined to the project path with a backslash, so
                // m_ProjectfilePath is expected to have no trailing separator.
                strFilePath = ProjectInfo.m_ProjectfilePath + "\\AxisLeftInfo.lvc";
                string strTemp = "";
                // File.OpenText throws when the file does not exist; the outer catch turns that
                // into a return value of 1 and leaves the defaults in place.
                using (System.IO.StreamReader file = System.IO.File.OpenText(strFilePath))
                {
                    // Peek returns -1 for an empty file, so strTemp stays empty and the parse
                    // below fails into the catch. Otherwise the first ReadToEnd takes the whole
                    // text and the loop ends.
                    while (file.Peek() > 0)
                    {
                        strTemp = file.ReadToEnd();
                    }

                    file.Close();
                }

                //1、单轴信息
                JObject Json_Para = (JObject)JsonConvert.DeserializeObject(strTemp);

                // Each section is looked up in Json_Para and parsed again from its text. A missing
                // key gives null, the ToString call throws, and the load stops with 1; sections
                // already read stay applied, and this one and every later one keep their defaults.
                JArray json_axisArray = JArray.Parse(Json_Para["singleAxisInfoList"].ToString());

                // Records land by their position in the array, not by their AxisNo; fewer than 72
                // records leave the remaining slots at their defaults.
                for (int nIndex = 0; nIndex < json_axisArray.Count; nIndex++)
                {
                    JObject json_axisObject = JObject.Parse(json_axisArray[nIndex].ToString());

                    // The new object is stored before its fields are read. A record missing any
                    // key therefore throws partway, leaving a half-filled object with zero fields
                    // in this slot and ending the whole load.
                    m_SingleAxisInfo[nIndex] = new SingleAxisInfo();
                    m_SingleAxisInfo[nIndex].AxisNo = Int32.Parse(json_axisObject["AxisNo"].ToString());
                    m_SingleAxisInfo[nIndex].IsHome = Boolean.Parse(json_axisObject["IsHome"].ToString());
                    // IsHomeOK is not read from the file; every loaded axis gets 1, as in the
                    // defaults.
                    m_SingleAxisInfo[nIndex].IsHomeOK = 1;
                    m_SingleAxisInfo[nIndex].HomeMode = UInt32.Parse(json_axisObject["HomeMode"].ToString());
                    m_SingleAxisInfo[nIndex].HomeVelLow = Double.Parse(json_axisObject["HomeVelLow"].ToString());
                    m_SingleAxisInfo[nIndex].HomeVelHigh = Double.Parse(json_axisObject["HomeVelHigh"].ToString());
                    m_SingleAxisInfo[nIndex].HomeAcc = Double.Parse(json_axisObject["HomeAcc"].ToString());
                    m_SingleAxisInfo[nIndex].HomeDec = Double.Parse(json_axisObject["HomeDec"].ToString());
                    m_SingleAxisInfo[nIndex].JogVelLow = Double.Parse(json_axisObject["JogVelLow"].ToString());
                    m_SingleAxisInfo[nIndex].JogVelHigh = Double.Parse(json_axisObject["JogVelHigh"].ToString());
                    m_SingleAxisInfo[nIndex].JogAcc = Double.Parse(json_axisObject["JogAcc"].ToString());
                    m_SingleAxisInfo[nIndex].JogDec = Double.Parse(json_axisObject["JogDec"].ToString());
                    m_SingleAxisInfo[nIndex].PTPVelLow = Double.Parse(json_axisObject["PTPVelLow"].ToString());
                    m_SingleAxisInfo[nIndex].PTPVelHigh = Double.Parse(json_axisObject["PTPVelHigh"].ToString());
                    m_SingleAxisInfo[nIndex].PTPAcc = Double.Parse(json_axisObject["PTPAcc"].ToString());
                    m_SingleAxisInfo[nIndex].PTPDec = Double.Parse(json_axisObject["PTPDec"].ToString());
                    m_SingleAxisInfo[nIndex].PulseTOMM = Double.Parse(json_axisObject["PulseTOMM"].ToString());
                    // CmdPosition, ActualPosition and AxisState are not read from the file; they
                    // start at zero on every load.
                    m_SingleAxisInfo[nIndex].CmdPosition = 0;
                    m_SingleAxisInfo[nIndex].ActualPosition = 0;
                    m_SingleAxisInfo[nIndex].AxisState = 0;
                }

                //2、上下料位置
                json_axisArray = JArray.Parse(Json_Para["loadPositonInfoList"].ToString());
                // Unlike the welding loop, this loop has no local catch. A bad record, or more
                // than 132 records, jumps to the outer catch, stops the load with 1 and skips the
                // welding and distance sections.
                for (int nIndex = 0; nIndex < json_axisArray.Count; nIndex++)
                {
                    JObject json_axisObject = JObject.Parse(json_axisArray[nIndex].ToString());

                    LoadOnePositonInfo loadPositonInfo = new LoadOnePositonInfo();
                    loadPositonInfo.PositonNo = Int32.Parse(json_axisObject["PositonNo"].ToString());
                    loadPositonInfo.PositonShowName = json_axisObject["PositonShowName"].ToString();
                    loadPositonInfo.AxisStringName = json_axisObject["AxisStringName"].ToString();
                    loadPositonInfo.PositonValueString = json_axisObject["PositonValueString"].ToString();
                    // Stored only once complete, so a bad record leaves the default in its slot.
                    m_loadPositonInfoList[nIndex] = loadPositonInfo;
                }

                //3、焊接位置
                json_axisArray = JArray.Parse(Json_Para["weldingPositonInfoList"].ToString());
                // Each welding record has its own try, so a bad record is skipped and the loop
                // goes on. Records past the 175th fail on the array write and are dropped the same
                // way, without ending the load.
                for (int nIndex = 0; nIndex < json_axisArray.Count; nIndex++)
                {
                    try
                    {
                        JObject json_axisObject = JObject.Parse(json_axisArray[nIndex].ToString());

                        // The record is stored only once it is complete, so a bad one leaves the
                        // default in its slot.
                        LoadOnePositonInfo weldingPositonInfo = new LoadOnePositonInfo();
                        weldingPositonInfo.PositonNo = Int32.Parse(json_axisObject["PositonNo"].ToString());
                        weldingPositonInfo.PositonShowName = json_axisObject["PositonShowName"].ToString();
                        weldingPositonInfo.AxisStringName = json_axisObject["AxisStringName"].ToString();
                        weldingPositonInfo.PositonValueString = json_axisObject["PositonValueString"].ToString();
                        m_weldingPositonInfoList[nIndex] = weldingPositonInfo;
                    }
                    catch (Exception ex)
                    {

                    }
                }

                //4、焊接不同产品高度校正
                json_axisArray = JArray.Parse(Json_Para["machinePositionDistance"].ToString());
                // No local catch here either: a bad record, or more than 16 records, ends the load
                // with 1 after the earlier sections have already been applied.
                for (int nIndex = 0; nIndex < json_axisArray.Count; nIndex++)
                {
                    JObject json_axisObject = JObject.Parse(json_axisArray[nIndex].ToString());

                    // As with the single-axis records, the slot is replaced before its fields are
                    // parsed, so a failure leaves a partly set object behind.
                    m_machinePositionDistance[nIndex] = new MachinePositionDistance();
                    m_machinePositionDistance[nIndex].No = Int32.Parse(json_axisObject["No"].ToString());
                    // Point.Parse reads the text form of a System.Windows.Point, two numbers such
                    // as "0.001,0.001".
                    m_machinePositionDistance[nIndex].Distance1 = Point.Parse(json_axisObject["Distance1"].ToString());
                    m_machinePositionDistance[nIndex].Distance2 = Point.Parse(json_axisObject["Distance2"].ToString());
                    m_machinePositionDistance[nIndex].Distance3 = Point.Parse(json_axisObject["Distance3"].ToString());
                    m_machinePositionDistance[nIndex].Distance4 = Point.Parse(json_axisObject["Distance4"].ToString());
                }
            }
            catch (Exception)
            {
                // Any failure while reading or parsing returns 1. The arrays then hold the
                // defaults plus whatever records were written before the failure.
                return 1;
            }
            // 0 means every section was read without an uncaught error; skipped welding records
            // still count as success.
            return 0;
        }

        /// <summary>
        /// Shared tables, null until InitAxisLeftParam allocates them; each call replaces them with
        /// new arrays.
        /// </summary>
        public static SingleAxisInfo[] m_SingleAxisInfo;             //单轴参数信息
        /// <summary>
        /// Indexed like LoadProductItems; each entry pairs a display name with its axis list and
        /// values.
        /// </summary>
        public static LoadOnePositonInfo[] m_loadPositonInfoList;     //上下料机构一个位置对应的参数信息
        /// <summary>
        /// Indexed like PostionCorrection; each entry holds four offset points.
        /// </summary>
        public static MachinePositionDistance[] m_machinePositionDistance;     //位置校正距离信息
        /// <summary>
        /// Indexed like WeldingPostionItems, with the same record shape as the load positions.
        /// </summary>
        public static LoadOnePositonInfo[] m_weldingPositonInfoList;     //焊接机构一个位置对应的参数信息

        /// <summary>
        /// 初始化轴左侧机构参数
        /// </summary>
        public static void InitParaLeftDefault()
        {
            // 63 named axes. Indexes 0 to 62 get defaults by band in the first loop, and indexes
            // 63 to 71 get a plain set in the second. The four arrays must be allocated first,
            // m_SingleAxisInfo with at least 72 slots, or the writes below throw.
            int nLeftLen = LeftAxisName.Length;

            //1、初始化左侧机构轴参数
            for (int nIndex = 0; nIndex < nLeftLen; nIndex++)
            {
                // Homing fields are set by index band: 0–11 mode 101, 12–21 mode 110, 22–29 mode
                // 114, 30–41 and 58–61 mode 119, 42–57 mode 128, and 62 mode 114. Every index from
                // 0 to 62 falls in exactly one band.
                SingleAxisInfo singleAxisInfo = new SingleAxisInfo();
                // In the defaults AxisNo equals the slot index.
                singleAxisInfo.AxisNo = nIndex;
                // Indexes 12, 13, 26 and 27 (LX1, LX2, LZ1 and LZ2 in LeftAxisName) get IsHome
                // false; every other named axis gets true.
                switch (nIndex)
                {
                    case 12:
                    case 13:
                    case 27:
                    case 26:
                        singleAxisInfo.IsHome = false;
                        break;
                    default:
                        singleAxisInfo.IsHome = true;
                        break;
                }

                //默认各个单轴参数
                //X轴 HomeMode = 101 反方向低速点后退回原点
                if (nIndex < 12)
                {
                    // Indexes 0 to 11, for example AX1 at 0 or BY4 at 11, home at 10000 and 30000.
                    singleAxisInfo.HomeMode = 101;
                    singleAxisInfo.IsHomeOK = 1;
                    singleAxisInfo.HomeVelLow = 10000;      //回零低速
                    singleAxisInfo.HomeVelHigh = 30000;     //回零高速
                    singleAxisInfo.HomeAcc = 500000;
                    singleAxisInfo.HomeDec = 500000;
                }
                //Y轴 HomeMode = 110 无回零模式，车台与回原点X轴相反
                else if (nIndex >= 12 && nIndex < 22)
                {
                    // Example: index 20 (BS1 in LeftAxisName) lands here and homes at 5000 and
                    // 10000.
                    singleAxisInfo.HomeMode = 110;
                    singleAxisInfo.IsHomeOK = 1;
                    singleAxisInfo.HomeVelLow = 5000;      //回零低速
                    singleAxisInfo.HomeVelHigh = 10000;     //回零高速
                    singleAxisInfo.HomeAcc = 500000;
                    singleAxisInfo.HomeDec = 500000;
                }
                //R轴 HomeMode = 114 无回零模式，车台与回原点X轴相反
                else if (nIndex >= 22 && nIndex < 30)
                {
                    singleAxisInfo.HomeMode = 114;
                    singleAxisInfo.IsHomeOK = 1;
                    singleAxisInfo.HomeVelLow = 5000;      //回零低速
                    singleAxisInfo.HomeVelHigh = 20000;     //回零高速
                    singleAxisInfo.HomeAcc = 500000;
                    singleAxisInfo.HomeDec = 500000;
                }
                //Z轴 HomeMode = 119 反方向高速点后退回原点
                else if (nIndex >= 30 && nIndex < 42)
                {
                    singleAxisInfo.HomeMode = 119;
                    singleAxisInfo.IsHomeOK = 1;
                    singleAxisInfo.HomeVelLow = 2000;      //回零低速
                    singleAxisInfo.HomeVelHigh = 5000;     //回零高速
                    singleAxisInfo.HomeAcc = 500000;
                    singleAxisInfo.HomeDec = 500000;
                }
                //ABCD轴 HomeMode = 128
                else if (nIndex >= 42 && nIndex < 58)
                {
                    // Sixteen indexes, 42 to 57, covering ALZ1 through DLZ4 in LeftAxisName.
                    singleAxisInfo.HomeMode = 128;
                    singleAxisInfo.IsHomeOK = 1;
                    singleAxisInfo.HomeVelLow = 2000;      //回零低速
                    singleAxisInfo.HomeVelHigh = 5000;     //回零高速
                    singleAxisInfo.HomeAcc = 500000;
                    singleAxisInfo.HomeDec = 500000;
                }
                //LZ轴 HomeMode = 119 D反方向高速点后退回原点
                else if (nIndex >= 58 && nIndex < 62)
                {
                    singleAxisInfo.HomeMode = 119;
                    singleAxisInfo.IsHomeOK = 1;
                    singleAxisInfo.HomeVelLow = 2000;      //回零低速
                    singleAxisInfo.HomeVelHigh = 5000;     //回零高速
                    singleAxisInfo.HomeAcc = 500000;
                    singleAxisInfo.HomeDec = 500000;
                }
                //LY轴 HomeMode = 114
                else if (nIndex == 62)
                {
                    // Only the last named index, 62, reaches this branch; its speeds of 8000 and
                    // 20000 differ from those of the other mode-114 band.
                    singleAxisInfo.HomeMode = 114;
                    singleAxisInfo.IsHomeOK = 1;
                    singleAxisInfo.HomeVelLow = 8000;      //回零低速
                    singleAxisInfo.HomeVelHigh = 20000;     //回零高速
                    singleAxisInfo.HomeAcc = 500000;
                    singleAxisInfo.HomeDec = 500000;
                }


                // Jog and point-to-point values are the same for all 63 named axes, whatever their
                // band.
                singleAxisInfo.JogVelLow = 10000;
                singleAxisInfo.JogVelHigh = 50000;
                singleAxisInfo.JogAcc = 500000;
                singleAxisInfo.JogDec = 500000;
                singleAxisInfo.PTPVelLow = 20000;
                singleAxisInfo.PTPVelHigh = 50000;
                singleAxisInfo.PTPAcc = 5000000;
                singleAxisInfo.PTPDec = 5000000;

                // Indexes 0 to 11 get 2000 in PulseTOMM and all other named axes get 1000; for
                // example AY1 at index 4 gets 2000, while A1 at index 30 gets 1000.
                if (nIndex < 12)
                {
                    singleAxisInfo.PulseTOMM = 2000;
                }
                else
                    singleAxisInfo.PulseTOMM = 1000;

                m_SingleAxisInfo[nIndex] = singleAxisInfo;
            }

            // Fills the nine slots after the named axes, 63 to 71, so the 72-slot array has no
            // null entries. Only the homing fields are set here; the jog, point-to-point and
            // PulseTOMM fields keep their zero defaults.
            int nRigLen = 72;
            for (int nIndex = nLeftLen; nIndex < nRigLen; nIndex++)
            {
                SingleAxisInfo singleAxisInfo = new SingleAxisInfo();
                singleAxisInfo.AxisNo = nIndex;
                switch (nIndex)
                {
                    case 55:
                    case 56:
                        singleAxisInfo.IsHome = false;
                        break;
                    default:
                        singleAxisInfo.IsHome = true;
                        break;
                }
                // The same homing values as the 0–11 band.
                singleAxisInfo.HomeMode = 101;
                singleAxisInfo.IsHomeOK = 1;
                singleAxisInfo.HomeVelLow = 10000;      //回零低速
                singleAxisInfo.HomeVelHigh = 30000;     //回零高速
                singleAxisInfo.HomeAcc = 500000;
                singleAxisInfo.HomeDec = 500000;

                m_SingleAxisInfo[nIndex] = singleAxisInfo;
            }

            //2、默认上下料机构位置信息
            for (int nIndex = 0; nIndex < LoadProductItems.Length; nIndex++)
            {
                LoadOnePositonInfo positionInfo = new LoadOnePositonInfo();
                // PositonNo mirrors the slot index, which also matches the three-digit prefix of
                // each name.
                positionInfo.PositonNo = nIndex;
                positionInfo.PositonShowName = LoadProductItems[nIndex];
                // Cuts the axis list out of the display name; for example
                // "111AY1U相机标定位(AY1,LZ1,LX1)" gives "AY1,LZ1,LX1", and the next line turns that
                // into "0,0,0".
                positionInfo.AxisStringName = PositonShowNameToAxisValue(positionInfo.PositonShowName);
                positionInfo.PositonValueString = AxisStringNameToAxisValue(positionInfo.AxisStringName);


                m_loadPositonInfoList[nIndex] = positionInfo;
            }

            //3、默认焊接机构位置信息
            for (int nIndex = 0; nIndex < WeldingPostionItems.Length; nIndex++)
            {
                LoadOnePositonInfo positionInfo = new LoadOnePositonInfo();
                positionInfo.PositonNo = nIndex;
                positionInfo.PositonShowName = WeldingPostionItems[nIndex];
                // Same derivation for welding positions: "056邦头1喷嘴照相位(AY3,AZ3)" gives "AY3,AZ3",
                // and then "0,0".
                positionInfo.AxisStringName = PositonShowNameToAxisValue(positionInfo.PositonShowName);
                positionInfo.PositonValueString = AxisStringNameToAxisValue(positionInfo.AxisStringName);

                m_weldingPositonInfoList[nIndex] = positionInfo;
            }

            //4、默认焊接偏差
            for (int nIndex = 0; nIndex < PostionCorrection.Length; nIndex++)
            {
                MachinePositionDistance positionInfo = new MachinePositionDistance();
                // Point is a value type, so the four distances are independent copies of (0.001,
                // 0.001).
                Point ptTemp = new Point(0.001, 0.001);
                positionInfo.No = nIndex;
                positionInfo.Distance1 = ptTemp;
                positionInfo.Distance2 = ptTemp;
                positionInfo.Distance3 = ptTemp;
                positionInfo.Distance4 = ptTemp;

                m_machinePositionDistance[nIndex] = positionInfo;
            }
        }

        /// <summary>
        /// 根据位置字符串名获得轴的值
        /// </summary>
        /// <param name="axisStringName"></param>
        /// <returns></returns>
        public static string AxisStringNameToAxisValue(string axisStringName)
        {
            // Split on a non-null string always yields at least one part, so the result holds one
            // "0" per comma-separated part. An empty string counts as one part and returns "0"; a
            // null argument throws.
            string[] values = axisStringName.Split(',');
            string strValues = "";
            // The loop writes n-1 pieces of "0," and the final "0" closes the list without a
            // trailing comma; for "AY3,AZ3" that is "0," then "0", giving "0,0".
            if (values.Length > 1)
            {
                for (int nIndex = 0; nIndex < values.Length - 1; nIndex++)
                {
                    strValues += "0,";
                }
                strValues += "0";
            }
            else if (values.Length == 1)
                strValues = "0";
            return strValues;
        }

        /// <summary>
        /// 位置名称转坐标轴名字
        /// </summary>
        /// <param name="positonName">位置名字及其坐标轴名字，例如“010通道1装载位(AX1,AR1,AS1)”</param>
        /// <returns></returns>
        public static string PositonShowNameToAxisValue(string positonName)
        {
            // IndexOf finds the first parenthesis of each kind, so the name must contain "("
            // before ")". With neither present, the length works out to -1 and Substring throws.
            int nStart = positonName.IndexOf("(");
            int nEnd = positonName.IndexOf(")");

            // Start is one past "(" and the length stops just before ")"; with "(" at 5 and ")" at
            // 10 the call is Substring(6, 4).
            return positonName.Substring(nStart + 1, nEnd - nStart - 1);
        }
    }

    /// <summary>
    /// 单轴参数
    /// </summary>
    public class SingleAxisInfo
    {
        /// <summary>
        /// Equals the slot index in the defaults. A loaded record sets its own value, but the slot
        /// still follows the record's order in the file.
        /// </summary>
        public int AxisNo { get; set; }
        public bool IsHome { get; set; }
        /// <summary>
        /// Set to 1 by both the defaults and the loader.
        /// </summary>
        public int IsHomeOK { get; set; }
        /// <summary>
        /// Defaults use 101, 110, 114, 119 or 128 depending on the index band.
        /// </summary>
        public uint HomeMode { get; set; }
        public double HomeVelLow { get; set; }
        public double HomeVelHigh { get; set; }
        public double HomeAcc { get; set; }
        public double HomeDec { get; set; }
        public double JogVelLow { get; set; }
        public double JogVelHigh { get; set; }
        public double JogAcc { get; set; }
        public double JogDec { get; set; }
        public double PTPVelLow { get; set; }
        public double PTPVelHigh { get; set; }
        public double PTPAcc { get; set; }
        public double PTPDec { get; set; }
        /// <summary>
        /// Defaults are 2000 for indexes 0–11, 1000 for 12–62 and 0 for 63–71.
        /// </summary>
        public double PulseTOMM { get; set; }
        /// <summary>
        /// This field, ActualPosition and AxisState are never read from the file; the loader sets
        /// each to 0.
        /// </summary>
        public int CmdPosition { get; set; }
        public uint ActualPosition { get; set; }
        public int AxisState { get; set; }
    }

    /// <summary>
    /// 一个位置对应的参数信息
    /// </summary>
    public class LoadOnePositonInfo
    {
        /// <summary>
        /// The slot index in the defaults; loaded records keep their stored number but are placed
        /// by file order.
        /// </summary>
        public int PositonNo { get; set; }
        /// <summary>
        /// A display label of the form text(axis list); the parentheses are required by
        /// PositonShowNameToAxisValue.
        /// </summary>
        public string PositonShowName { get; set; }
        /// <summary>
        /// Comma-separated axis names cut from the label.
        /// </summary>
        public string AxisStringName { get; set; }
        /// <summary>
        /// Comma-separated values; the defaults hold one "0" per axis in AxisStringName.
        /// </summary>
        public string PositonValueString { get; set; }
    }

    /// <summary>
    /// 位置校正距离信息
    /// </summary>
    public class MachinePositionDistance
    {
        /// <summary>
        /// Equals the slot index in the defaults, one entry per PostionCorrection label.
        /// </summary>
        public int No { get; set; }
        /// <summary>
        /// Each of the four distances defaults to (0.001, 0.001) and is loaded with Point.Parse.
        /// </summary>
        public Point Distance1 { get; set; }
        public Point Distance2 { get; set; }
        public Point Distance3 { get; set; }
        public Point Distance4 { get; set; }
    }
}
