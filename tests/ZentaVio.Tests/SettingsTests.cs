/*
 * Checks the static settings stores: ProjectInfo, UiInfo's message log, AxisInfo and SolderInfo.
 * They are loaded from JSON .lvc files in a ParameterData folder beside the test binaries. Each
 * loader test first points ProjectInfo at its own project folder and deletes the file there. It
 * then writes JSON built with Newtonsoft, or nothing, and checks which values come from the file
 * and which from the built-in defaults. The Init methods return 0 when the file was read and 1
 * when it was missing, and AxisInfo also returns 1 for an axis record it cannot read.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Xunit;
using ZentaVio.DAL;

// The settings, the cameras and the motion card are static stores: no two tests run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZentaVio.Tests
{
    public class SettingsTests
    {
        // Built as the code builds it: under Mono a test's BaseDirectory has no trailing separator.
        private static readonly string ParameterFolder = AppDomain.CurrentDomain.BaseDirectory + "ParameterData";

        /// <summary>
        /// Points the project folder at a new, empty folder and returns where a settings file
        /// named file is read from.
        /// </summary>
        private static string EmptyProject(string name, string file)
        {
            // The project path becomes BaseDirectory + "ParameterData\" + name, and the file name
            // is joined with a backslash in the same way.
            ProjectInfo.SetFilePath(name);
            string path = ProjectInfo.m_ProjectfilePath + "\\" + file;
            // File.Delete does nothing when the file is absent, so the first run and any rerun
            // start from the same state.
            File.Delete(path);
            return path;
        }

        [Fact]
        public void ProjectInfoLoadsTheCurrentProjectOrFallsBackToDefault()
        {
            Directory.CreateDirectory(ParameterFolder);
            string file = ParameterFolder + "\\ProjectInfo.lvc";
            // Lists two projects and names lineB, serial 3, as current; loading returns 0 and
            // points the project path at ParameterData\lineB.
            File.WriteAllText(file, "{\"projectStructure\":[{\"Name\":\"default\",\"SerialNumber\":0},{\"Name\":\"lineB\",\"SerialNumber\":3}],\"currentSerial\":3,\"currentName\":\"lineB\"}");

            Assert.Equal(0, ProjectInfo.InitProjectInfoParam());
            Assert.Equal("lineB", ProjectInfo.m_CurrentName);
            Assert.Equal(3, ProjectInfo.m_CurrentSerial);
            Assert.Equal(2, ProjectInfo.m_ProjectStructure.Count);
            Assert.Equal(AppDomain.CurrentDomain.BaseDirectory + @"ParameterData\lineB", ProjectInfo.m_ProjectfilePath);

            File.Delete(file);
            ProjectInfo.m_CurrentName = "default";
            string defaultFolder = ParameterFolder + "\\default";
            if (Directory.Exists(defaultFolder))
                Directory.Delete(defaultFolder, true);
            // With the file gone and the default folder removed, loading returns 1, keeps only the
            // "default" project and creates its folder again.
            Assert.Equal(1, ProjectInfo.InitProjectInfoParam());
            Assert.Equal("default", Assert.Single(ProjectInfo.m_ProjectStructure).Name);
            Assert.True(Directory.Exists(defaultFolder));
        }

        [Fact]
        public void UiInfoAccumulatesMessagesAndStartsOverPast10000Characters()
        {
            UiInfo.richTextBoxShowInfo = "";
            UiInfo.SetRichTextBoxShowInfo("first");
            UiInfo.SetRichTextBoxShowInfo("second");
            // Each message is added with two leading spaces and a "\r\n" ending.
            Assert.Contains("  first\r", UiInfo.richTextBoxShowInfo);
            Assert.EndsWith("  second\r\n", UiInfo.richTextBoxShowInfo);

            // 10001 characters are already stored, which is past the limit, so after the next
            // message none of the old text remains.
            UiInfo.richTextBoxShowInfo = new string('x', 10001);
            UiInfo.SetRichTextBoxShowInfo("third");
            Assert.DoesNotContain("x", UiInfo.richTextBoxShowInfo);
            Assert.EndsWith("  third\r\n", UiInfo.richTextBoxShowInfo);
        }

        private static LoadOnePositonInfo Position(int no, string name, string axes, string values)
        {
            return new LoadOnePositonInfo { PositonNo = no, PositonShowName = name, AxisStringName = axes, PositonValueString = values };
        }

        [Fact]
        public void AxisInfoLoadsTheFileOverTheDefaultsAndSkipsABadWeldingRecord()
        {
            string path = EmptyProject("axis-written", "AxisLeftInfo.lvc");
            // The file says IsHomeOK 0, yet the loaded axis is expected to report 1; the other
            // fields, such as HomeMode 119 and PulseTOMM 500, come from the file.
            var axis = new SingleAxisInfo { AxisNo = 0, IsHome = false, IsHomeOK = 0, HomeMode = 119, HomeVelLow = 1, HomeVelHigh = 2, HomeAcc = 3, HomeDec = 4, JogVelLow = 5, JogVelHigh = 6, JogAcc = 7, JogDec = 8, PTPVelLow = 9, PTPVelHigh = 10, PTPAcc = 11, PTPDec = 12, PulseTOMM = 500 };
            // Serialised with the key names the loader reads. The second welding record carries a
            // string PositonNo, so it cannot be read as a position.
            File.WriteAllText(path, JsonConvert.SerializeObject(new
            {
                singleAxisInfoList = new[] { axis },
                loadPositonInfoList = new[] { Position(0, "000取弹夹最低位(LZ3,LY)", "LZ3,LY", "12.5,-3") },
                weldingPositonInfoList = new object[] { Position(0, "000邦头1红光中心位(ALX,ALY,ALZ)", "ALX,ALY,ALZ", "1,2,3"), new { PositonNo = "bad" } },
                machinePositionDistance = new[] { new { No = 0, Distance1 = "1.5,2.5", Distance2 = "0,0", Distance3 = "0,0", Distance4 = "3,-4" } }
            }));

            // The unreadable welding record doesn't fail the load (result 0); welding entry 1
            // keeps its default name instead.
            Assert.Equal(0, AxisInfo.InitAxisLeftParam());

            SingleAxisInfo loaded = AxisInfo.m_SingleAxisInfo[0];
            Assert.False(loaded.IsHome);
            Assert.Equal(119u, loaded.HomeMode);
            Assert.Equal(12, loaded.PTPDec);
            Assert.Equal(500, loaded.PulseTOMM);
            Assert.Equal(1, loaded.IsHomeOK);
            // Axis 1 is not in the file and keeps its default PulseTOMM of 2000.
            Assert.Equal(2000, AxisInfo.m_SingleAxisInfo[1].PulseTOMM);
            Assert.Equal("12.5,-3", AxisInfo.m_loadPositonInfoList[0].PositonValueString);
            Assert.Equal("1,2,3", AxisInfo.m_weldingPositonInfoList[0].PositonValueString);
            Assert.Equal("001邦头2红光中心位(BLX,BLY,BLZ)", AxisInfo.m_weldingPositonInfoList[1].PositonShowName);
            // Distances stored as "x,y" strings are read into Points.
            Assert.Equal(new Point(1.5, 2.5), AxisInfo.m_machinePositionDistance[0].Distance1);
            Assert.Equal(new Point(3, -4), AxisInfo.m_machinePositionDistance[0].Distance4);
        }

        [Fact]
        public void AxisInfoWithoutAFileKeepsTheDefaults()
        {
            EmptyProject("axis-missing", "AxisLeftInfo.lvc");

            // Without a file the result is 1 and every list holds defaults; a position's value
            // string has one "0" per axis named in AxisStringName, so three axes give "0,0,0" and
            // one axis gives "0".
            Assert.Equal(1, AxisInfo.InitAxisLeftParam());

            LoadOnePositonInfo load = AxisInfo.m_loadPositonInfoList[10];
            Assert.Equal("010通道1装载位(AX1,AR1,AS1)", load.PositonShowName);
            Assert.Equal("AX1,AR1,AS1", load.AxisStringName);
            Assert.Equal("0,0,0", load.PositonValueString);
            Assert.Equal("AY1", AxisInfo.m_loadPositonInfoList[19].AxisStringName);
            Assert.Equal("0", AxisInfo.m_loadPositonInfoList[19].PositonValueString);
            // By default axis 12 has IsHome false and axis 71 true, so the axis list reaches at
            // least 72 entries.
            Assert.False(AxisInfo.m_SingleAxisInfo[12].IsHome);
            Assert.True(AxisInfo.m_SingleAxisInfo[71].IsHome);
            Assert.Equal(new Point(0.001, 0.001), AxisInfo.m_machinePositionDistance[15].Distance3);
        }

        [Fact]
        public void AxisInfoStopsAtABadAxisRecord()
        {
            string path = EmptyProject("axis-bad", "AxisLeftInfo.lvc");
            // An axis record holding only AxisNo cannot be read as a full axis.
            File.WriteAllText(path, JsonConvert.SerializeObject(new
            {
                singleAxisInfoList = new[] { new { AxisNo = 0 } },
                loadPositonInfoList = new[] { Position(0, "000取弹夹最低位(LZ3,LY)", "LZ3,LY", "12.5,-3") }
            }));

            // The result is 1, and the load positions keep their default "0,0" instead of the
            // file's "12.5,-3", so reading stops at the axis list before it reaches the later
            // lists.
            Assert.Equal(1, AxisInfo.InitAxisLeftParam());
            Assert.Equal("0,0", AxisInfo.m_loadPositonInfoList[0].PositonValueString);
        }

        private static SolderJsonInfo SolderFile()
        {
            Func<int, List<int>, SolderDot> dot = (number, channels) => new SolderDot { Number = number, ChannnelNumber = channels };
            // Each list gives only its first one or two entries, so the load must fill the rest.
            // The file sets ASideIsUse to false, yet the loaded value is expected to be true.
            return new SolderJsonInfo
            {
                leftSolderList = new List<Solder> { new Solder { Number = 0, LaserPower = 12, LaserTime = 30 } },
                rightSolderList = new List<Solder> { new Solder { Number = 0, LaserPower = 14 }, new Solder { Number = 1, ShootingPressure = 0.4 } },
                solderDotList = new List<SolderDot> { dot(0, new List<int> { 1, 2, 3 }) },
                solderDotListB = new List<SolderDot> { dot(0, new List<int> { 4 }) },
                solderDotListC = new List<SolderDot> { dot(0, new List<int> { 5 }) },
                solderDotListD = new List<SolderDot> { dot(0, new List<int> { 6 }) },
                leftMotorR = new MotorR { Speed = 10, Acc = 20, Dec = 30 },
                rightMotorR = new MotorR { Speed = 11, Acc = 21, Dec = 31 },
                generalParameters = new GeneralParameter { NullTimesBall = 3, WeldingNozzleLife = 500, LXV = 60, LXA = 900, UseChannel1And2 = true, UseChannel3And4 = false, AutoClear = true },
                projectParameter = new ProjectParameter { ASideIsUse = false, ADotNumber = 4, AYDistance = 1.5, BSideIsUse = true, BDotNumber = 6, DYDistance = 8, ProductSafeHight = -5, WeldingEndDelay = 40, ProductOKCountLeft = 7 }
            };
        }

        [Fact]
        public void SolderInfoLoadsEverySectionOfTheFile()
        {
            string path = EmptyProject("solder-written", "SolderInfo.lvc");
            File.WriteAllText(path, JsonConvert.SerializeObject(SolderFile()));

            Assert.Equal(0, SolderInfo.InitSolderInfo());

            Assert.Equal(12, SolderInfo.m_leftSolder[0].LaserPower);
            Assert.Equal(30, SolderInfo.m_leftSolder[0].LaserTime);
            // Entries the file doesn't give keep their defaults; for example, left solder 1 has
            // LaserPower 1.
            Assert.Equal(1, SolderInfo.m_leftSolder[1].LaserPower);
            Assert.Equal(14, SolderInfo.m_rightSolder[0].LaserPower);
            Assert.Equal(0.4, SolderInfo.m_rightSolder[1].ShootingPressure);
            // Channel lists are padded with zeros to a fixed length, 32 for list A and 30 for list
            // B here: A's given 1, 2, 3 are followed by 0.
            Assert.Equal(32, SolderInfo.m_DotListA[0].ChannnelNumber.Count);
            Assert.Equal(new[] { 1, 2, 3, 0 }, SolderInfo.m_DotListA[0].ChannnelNumber.GetRange(0, 4));
            Assert.Equal(30, SolderInfo.m_DotListB[0].ChannnelNumber.Count);
            Assert.Equal(4, SolderInfo.m_DotListB[0].ChannnelNumber[0]);
            Assert.Equal(5, SolderInfo.m_DotListC[0].ChannnelNumber[0]);
            Assert.Equal(6, SolderInfo.m_DotListD[0].ChannnelNumber[0]);
            Assert.Equal(30, SolderInfo.m_leftMotorR.Dec);
            Assert.Equal(11, SolderInfo.m_rightMotorR.Speed);
            Assert.Equal(500, SolderInfo.m_generalParameters.WeldingNozzleLife);
            Assert.Equal(900, SolderInfo.m_generalParameters.LXA);
            Assert.False(SolderInfo.m_generalParameters.UseChannel3And4);
            Assert.True(SolderInfo.m_ProjectParameter.ASideIsUse);
            Assert.Equal(4, SolderInfo.m_ProjectParameter.ADotNumber);
            Assert.True(SolderInfo.m_ProjectParameter.BSideIsUse);
            Assert.Equal(8, SolderInfo.m_ProjectParameter.DYDistance);
            Assert.Equal(-5, SolderInfo.m_ProjectParameter.ProductSafeHight);
            Assert.Equal(7, SolderInfo.m_ProjectParameter.ProductOKCountLeft);
        }

        [Fact]
        public void SolderInfoDefaultsGiveEverySideItsOwnSettings()
        {
            EmptyProject("solder-missing", "SolderInfo.lvc");

            // The default lists must not share objects, so changing the left solder or list A's
            // channels leaves the right side and lists B to D at their defaults.
            Assert.Equal(1, SolderInfo.InitSolderInfo());

            SolderInfo.m_leftSolder[0].LaserPower = 99;
            Assert.Equal(1, SolderInfo.m_rightSolder[0].LaserPower);
            SolderInfo.m_DotListA[0].ChannnelNumber[0] = 5;
            Assert.Equal(0, SolderInfo.m_DotListB[0].ChannnelNumber[0]);
            Assert.Equal(0, SolderInfo.m_DotListC[0].ChannnelNumber[0]);
            Assert.Equal(0, SolderInfo.m_DotListD[0].ChannnelNumber[0]);
            Assert.Equal(32, SolderInfo.m_DotListD[0].ChannnelNumber.Count);
        }

        [Fact]
        public void SolderInfoLoadsAFileWithoutTheOptionalKeys()
        {
            string path = EmptyProject("solder-optional", "SolderInfo.lvc");
            JObject file = JObject.FromObject(SolderFile());
            // The file drops list B, UseChannel1And2 and ProductOKCountLeft, and the load still
            // returns 0.
            file.Remove("solderDotListB");
            ((JObject)file["generalParameters"]).Remove("UseChannel1And2");
            ((JObject)file["projectParameter"]).Remove("ProductOKCountLeft");
            File.WriteAllText(path, file.ToString());

            Assert.Equal(0, SolderInfo.InitSolderInfo());
            // The missing list B falls back to zeros, UseChannel1And2 still reads true, and the
            // keys that remain, such as NullTimesBall 3 and WeldingEndDelay 40, come from the
            // file.
            Assert.Equal(0, SolderInfo.m_DotListB[0].ChannnelNumber[0]);
            Assert.Equal(3, SolderInfo.m_generalParameters.NullTimesBall);
            Assert.True(SolderInfo.m_generalParameters.UseChannel1And2);
            Assert.Equal(40, SolderInfo.m_ProjectParameter.WeldingEndDelay);
        }
    }
}
