/*
 * Runs the two libraries once from a console. It loads the project, axis and welding settings and
 * prints a few of their values. It then opens the motion card, turns on axis 0's servo, asks
 * AdvantechController to move axis 0 with 25.5, prints the actual position read back and closes
 * the card. Finally it imports drawing.dxf from the application folder and prints the drawing's
 * size and scan grid.
 */
using System;
using DXFSplit;
using ZentaVio.BLL;
using ZentaVio.DAL;

namespace ZentaVio.Example
{
    /// <summary>
    /// Uses the two libraries as the machine program does: settings, motion card, drawing import.
    /// </summary>
    public class Program
    {
        public static void Main()
        {
            Console.WriteLine("Project settings: " + ProjectInfo.InitProjectInfoParam() + " (0 read, 1 defaults), project " + ProjectInfo.m_CurrentName);
            // Index 10 is read directly, so InitAxisLeftParam must leave at least 11 entries or
            // this line throws.
            Console.WriteLine("Axis settings: " + AxisInfo.InitAxisLeftParam() + ", " + AxisInfo.m_loadPositonInfoList[10].PositonShowName + " = " + AxisInfo.m_loadPositonInfoList[10].PositonValueString);
            Console.WriteLine("Welding settings: " + SolderInfo.InitSolderInfo() + ", left laser power " + SolderInfo.m_leftSolder[0].LaserPower + ", side A dots " + SolderInfo.m_ProjectParameter.ADotNumber);

            Console.WriteLine("Motion card: " + AdvantechController.InitMotionController() + ", " + AdvantechController.m_ulAxisCount + " axes");
            AdvantechController.AxSetSvOn(0, true);
            AdvantechController.AxisMove(0, 25.5);
            double position;
            AdvantechController.GetActualPosition(0, out position);
            Console.WriteLine("Axis 0 moved to " + position);
            // The card is closed before the import, which does not use it.
            AdvantechController.CloseBoard();

            // Needs drawing.dxf next to the program.
            bool imported = FileOperation.Import(AppDomain.CurrentDomain.BaseDirectory + "drawing.dxf", CadFileType.AutoCAD);
            Console.WriteLine("Drawing imported: " + imported + ", bounds " + FileOperation.boundsX + " x " + FileOperation.boundsY + ", grid " + FileOperation.rowX + " x " + FileOperation.columnY + " cells of " + FileOperation.m_ScanSize);
        }
    }
}
