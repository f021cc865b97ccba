/*
 * Holds the state of the last imported drawing in static fields and sends file operations to the
 * matching parser. This state covers grid counts, bounds, scan size, per-region data and the LVC
 * shape and target lists. OpenFile picks a parser by file extension, and each import path writes
 * its results into these statics. Later calls such as AddDividingLine and SaveLvcE read those
 * values back. The geometry transforms pass straight through to CalculationAreas. All state is
 * static, so each new import overwrites what the previous one left.
 */
using DXFSplit;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;
using System.Windows.Media;

namespace ZentaVio.BLL
{
    public class FileOperation
    {

        /// <summary>
        /// splitSize
        /// </summary>
        public static double splitSize = 200;
        /// <summary>
        /// Number of scan cells along X and Y. The CAD and PLT importers set these through ref, and
        /// ReadLvcE sets them too. AddDividingLine multiplies them by m_ScanSize to get the grid
        /// extent.
        /// </summary>
        public static int rowX = 1;
        public static int columnY = 1;
        public static double boundsX = 1;//图形包容盒底部宽度
        public static double boundsY = 1;//图形包容盒总高度
        /// <summary>
        /// 导入文件放大/缩小倍数
        /// </summary>
        public static double m_fileScale = 1;
        /// <summary>
        /// Filled by reference in Import by the AutoCAD2 or PLT parser, and stays null until a CAD
        /// or PLT file has been imported.
        /// </summary>
        public static StringBuilder[][] arrArea = null;
        public static List<string> allPathData = null;
        public static string showInputFileInfo = "还没有导入任何文件，请确认......";
        public static string filePathShow = "";


        public static string ImageData = "";

        /// <summary>
        /// Side length of one grid cell. OpenFile overwrites it with splitGalvoSize on every call,
        /// and ReadLvcE then replaces it with the value stored in the file.
        /// </summary>
        public static double m_ScanSize = 50;
        /// <summary>
        /// 显示分界线
        /// </summary>
        public static bool m_ShowDividingLine = false; 
        public static bool m_ShowOriginalGraph = true; //显示原图
        public static double m_pathStrokeThickness = 0.5; // 轨迹线宽

        public static int m_ShowBlockPreview = 1; //显示扫描方式

        public static int m_TargetSelectIndex = 0; //TargetI下拉框的当前选择项（0为sd，1为target）
        public static int m_AllPenSelectIndex = 0; //SelectPen下拉框的当前选择项（0为AllPen，1为P0~P31）

        /// <summary>
        /// -1:无, 0:DXF/DWG/PLT, 1:LVC, 2:LVCE
        /// </summary>
        public static int m_LVCFile = 0;

        /// <summary>
        /// Both import paths replace these references instead of filling the lists in place.
        /// ReadLvcE empties the old instances first, while ImportLVC only swaps the references.
        /// </summary>
        public static List<ShapeData> sdListLVC = new List<ShapeData>();
        public static List<TargetInfo> tarInfoListLVC =  new List<TargetInfo>();
        public static List<ShapeData> sdListLVCForGalvo = new List<ShapeData>();


        public static Calculate m_Calculate = new Calculate();
        /// <summary>
        /// 数据偏移:X轴及Y轴方向
        /// </summary>
        /// <param name="offsetX">X轴偏移量</param>
        /// <param name="offsetY">Y轴偏移量</param>
        /// <returns></returns>
        public static string DataTransformationOffset(string data, double offsetX = 0, double offsetY = 0)
        {
            return CalculationAreas.DataTransformationOffset(data, offsetX, offsetY);
        }

        /// <summary>
        /// 数据缩放:X轴及Y轴方向
        /// </summary>
        /// <param name="scaleX">X轴比例</param>
        /// <param name="scaleY">Y轴比例</param>
        /// <param name="centerX">基于中心点X坐标</param>
        /// <param name="centerY">基于中心点Y坐标</param>
        /// <returns>字符串数据</returns>
        public static string DataTransformationScale(string data, double scaleX = 1, double scaleY = 1, double centerX = 0, double centerY = 0)
        {
            return CalculationAreas.DataTransformationScale(data, scaleX, scaleY, centerX, centerY);
        }


        /// <summary>
        /// 数据旋转:绕一个点为中心旋转
        /// 绕任一点P0（x0,y0）旋转θ角后的任一点P(x,y) 变换到P1(x1,y1)的计算公式为： 
        /// x1=（x-x0）*cosθ-（y-y0）*sinθ+x0 
        /// y1=（x-x0）*sinθ+（y-y0）*cosθ+y0
        /// </summary>
        /// <param name="angle">角度 逆时针 正数，顺时针 负数 </param>
        /// <param name="centerX">中心点 X轴</param>
        /// <param name="centerY">中心点 Y轴</param>
        /// <returns></returns>
        public static string DataTransformationRotate(string data, double angle = 0, double centerX = 0, double centerY = 0)
        {
            return CalculationAreas.DataTransformationRotate(data, angle, centerX, centerY);
        }

        /// <summary>
        /// 求中心点
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static Point GetCenter(string data)
        {
            return CalculationAreas.GetCenter(data);
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        /// <param name="filePath">文件路径</param>
        /// <param name="splitGalvoSize">分割的振镜工作范围,默认50</param>
        public static bool OpenFile(string filePath, double splitGalvoSize = 50, int dividedNumber = 50)
        {
            // The reset and the -1 flag come before the existence check. A missing file, an
            // unsupported extension or an exception thrown inside a parser therefore leaves the
            // type flag at -1.
            CalculationAreas.InitCalculation();
            m_LVCFile = -1;
            m_ScanSize = splitGalvoSize;
            if (!File.Exists(filePath))
            {
                return false;
            }

            bool issuccess = false;
            try
            {
                string extension = Path.GetExtension(filePath);
                if (extension != null)
                {
                    // Matching is case-insensitive. A path with no extension gives an empty string
                    // and falls through to the unsupported-type message.
                    switch (extension.ToLower())
                    {
                        case ".dxf":
                        case ".dwg":
                            issuccess = Import(filePath, CadFileType.AutoCAD);
                            // The type flag follows the extension, not the import result, so it is
                            // set even when Import returns false.
                            m_LVCFile = 0;
                            break;
                        case ".plt":
                            issuccess = Import(filePath, CadFileType.Plt);
                            m_LVCFile = 0;
                            break;
                        case ".lvc":
                            issuccess = ImportLVC(filePath, dividedNumber);
                            m_LVCFile = 1;
                            break;
                        case ".lvce":
                            issuccess = ImportLVCE(filePath, dividedNumber);
                            m_LVCFile = 2;
                            break;
                        default:
                            MessageBox.Show("当前文件类型不支持导入");
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // Any parser exception is swallowed here. The failing assignment to issuccess
                // never completes, so the method returns false.
                MessageBox.Show("导入异常");
            }

            return issuccess;
        }

        public static bool ImportLVC(string filePath, int dividedNumber = 50 )
        {
            // Uses the m_ScanSize that OpenFile has just set. The results come back through
            // LVCFileAnalysis static fields, and only those four values are copied; rowX and
            // columnY keep their earlier values.
            bool issuccess = LVCFileAnalysis.Import(filePath, m_ScanSize,1, dividedNumber);
            sdListLVC = LVCFileAnalysis.sdListLVC;
            tarInfoListLVC = LVCFileAnalysis.tarInfoListLVC;
            boundsX = LVCFileAnalysis.boundsXLVC;
            boundsY = LVCFileAnalysis.boundsYLVC;
            return issuccess;
        }

        public static bool ImportLVCE(string filePath, int dividedNumber = 50)
        {
            return ReadLvcE(filePath);
        }

        public static bool SaveLvcE(string filePath, string name)
        {
            // Writes the grid counts and scan size together with the shape and target lists, so
            // ReadLvcE can restore the full grid state from the file alone.
            return LVCFileAnalysis.SaveLvcE(filePath, name, sdListLVC, tarInfoListLVC, boundsX, boundsY, rowX, columnY, m_ScanSize);
        }

        public static bool ReadLvcE(string filePath)
        {
            // Returns true whenever no exception is thrown. If the reader returns null, the field
            // accesses throw, and OpenFile catches that and reports the failure.
            LVCEFileInfo lvcEFileInfo = LVCFileAnalysis.ReadLvcE(filePath);           
            boundsX = lvcEFileInfo.boundsX;
            boundsY = lvcEFileInfo.boundsY;
            rowX = lvcEFileInfo.rowX;
            columnY = lvcEFileInfo.columnY;
            m_ScanSize = lvcEFileInfo.scanSize;
            sdListLVC.Clear();
            sdListLVC = lvcEFileInfo.sdListLVC;
            tarInfoListLVC.Clear();
            tarInfoListLVC = lvcEFileInfo.tarInfoListLVC;
            return true;
        }

        /// <summary>添加分界线</summary>
        /// <returns></returns>
        public static string AddDividingLine()
        {
            // Builds path markup for the full grid from the origin, with rowX+1 vertical lines and
            // columnY+1 horizontal lines. For example, rowX=2, columnY=1 and scan size 50 give
            // M0,0L0,50M50,0L50,50M100,0L100,50 followed by M0,0L100,0M0,50L100,50.
            string result = "";
            for (int row = 0; row <= rowX; row++)
            {
                string data = "M" + (row * m_ScanSize) + ",0L";
                data += row * m_ScanSize + "," + columnY * m_ScanSize;
                result += data;
            }

            for (int col = 0; col <= columnY; col++)
            {
                string data = "M0," + (col * m_ScanSize) + "L";
                data += rowX * m_ScanSize + "," + col * m_ScanSize;
                result += data;
            }

            return result;
        }

        /// <summary>
        /// 加粗子方向分割边界线
        /// </summary>
        /// <param name="pg"></param>
        /// <returns></returns>
        public static string AddDividingLineTwo(PathGeometry pg)
        {
            string result = "";
            // Ceiling gives any partial cell a full cell, so the grid can reach past the bounds on
            // the right and top. For example, width 120, height 40 and scan size 50 give row=3 and
            // col=1.
            int row = (int)Math.Ceiling(pg.Bounds.Width / m_ScanSize);
            int col = (int)Math.Ceiling(pg.Bounds.Height / m_ScanSize);

            for (int i = 0; i <= row; i++)
            {
                // The grid is anchored at the bottom-left corner and grows toward smaller Y. Each
                // vertical line runs from Bottom up to Bottom - col*m_ScanSize.
                double x1 = i * m_ScanSize + pg.Bounds.Left;
                string data = "M" + x1 + "," + pg.Bounds.Bottom + "L";
                double y = pg.Bounds.Bottom - col * m_ScanSize;
                data += x1 + "," + y;
                result += data;
            }

            for (int i = 0; i <= col; i++)
            {
                double x1 = pg.Bounds.Left;
                double y = pg.Bounds.Bottom - i * m_ScanSize;
                string data = "M" + x1 + "," + y + "L";
                x1 = pg.Bounds.Left + row * m_ScanSize;
                data += x1 + "," + y;
                result += data;
            }

            return result;
        }

        /// <summary>
        /// 分割图形文件数据
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="fileType"></param>
        public static bool Import(string filePath, CadFileType fileType)
        {
            bool issuccess = false;
            // AI and CorelDraw files use the same AutoCAD2 parser as AutoCAD files, and Plt has
            // its own parser. Both parsers take the scan size and m_fileScale and write the grid
            // counts, bounds and region data back through ref. Any other type returns false.
            switch (fileType)
            {
                case CadFileType.AutoCAD:
                case CadFileType.AI:
                case CadFileType.CorelDraw:
                    issuccess = AutoCAD2.Import(fileType, filePath, m_ScanSize, m_fileScale, ref rowX, ref columnY, ref boundsX,ref boundsY, ref arrArea, ref allPathData);

                    break;
                case CadFileType.Plt:
                    issuccess = PLT.Import(fileType, filePath, m_ScanSize, m_fileScale, ref rowX, ref columnY, ref boundsX, ref boundsY, ref arrArea, ref allPathData);
                    break;
                default:
                    break;
            }
            return issuccess;
        }


        public static bool SaveLVCEFile()
        {
            return true;
        }


        /// <summary>
        /// 测试文件格式
        /// </summary>
        private void TestFile()
        {
            List<string> sList = new List<string>();
            sList.Clear();
            sList.Add("M109.137121692483,173.116928824086L176.938573425731,173.116928824086 156.068346052881,117.720940252566C149.698938383471,100.898560744387 144.972480729722,87.0763508300228 141.877067656738,76.2543105094745 139.329304588974,89.0764638925664 135.733863250354,101.815279231386 131.102649075774,114.44694565614z");

            // Integer division plus one when a remainder is left acts as a ceiling. With a split
            // of 300, 2000 gives 6 and then 7; with 500 it gives exactly 4. The 0.0001 tolerance
            // stops near-exact multiples from gaining an extra cell.
            CalculationAreas.rowX = (int)(2000 / CalculationAreas.splitX) + ((2000 % CalculationAreas.splitX) > 0.0001 ? 1 : 0);
            CalculationAreas.columnY = (int)(1600.41666666667 / CalculationAreas.splitY) + ((1600.41666666667 % CalculationAreas.splitY) > 0.0001 ? 1 : 0);
            StringBuilder[][] areas = null;
            // Splits the single sample path into the CalculationAreas grid. Those counts are
            // written to CalculationAreas statics, not to the fields of this class.
            CalculationAreas.SplitFlieToRegion(sList, ref areas);

           
        }

    }
}
