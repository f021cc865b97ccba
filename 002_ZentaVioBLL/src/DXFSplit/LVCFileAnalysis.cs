/*
 * Reads and writes .lvc and .lvce work files as JSON through Newtonsoft.Json, with LVCEFileInfo as
 * the whole file's shape. Import reads a file and rescales its shape paths and target points about
 * 0,0. It keeps them, with the shapes' width and height, in public static fields. SaveLvcE writes
 * the given lists and grid values back unchanged. Both methods catch every exception and return
 * false instead.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;

namespace DXFSplit
{
    /// <summary>
    /// .lvc and .lvce work files: JSON in the shape of LVCEFileInfo.
    /// </summary>
    public static class LVCFileAnalysis
    {
        /// <summary>
        /// Replaced, not appended to, by each Import.
        /// </summary>
        public static List<ShapeData> sdListLVC = new List<ShapeData>();
        public static List<TargetInfo> tarInfoListLVC = new List<TargetInfo>();
        /// <summary>
        /// A width and height, not a position, since the minimum is subtracted.
        /// </summary>
        public static double boundsXLVC = 0;
        public static double boundsYLVC = 0;

        /// <summary>
        /// Fills sdListLVC and tarInfoListLVC from the file's lists, points multiplied by scale,
        /// and sets the bounds to the shapes' width and height. False when the file can't be read.
        /// </summary>
        public static bool Import(string filePath, double scanSize, double scale, int dividedNumber)
        {
            // A file holding JSON null, or one missing either list, makes a later step throw, and
            // Import returns false. The target list is read after sdListLVC is assigned. So a file
            // with shapes but no target list replaces the shapes before false is returned.
            try
            {
                LVCEFileInfo info = ReadLvcE(filePath);
                // Only PathData is carried into new ShapeData objects. With scale 2, "M1,2L3,4"
                // becomes "M2,4L6,8".
                sdListLVC = info.sdListLVC.Select(s => new ShapeData { PathData = CalculationAreas.DataTransformationScale(s.PathData, scale, scale, 0, 0) }).ToList();
                // Targets get the same scale about 0,0, so they stay in place relative to the
                // shapes.
                tarInfoListLVC = info.tarInfoListLVC.Select(t => new TargetInfo { X = t.X * scale, Y = t.Y * scale }).ToList();
                List<Point> points = sdListLVC.SelectMany(s => CalculationAreas.GetPoints(s.PathData)).ToList();
                // An empty shape list gives 0 by 0, because Min on an empty sequence would throw.
                boundsXLVC = points.Count == 0 ? 0 : points.Max(p => p.X) - points.Min(p => p.X);
                boundsYLVC = points.Count == 0 ? 0 : points.Max(p => p.Y) - points.Min(p => p.Y);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public static bool SaveLvcE(string filePath, string name, List<ShapeData> sdList, List<TargetInfo> tarInfoList, double boundsX, double boundsY, int rowX, int columnY, double scanSize)
        {
            try
            {
                LVCEFileInfo info = new LVCEFileInfo { name = name, boundsX = boundsX, boundsY = boundsY, rowX = rowX, columnY = columnY, scanSize = scanSize, sdListLVC = sdList, tarInfoListLVC = tarInfoList };
                // Overwrites an existing file. The lists are written as passed, with no inverse of
                // Import's scale.
                File.WriteAllText(filePath, JsonConvert.SerializeObject(info));
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// A read error throws.
        /// </summary>
        public static LVCEFileInfo ReadLvcE(string filePath)
        {
            // Returns null, without throwing, when the file holds the JSON literal null.
            return JsonConvert.DeserializeObject<LVCEFileInfo>(File.ReadAllText(filePath));
        }
    }

    public class LVCEFileInfo
    {
        public string name { get; set; }
        public double boundsX { get; set; }
        public double boundsY { get; set; }
        public int rowX { get; set; }
        public int columnY { get; set; }
        public double scanSize { get; set; }
        public List<ShapeData> sdListLVC { get; set; }
        public List<TargetInfo> tarInfoListLVC { get; set; }
    }

    public class ShapeData
    {
        public string PathData { get; set; }
    }

    public class TargetInfo
    {
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class Calculate
    {
    }
}
