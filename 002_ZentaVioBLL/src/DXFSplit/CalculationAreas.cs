using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace DXFSplit
{
    /// <summary>
    /// Path data in the WPF path text ("M0,0L0,100"): absolute commands, every number pair a
    /// point, invariant culture. The scan grid has rowX cells along X and columnY along Y, each
    /// splitX by splitY.
    /// </summary>
    public static class CalculationAreas
    {
        public static double splitX = 50;
        public static double splitY = 50;
        public static int rowX = 0;
        public static int columnY = 0;

        private const string Number = @"[-+]?(?:\d+\.?\d*|\.\d+)(?:[eE][-+]?\d+)?";
        /// <summary>
        /// A point "x,y" (or "x y"), or a command that starts (M) or closes (z) a figure.
        /// </summary>
        private static readonly Regex Token = new Regex("(?<x>" + Number + @")\s*[,\s]\s*(?<y>" + Number + ")|(?<c>[MmZz])");

        /// <summary>
        /// 清除上次导入的分割区域
        /// </summary>
        public static void InitCalculation()
        {
            splitX = 50;
            splitY = 50;
            rowX = 0;
            columnY = 0;
        }

        public static string DataTransformationOffset(string data, double offsetX, double offsetY)
        {
            return MapPoints(data, p => new Point(p.X + offsetX, p.Y + offsetY));
        }

        public static string DataTransformationScale(string data, double scaleX, double scaleY, double centerX, double centerY)
        {
            return MapPoints(data, p => new Point((p.X - centerX) * scaleX + centerX, (p.Y - centerY) * scaleY + centerY));
        }

        /// <summary>
        /// angle in degrees, counter-clockwise positive.
        /// </summary>
        public static string DataTransformationRotate(string data, double angle, double centerX, double centerY)
        {
            double cos = Math.Cos(angle * Math.PI / 180);
            double sin = Math.Sin(angle * Math.PI / 180);
            return MapPoints(data, p => new Point((p.X - centerX) * cos - (p.Y - centerY) * sin + centerX,
                                                  (p.X - centerX) * sin + (p.Y - centerY) * cos + centerY));
        }

        /// <summary>
        /// Centre of the bounding box of the data's points.
        /// </summary>
        public static Point GetCenter(string data)
        {
            List<Point> points = GetPoints(data);
            return new Point((points.Min(p => p.X) + points.Max(p => p.X)) / 2, (points.Min(p => p.Y) + points.Max(p => p.Y)) / 2);
        }

        /// <summary>
        /// Splits the paths into the rowX x columnY grid: cell [i][j] starts at i * splitX,
        /// j * splitY and gets, as "Mx,yLx,y", the part of every straight segment that lies in it.
        /// </summary>
        public static void SplitFlieToRegion(List<string> pathData, ref StringBuilder[][] arrArea)
        {
            arrArea = new StringBuilder[rowX][];
            for (int i = 0; i < rowX; i++)
            {
                arrArea[i] = new StringBuilder[columnY];
                for (int j = 0; j < columnY; j++)
                {
                    arrArea[i][j] = new StringBuilder();
                }
            }
            if (rowX == 0 || columnY == 0)
                return;

            foreach (string data in pathData)
            {
                Point? start = null, last = null;
                foreach (Match m in Token.Matches(data))
                {
                    if (m.Groups["c"].Success)
                    {
                        if (char.ToUpper(m.Value[0]) == 'Z' && start != null && last != null)
                            AddSegment(arrArea, last.Value, start.Value);
                        // After M the next point starts a figure; after z the figure's start is
                        // the current point again.
                        last = char.ToUpper(m.Value[0]) == 'M' ? null : start;
                        start = last;
                        continue;
                    }
                    Point p = ToPoint(m);
                    if (last == null)
                        start = p;
                    else
                        AddSegment(arrArea, last.Value, p);
                    last = p;
                }
            }
        }

        private static void AddSegment(StringBuilder[][] arrArea, Point a, Point b)
        {
            int iFirst = Cell(Math.Min(a.X, b.X), splitX, rowX), iLast = Cell(Math.Max(a.X, b.X), splitX, rowX);
            int jFirst = Cell(Math.Min(a.Y, b.Y), splitY, columnY), jLast = Cell(Math.Max(a.Y, b.Y), splitY, columnY);
            double dx = b.X - a.X, dy = b.Y - a.Y;
            for (int i = iFirst; i <= iLast; i++)
            {
                for (int j = jFirst; j <= jLast; j++)
                {
                    // Liang-Barsky: t0..t1 is the part of a + t * (b - a) inside the cell.
                    double t0 = 0, t1 = 1;
                    if (!Clip(-dx, a.X - i * splitX, ref t0, ref t1) || !Clip(dx, (i + 1) * splitX - a.X, ref t0, ref t1)
                        || !Clip(-dy, a.Y - j * splitY, ref t0, ref t1) || !Clip(dy, (j + 1) * splitY - a.Y, ref t0, ref t1))
                        continue;
                    // A segment that only touches the cell at one point is not part of it.
                    if (t0 == t1 && (dx != 0 || dy != 0))
                        continue;
                    arrArea[i][j].Append("M" + Format(new Point(a.X + t0 * dx, a.Y + t0 * dy)) + "L" + Format(new Point(a.X + t1 * dx, a.Y + t1 * dy)));
                }
            }
        }

        private static bool Clip(double p, double q, ref double t0, ref double t1)
        {
            if (p == 0)
                return q >= 0;
            double r = q / p;
            if (p < 0)
            {
                if (r > t1)
                    return false;
                t0 = Math.Max(t0, r);
            }
            else
            {
                if (r < t0)
                    return false;
                t1 = Math.Min(t1, r);
            }
            return true;
        }

        private static int Cell(double value, double size, int count)
        {
            return Math.Max(0, Math.Min(count - 1, (int)Math.Floor(value / size)));
        }

        /// <summary>
        /// Cells of cellSize that cover size; a remainder over 0.0001 adds a cell.
        /// </summary>
        private static int Cells(double size, double cellSize)
        {
            return (int)(size / cellSize) + ((size % cellSize) > 0.0001 ? 1 : 0);
        }

        /// <summary>
        /// The shared end of the drawing imports: multiplies the figures by the file scale, moves
        /// the drawing so its bounding box starts at 0,0, and splits it into the scan grid.
        /// Returns false when there is no point to place.
        /// </summary>
        internal static bool PlaceDrawing(List<string> figures, double scanSize, double scale, ref int rowX, ref int columnY, ref double boundsX, ref double boundsY, ref StringBuilder[][] arrArea, ref List<string> allPathData)
        {
            List<string> scaled = figures.Select(f => DataTransformationScale(f, scale, scale, 0, 0)).ToList();
            List<Point> points = scaled.SelectMany(GetPoints).ToList();
            if (points.Count == 0)
                return false;

            double minX = points.Min(p => p.X), minY = points.Min(p => p.Y);
            boundsX = points.Max(p => p.X) - minX;
            boundsY = points.Max(p => p.Y) - minY;
            splitX = scanSize;
            splitY = scanSize;
            CalculationAreas.rowX = rowX = Cells(boundsX, scanSize);
            CalculationAreas.columnY = columnY = Cells(boundsY, scanSize);
            allPathData = scaled.Select(f => DataTransformationOffset(f, -minX, -minY)).ToList();
            SplitFlieToRegion(allPathData, ref arrArea);
            return true;
        }

        /// <summary>
        /// A figure as "Mx,yLx,y…", with "z" when it is closed.
        /// </summary>
        internal static string ToPath(List<Point> points, bool closed)
        {
            return "M" + string.Join("L", points.Select(Format)) + (closed ? "z" : "");
        }

        internal static List<Point> GetPoints(string data)
        {
            return Token.Matches(data).Cast<Match>().Where(m => !m.Groups["c"].Success).Select(ToPoint).ToList();
        }

        private static string MapPoints(string data, Func<Point, Point> map)
        {
            return Token.Replace(data, m => m.Groups["c"].Success ? m.Value : Format(map(ToPoint(m))));
        }

        private static Point ToPoint(Match m)
        {
            return new Point(double.Parse(m.Groups["x"].Value, CultureInfo.InvariantCulture), double.Parse(m.Groups["y"].Value, CultureInfo.InvariantCulture));
        }

        private static string Format(Point p)
        {
            return p.X.ToString(CultureInfo.InvariantCulture) + "," + p.Y.ToString(CultureInfo.InvariantCulture);
        }
    }
}
