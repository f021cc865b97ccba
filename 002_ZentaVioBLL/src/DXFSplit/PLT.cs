/*
 * Parses an HPGL plot file into open polylines. Every two-letter command is matched with its
 * argument text. PU and PD set the pen state, and PU, PD and PA move through each coordinate pair
 * given. The points visited while the pen is down form one figure. Coordinates are divided by
 * UnitsPerMM to give millimetres. The figures then go to CalculationAreas.PlaceDrawing, as in the
 * DXF import.
 */
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;

namespace DXFSplit
{
    /// <summary>
    /// Reads HPGL PU, PD and PA with their coordinate lists, one path per pen-down run.
    /// </summary>
    public static class PLT
    {
        private const double UnitsPerMM = 40;
        /// <summary>
        /// Two letters and everything up to the next letter or semicolon. For example,
        /// "PD100,200,300,400;" gives PD and "100,200,300,400".
        /// </summary>
        private static readonly Regex Command = new Regex(@"([A-Za-z]{2})([^A-Za-z;]*)");
        private static readonly Regex Number = new Regex(@"[-+]?\d+\.?\d*");

        public static bool Import(CadFileType fileType, string filePath, double scanSize, double scale, ref int rowX, ref int columnY, ref double boundsX, ref double boundsY, ref StringBuilder[][] arrArea, ref List<string> allPathData)
        {
            List<string> figures = new List<string>();
            List<Point> run = new List<Point>();
            bool penDown = false;
            Point current = new Point(0, 0);
            foreach (Match command in Command.Matches(File.ReadAllText(filePath)))
            {
                string name = command.Groups[1].Value.ToUpper();
                if (name == "PU")
                    penDown = false;
                else if (name == "PD")
                    penDown = true;
                else if (name != "PA")
                    continue;
                // A pen-up command ends the current run before its coordinates are read, so a
                // pen-up move draws nothing.
                if (!penDown)
                    EndRun(run, figures);

                MatchCollection numbers = Number.Matches(command.Groups[2].Value);
                // A trailing number without a partner is ignored.
                for (int i = 0; i + 1 < numbers.Count; i += 2)
                {
                    Point next = new Point(double.Parse(numbers[i].Value, CultureInfo.InvariantCulture) / UnitsPerMM, double.Parse(numbers[i + 1].Value, CultureInfo.InvariantCulture) / UnitsPerMM);
                    if (penDown)
                    {
                        // A run starts at the current pen position. "PU0,0;PD40,0,40,40;" gives
                        // (0,0), (1,0) and (1,1) in millimetres.
                        if (run.Count == 0)
                            run.Add(current);
                        run.Add(next);
                    }
                    // The position is tracked with the pen up too, so the next PD starts from the
                    // right point.
                    current = next;
                }
            }
            // Flushes a run still open at the end of the file.
            EndRun(run, figures);
            return CalculationAreas.PlaceDrawing(figures, scanSize, scale, ref rowX, ref columnY, ref boundsX, ref boundsY, ref arrArea, ref allPathData);
        }

        private static void EndRun(List<Point> run, List<string> figures)
        {
            if (run.Count > 0)
                figures.Add(CalculationAreas.ToPath(run, false));
            run.Clear();
        }
    }
}
