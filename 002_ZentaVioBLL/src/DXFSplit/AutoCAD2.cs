/*
 * Reads an ASCII DXF file as pairs of lines, a group code and then its value, and collects each
 * entity's groups inside the ENTITIES section. AddEntity turns each LINE, LWPOLYLINE, CIRCLE or
 * ARC entity into one path string through CalculationAreas.ToPath. Import then passes the figure
 * list to CalculationAreas.PlaceDrawing, which scales the drawing, moves it to 0,0, cuts it into
 * the scan grid and fills every ref argument. Its result is therefore PlaceDrawing's: false when
 * no entity gave a point.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows;

namespace DXFSplit
{
    public enum CadFileType
    {
        AutoCAD,
        AI,
        CorelDraw,
        Plt
    }

    /// <summary>
    /// Reads an ASCII DXF file's entities LINE, LWPOLYLINE, CIRCLE and ARC, one path each.
    /// </summary>
    public static class AutoCAD2
    {
        /// <summary>
        /// Arcs and circles are drawn as straight segments of at most this many degrees.
        /// </summary>
        private const double SegmentDegrees = 5;

        /// <summary>
        /// File.ReadAllLines throws on a missing or unreadable file, so the caller gets an
        /// exception rather than false. An entity is only handed to AddEntity when the next code 0
        /// arrives. This means the last entity of the section is flushed by the 0/ENDSEC pair
        /// itself.
        /// </summary>
        public static bool Import(CadFileType fileType, string filePath, double scanSize, double scale, ref int rowX, ref int columnY, ref double boundsX, ref double boundsY, ref StringBuilder[][] arrArea, ref List<string> allPathData)
        {
            string[] lines = File.ReadAllLines(filePath);
            List<string> figures = new List<string>();
            bool inEntities = false;
            string entity = null;
            List<KeyValuePair<int, string>> groups = new List<KeyValuePair<int, string>>();
            // A DXF file is a list of pairs of lines: a group code, then its value.
            for (int i = 0; i + 1 < lines.Length; i += 2)
            {
                int code;
                // A code line that is not an integer ends the import with false. An example is a
                // file whose pairs are out of step by one line.
                if (!int.TryParse(lines[i].Trim(), out code))
                    return false;
                string value = lines[i + 1].Trim();
                if (code != 0)
                {
                    // The SECTION record is itself later passed to AddEntity as an entity named
                    // "SECTION". It matches no case there and adds nothing.
                    if (code == 2 && entity == "SECTION")
                        inEntities = value == "ENTITIES";
                    groups.Add(new KeyValuePair<int, string>(code, value));
                    continue;
                }
                if (inEntities && entity != null)
                    AddEntity(entity, groups, figures);
                // The flush comes before this check, so the entity just before ENDSEC is still
                // added.
                if (value == "ENDSEC")
                    inEntities = false;
                entity = value;
                // Cleared so that each entity sees only the groups read after its own 0 line.
                groups.Clear();
            }
            return CalculationAreas.PlaceDrawing(figures, scanSize, scale, ref rowX, ref columnY, ref boundsX, ref boundsY, ref arrArea, ref allPathData);
        }

        private static void AddEntity(string entity, List<KeyValuePair<int, string>> groups, List<string> figures)
        {
            List<Point> points = new List<Point>();
            double x = 0, radius = 0, startAngle = 0, endAngle = 360;
            int flags = 0;
            foreach (KeyValuePair<int, string> group in groups)
            {
                double value;
                // A value that does not parse leaves 0, and that 0 is stored if the code is one of
                // those used.
                double.TryParse(group.Value, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
                switch (group.Key)
                {
                    case 10:
                    case 11:
                        x = value;
                        break;
                    case 20:
                    case 21:
                        points.Add(new Point(x, value));
                        break;
                    case 40:
                        radius = value;
                        break;
                    case 50:
                        startAngle = value;
                        break;
                    case 51:
                        endAngle = value;
                        break;
                    case 70:
                        // Bit 1 of LWPOLYLINE flag 70 marks a closed polyline, which ToPath ends
                        // with z.
                        flags = (int)value;
                        break;
                }
            }

            switch (entity)
            {
                case "LINE":
                    // A LINE that does not have exactly two points is dropped.
                    if (points.Count == 2)
                        figures.Add(CalculationAreas.ToPath(points, false));
                    break;
                case "LWPOLYLINE":
                    if (points.Count > 0)
                        figures.Add(CalculationAreas.ToPath(points, (flags & 1) != 0));
                    break;
                case "CIRCLE":
                case "ARC":
                    if (points.Count != 1)
                        break;
                    bool circle = entity == "CIRCLE";
                    if (circle)
                        startAngle = 0;
                    else if (endAngle <= startAngle)
                        endAngle += 360;
                    // The sweep is divided evenly so no step exceeds SegmentDegrees. A sweep of 90
                    // gives 18 steps of 5°. A sweep of 7 gives 2 steps of 3.5°.
                    int count = (int)Math.Ceiling((endAngle - startAngle) / SegmentDegrees);
                    List<Point> arc = new List<Point>();
                    // A circle closes with z, so its last point, the first again, is left out.
                    for (int n = 0; n <= (circle ? count - 1 : count); n++)
                    {
                        // DXF angles are in degrees, counter-clockwise from the X axis, so they
                        // are converted to radians here.
                        double angle = (startAngle + (endAngle - startAngle) * n / count) * Math.PI / 180;
                        arc.Add(new Point(points[0].X + radius * Math.Cos(angle), points[0].Y + radius * Math.Sin(angle)));
                    }
                    figures.Add(CalculationAreas.ToPath(arc, circle));
                    break;
            }
        }
    }
}
