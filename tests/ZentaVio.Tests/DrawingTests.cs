/*
 * Checks how FileOperation reads DXF, PLT and LVC/LVCE work files into its static fields. The path
 * strings go into allPathData, shifted so the drawing's lowest corner is at the origin. The
 * drawing's size goes into boundsX and boundsY, and the scan grid is rowX by columnY cells of
 * m_ScanSize. arrArea holds, per cell, the parts of the paths that fall in that cell. Because
 * every result is static, each test sets the statics it depends on before calling. It also covers
 * the path-string transforms, GetCenter and the drawing of grid lines.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows;
using DXFSplit;
using Xunit;
using ZentaVio.BLL;

namespace ZentaVio.Tests
{
    public class DrawingTests
    {
        private static string TempFile(string name, string text = "")
        {
            // All test files share one folder under the temp path; WriteAllText replaces any
            // earlier file of the same name.
            string folder = Path.Combine(Path.GetTempPath(), "zentavio-tests");
            Directory.CreateDirectory(folder);
            string path = Path.Combine(folder, name);
            File.WriteAllText(path, text);
            return path;
        }

        private static string Dxf(params string[] pairs)
        {
            // Wraps the given group-code and value pairs in a minimal ENTITIES section followed by
            // EOF, one token per line.
            return string.Join("\n", new[] { "0", "SECTION", "2", "ENTITIES" }) + "\n" + string.Join("\n", pairs) + "\n0\nENDSEC\n0\nEOF\n";
        }

        [Fact]
        public void ImportReadsADxfDrawingIntoTheScanGrid()
        {
            // A line from (10,10) to (130,10), a closed LWPOLYLINE (flag 70 = 1) forming the
            // square 10..40, and a circle at (100,50) with radius 10.
            string file = TempFile("drawing.dxf", Dxf(
                "0", "LINE", "8", "0", "10", "10", "20", "10", "11", "130", "21", "10",
                "0", "LWPOLYLINE", "90", "4", "70", "1", "10", "10", "20", "10", "10", "40", "20", "10", "10", "40", "20", "40", "10", "10", "20", "40",
                "0", "CIRCLE", "10", "100", "20", "50", "40", "10"));
            FileOperation.m_ScanSize = 50;
            FileOperation.m_fileScale = 1;

            Assert.True(FileOperation.Import(file, CadFileType.AutoCAD));

            // The union spans x 10..130 and y 10..60, giving 120 by 50; with m_ScanSize 50 that is
            // ceil(120/50) = 3 columns and ceil(50/50) = 1 row.
            Assert.Equal(120, FileOperation.boundsX, 9);
            Assert.Equal(50, FileOperation.boundsY, 9);
            Assert.Equal(3, FileOperation.rowX);
            Assert.Equal(1, FileOperation.columnY);
            Assert.Equal(3, FileOperation.allPathData.Count);
            Assert.Equal("M0,0L120,0", FileOperation.allPathData[0]);
            Assert.Equal("M0,0L30,0L30,30L0,30z", FileOperation.allPathData[1]);
            Assert.StartsWith("M100,40L", FileOperation.allPathData[2]);
            Assert.EndsWith("z", FileOperation.allPathData[2]);
            // The circle's centre (100,50) moved by the (10,10) shift lands at (90,40); its path
            // starts one radius to the right, at (100,40).
            Assert.Equal(new Point(90, 40), FileOperation.GetCenter(FileOperation.allPathData[2]));
            Assert.Equal(3, FileOperation.arrArea.Length);
            Assert.Single(FileOperation.arrArea[0]);
            // arrArea is indexed by x cell, then by y cell. Cell 0 covers x 0..50 and holds the
            // line clipped to 50 followed by the whole square; cell 2 holds the line from 100 up
            // to its end at 120.
            Assert.StartsWith("M0,0L50,0M0,0L30,0", FileOperation.arrArea[0][0].ToString());
            Assert.StartsWith("M50,0L100,0", FileOperation.arrArea[1][0].ToString());
            Assert.StartsWith("M100,0L120,0", FileOperation.arrArea[2][0].ToString());
        }

        [Fact]
        public void ImportReadsAPltDrawingOnePathPerPenDownRun()
        {
            // PLT coordinates; each pen-down run that follows a pen-up becomes its own path.
            string file = TempFile("drawing.plt", "IN;SP1;PU400,400;PD4400,400,4400,2400;PU0,2400;PD400,2400;PU;SP0;");
            FileOperation.m_ScanSize = 50;
            FileOperation.m_fileScale = 2;

            Assert.True(FileOperation.Import(file, CadFileType.Plt));

            // The expected values equal plotter units × m_fileScale / 40 after the minimum is
            // moved to zero: x 0..4400 gives 220, and y 400..2400 gives 100. That yields
            // ceil(220/50) = 5 columns and 2 rows.
            Assert.Equal(220, FileOperation.boundsX);
            Assert.Equal(100, FileOperation.boundsY);
            Assert.Equal(5, FileOperation.rowX);
            Assert.Equal(2, FileOperation.columnY);
            Assert.Equal(new List<string> { "M20,0L220,0L220,100", "M0,100L20,100" }, FileOperation.allPathData);
            Assert.Equal("M50,0L100,0", FileOperation.arrArea[1][0].ToString());
            // The last column, x 200..250, gets the end of the horizontal run plus the lower half
            // of the vertical one; its upper cell gets the other half, while a cell no path
            // reaches holds an empty string.
            Assert.Equal("M200,0L220,0M220,0L220,50", FileOperation.arrArea[4][0].ToString());
            Assert.Equal("M220,50L220,100", FileOperation.arrArea[4][1].ToString());
            Assert.Equal("", FileOperation.arrArea[2][1].ToString());
        }

        [Fact]
        public void ImportRefusesAFileItCannotRead()
        {
            string file = TempFile("binary.dwg");
            // Raw bytes replace the empty text file; both importers are expected to return false
            // rather than throw.
            File.WriteAllBytes(file, new byte[] { 0x41, 0x43, 0x31, 0x30, 0x31, 0x38, 0, 0, 0, 0, 0, 0x0F, 0, 1, 3 });

            Assert.False(FileOperation.Import(file, CadFileType.AutoCAD));
            Assert.False(FileOperation.Import(file, CadFileType.Plt));
        }

        [Fact]
        public void PathDataIsOffsetScaledRotatedAndCentred()
        {
            // Offset adds (5,-5) to every point and keeps the closing z.
            Assert.Equal("M5,-5L15,15z", FileOperation.DataTransformationOffset("M0,0L10,20z", 5, -5));
            // Each point is scaled about (5,5): x' = 5 + (x - 5)·2 and y' = 5 + (y - 5)·3, so
            // (10,20) becomes (15,50). The implicit second point " 25,80" keeps its space
            // separator.
            Assert.Equal("M-5,-10L15,50 25,80", FileOperation.DataTransformationScale("M0,0L10,20 15,30", 2, 3, 5, 5));
            // Rotating (20,10)-(30,10) by 90 about (10,10) gives (10,20)-(10,30), whose centre is
            // (10,25); nine decimal places absorb floating-point error.
            Point center = FileOperation.GetCenter(FileOperation.DataTransformationRotate("M20,10L30,10", 90, 10, 10));
            Assert.Equal(10, center.X, 9);
            Assert.Equal(25, center.Y, 9);
            // The expected centre is that of the bounding box (x 0..10, y 10..20), not the mean of
            // the three points.
            Assert.Equal(new Point(5, 15), FileOperation.GetCenter("M0,10L10,20L4,12"));
        }

        [Fact]
        public void ImportLVCReadsTheShapesTargetsAndBounds()
        {
            // The bounds come from the shape paths, whose points span x 0..50 and y 0..60; the
            // target list is read as given.
            string file = TempFile("work.lvc", "{\"sdListLVC\":[{\"PathData\":\"M0,0L40,0L40,30z\"},{\"PathData\":\"M10,10L50,60\"}],\"tarInfoListLVC\":[{\"X\":1.5,\"Y\":2}]}");

            Assert.True(FileOperation.ImportLVC(file));

            Assert.Equal(2, FileOperation.sdListLVC.Count);
            Assert.Equal("M10,10L50,60", FileOperation.sdListLVC[1].PathData);
            Assert.Equal(1.5, Assert.Single(FileOperation.tarInfoListLVC).X);
            Assert.Equal(50, FileOperation.boundsX);
            Assert.Equal(60, FileOperation.boundsY);

            // Unparsable JSON makes the import return false.
            Assert.False(FileOperation.ImportLVC(TempFile("broken.lvc", "{ not json")));
        }

        [Fact]
        public void SaveLvcEWritesAWorkFileThatImportLVCERestores()
        {
            // Round trip: set every field the LVCE file carries, save it, overwrite all of them
            // with other values, load, and check that each one came back.
            string file = TempFile("work.lvce");
            FileOperation.sdListLVC = new List<ShapeData> { new ShapeData { PathData = "M0,0L80,0" } };
            FileOperation.tarInfoListLVC = new List<TargetInfo> { new TargetInfo { X = 3, Y = 4 } };
            FileOperation.boundsX = 80;
            FileOperation.boundsY = 20;
            FileOperation.rowX = 2;
            FileOperation.columnY = 1;
            FileOperation.m_ScanSize = 40;
            Assert.True(FileOperation.SaveLvcE(file, "work"));

            FileOperation.sdListLVC = new List<ShapeData>();
            FileOperation.tarInfoListLVC = new List<TargetInfo>();
            FileOperation.boundsX = FileOperation.boundsY = 1;
            FileOperation.rowX = FileOperation.columnY = 1;
            FileOperation.m_ScanSize = 50;
            Assert.True(FileOperation.ImportLVCE(file));

            Assert.Equal("M0,0L80,0", Assert.Single(FileOperation.sdListLVC).PathData);
            Assert.Equal(4, Assert.Single(FileOperation.tarInfoListLVC).Y);
            Assert.Equal(80, FileOperation.boundsX);
            Assert.Equal(20, FileOperation.boundsY);
            Assert.Equal(2, FileOperation.rowX);
            Assert.Equal(1, FileOperation.columnY);
            Assert.Equal(40, FileOperation.m_ScanSize);
            Assert.Equal("work", LVCFileAnalysis.ReadLvcE(file).name);

            // ThrowsAny accepts IOException or a subclass of it, such as a file-not-found error.
            Assert.ThrowsAny<IOException>(() => FileOperation.ReadLvcE(file + ".missing"));
        }

        [Fact]
        public void AddDividingLineDrawsTheGridBorders()
        {
            FileOperation.rowX = 2;
            FileOperation.columnY = 1;
            FileOperation.m_ScanSize = 50;

            // Vertical lines at x = 0, 50 and 100 (rowX + 1 of them) from y 0 to 50, then
            // horizontal lines at y = 0 and 50 (columnY + 1) across x 0..100.
            Assert.Equal("M0,0L0,50M50,0L50,50M100,0L100,50M0,0L100,0M0,50L100,50", FileOperation.AddDividingLine());
        }
    }
}
