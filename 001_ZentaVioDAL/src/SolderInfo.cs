/*
 * Holds settings in static fields: 32 Solder records each for a left and a right side, four lists
 * of SolderDot for sides A to D, two MotorR profiles, general options and project parameters.
 * InitSolderInfoDefault fills every field with fixed values. InitSolderInfo calls it first and
 * then overwrites the fields from a JSON file in the project folder, returning 0 when every
 * required key was read and 1 when any read failed. Because defaults come first, a value the file
 * lacks keeps its default. A failure partway leaves earlier sections loaded and later ones at
 * default. SolderJsonInfo mirrors the top-level keys the loader reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZentaVio.DAL
{
    public class SolderInfo
    {
        /// <summary>
        /// Slots stay null until one of the init methods runs. Both arrays have 32 entries, indexed
        /// 0 to 31, and the loader writes file entries into them by position.
        /// </summary>
        public static Solder[] m_leftSolder = new Solder[32];
        public static Solder[] m_rightSolder = new Solder[32];
        /// <summary>
        /// Four lists of four SolderDot each, one list per side. The file key solderDotList fills
        /// A, and solderDotListB, C and D fill the others.
        /// </summary>
        public static SolderDot[] m_DotListA = new SolderDot[4];
        public static SolderDot[] m_DotListB = new SolderDot[4];
        public static SolderDot[] m_DotListC = new SolderDot[4];
        public static SolderDot[] m_DotListD = new SolderDot[4];
        /// <summary>
        /// InitSolderInfoDefault sets values on these objects in place, but InitSolderInfo replaces
        /// them with new objects. A reference taken before loading therefore keeps the old values.
        /// </summary>
        public static MotorR m_leftMotorR = new MotorR();
        public static MotorR m_rightMotorR = new MotorR();
        /// <summary>
        /// InitSolderInfo swaps in a new GeneralParameter only after all its required keys are
        /// read.
        /// </summary>
        public static GeneralParameter m_generalParameters = new GeneralParameter();
        /// <summary>
        /// Unlike the general parameters, this one instance is edited in place, field by field, by
        /// both init methods.
        /// </summary>
        public static ProjectParameter m_ProjectParameter = new ProjectParameter();

        /// <summary>
        /// Resets every static field to fixed values without reading any file. It can be called
        /// alone, and InitSolderInfo calls it first so each field has a value even when the file is
        /// missing or incomplete. The four product OK/NG counts are not touched here.
        /// </summary>
        public static void InitSolderInfoDefault()
        {
            int i = 0;

            // The left and right slots at the same index get their own objects with the same
            // default values, so editing one side leaves the other as it was.
            for (i = 0; i < 32; i++)
            {
                Solder solder = new Solder();
                // Number starts equal to the slot index, so slot 5 on each side holds Number 5;
                // all laser and pressure values start at 1.
                solder.Number = i;
                solder.LaserEnergy = 1;
                solder.LaserEnergyMax = 1;
                solder.LaserEnergyMin = 1;
                solder.LaserPower = 1;
                solder.LaserPowerMax = 1;
                solder.LaserPowerMin = 1;
                solder.LaserTime = 1;
                solder.LaserTimeMax = 1;
                solder.LaserTimeMin = 1;
                solder.ShootingPressure = 1;
                solder.HaveBallPressure = 1;
                m_leftSolder[i] = solder;
                m_rightSolder[i] = JsonConvert.DeserializeObject<Solder>(JsonConvert.SerializeObject(solder));
            }

            // Each of the four side lists gets its own SolderDot, with its own list of 32 zero
            // channels, at the same index.
            for (i = 0; i < 4; i++)
            {
                SolderDot dot = new SolderDot();
                dot.Number = i;
                List<int> iChannnel = new List<int>();
                for (int j = 0; j < 32; j++)
                {
                    iChannnel.Add(0);
                }
                // All four default lists hold 32 zeros, indices 0 to 31.
                dot.ChannnelNumber = iChannnel;
                m_DotListA[i] = dot;
                m_DotListB[i] = JsonConvert.DeserializeObject<SolderDot>(JsonConvert.SerializeObject(dot));
                m_DotListC[i] = JsonConvert.DeserializeObject<SolderDot>(JsonConvert.SerializeObject(dot));
                m_DotListD[i] = JsonConvert.DeserializeObject<SolderDot>(JsonConvert.SerializeObject(dot));
            }

            // The motors are set field by field on the existing objects rather than replaced.
            m_leftMotorR.Speed = 1000;
            m_leftMotorR.Acc = 100;
            m_leftMotorR.Dec = 100;

            m_rightMotorR.Speed = 1000;
            m_rightMotorR.Acc = 100;
            m_rightMotorR.Dec = 100;

            m_generalParameters.NullTimesBall = 2;
            m_generalParameters.LXV = 50;
            m_generalParameters.LXA = 1000;
            m_generalParameters.WeldingNozzleLife = 100000;
            m_generalParameters.UseSafetyGrating = false;
            m_generalParameters.AutoClear = false;
            m_generalParameters.DoorWarning = false;
            m_generalParameters.UseFireBall = false;
            m_generalParameters.UseChannel1And2 = true;
            m_generalParameters.UseChannel3And4 = true;

            // Only side A is enabled by default, with 2 dots. B, C and D are disabled with 5 dots
            // each, and all four sides use a Y distance of 12.
            m_ProjectParameter.ADotNumber = 2;
            m_ProjectParameter.AYDistance = 12;
            m_ProjectParameter.ASideIsUse = true;
            m_ProjectParameter.BSideIsUse = false;
            m_ProjectParameter.BDotNumber = 5;
            m_ProjectParameter.BYDistance = 12;
            m_ProjectParameter.CSideIsUse = false;
            m_ProjectParameter.CDotNumber = 5;
            m_ProjectParameter.CYDistance = 12;
            m_ProjectParameter.DSideIsUse = false;
            m_ProjectParameter.DDotNumber = 5;
            m_ProjectParameter.DYDistance = 12;

            // Heights default to 0 and -10; both delays and both ball counts start at 0.
            m_ProjectParameter.WeldingSafeHight = 0;
            m_ProjectParameter.ProductSafeHight = -10;
            m_ProjectParameter.WeldingBeginDelay = 0;
            m_ProjectParameter.WeldingEndDelay = 0;
            m_ProjectParameter.SolderBallCountLeft = 0;
            m_ProjectParameter.SolderBallCountRight = 0;
        }

        /// <summary>
        /// Returns 1 when anything in the outer try throws: a missing file, a top level that isn't
        /// a JSON object, a missing required key, text that won't parse as a number or bool, or
        /// more entries than an array has slots. Fields assigned before the failure keep their
        /// loaded values, and the rest keep the defaults just set.
        /// </summary>
        public static int InitSolderInfo()
        {
            InitSolderInfoDefault();
            try
            {
                // The path is the project folder from ProjectInfo joined with a backslash. If the
                // file doesn't exist, OpenText throws and the method returns 1 with all defaults
                // in place.
                string filename = ProjectInfo.m_ProjectfilePath + "\\" + "SolderInfo.lvc";
                String jsonText = "";
                using (StreamReader file = File.OpenText(filename))
                {
                    // ReadToEnd consumes the whole stream, so the loop body runs at most once.
                    // Peek returns -1 at the end of an empty file, and then the body doesn't run.
                    while (file.Peek() > 0)
                    {
                        jsonText = file.ReadToEnd();
                    }
                    file.Close();
                }

                //创建JSON.NET的JObject示例  
                JObject obj = (JObject)JsonConvert.DeserializeObject(jsonText);
                // The top-level value must be a JSON object, or the cast above throws. Each list
                // is turned back into text and parsed again. A missing key gives a null token, and
                // calling ToString on it throws.
                JArray jarray = JArray.Parse(obj["leftSolderList"].ToString());
                // Entries are written by position. A file with 10 entries overwrites slots 0 to 9,
                // and slots 10 to 31 keep their defaults. A 33rd entry throws on index 32 and ends
                // the load with 1.
                for (int i = 0; i < jarray.Count; i++)
                {
                    JObject entry = JObject.Parse(jarray[i].ToString());
                    // A new Solder is created for each entry.
                    m_leftSolder[i] = new Solder();
                    // A missing field in any entry throws, leaving the entries before it loaded
                    // and the current slot holding a partly filled Solder.
                    m_leftSolder[i].Number = int.Parse(entry["Number"].ToString());
                    m_leftSolder[i].LaserEnergy = Double.Parse(entry["LaserEnergy"].ToString());
                    m_leftSolder[i].LaserEnergyMax = Double.Parse(entry["LaserEnergyMax"].ToString());
                    m_leftSolder[i].LaserEnergyMin = Double.Parse(entry["LaserEnergyMin"].ToString());
                    m_leftSolder[i].LaserPower = Double.Parse(entry["LaserPower"].ToString());
                    m_leftSolder[i].LaserPowerMax = Double.Parse(entry["LaserPowerMax"].ToString());
                    m_leftSolder[i].LaserPowerMin = Double.Parse(entry["LaserPowerMin"].ToString());
                    m_leftSolder[i].LaserTime = Double.Parse(entry["LaserTime"].ToString());
                    m_leftSolder[i].LaserTimeMax = Double.Parse(entry["LaserTimeMax"].ToString());
                    m_leftSolder[i].LaserTimeMin = Double.Parse(entry["LaserTimeMin"].ToString());
                    m_leftSolder[i].ShootingPressure = Double.Parse(entry["ShootingPressure"].ToString());
                    m_leftSolder[i].HaveBallPressure = Double.Parse(entry["HaveBallPressure"].ToString());
                }

                jarray = JArray.Parse(obj["rightSolderList"].ToString());
                for (int i = 0; i < jarray.Count; i++)
                {
                    JObject entry = JObject.Parse(jarray[i].ToString());
                    // Right-side entries follow the same rules as the left: the same 32-slot
                    // limit, and defaults for slots the file doesn't reach.
                    m_rightSolder[i] = new Solder();
                    m_rightSolder[i].Number = int.Parse(entry["Number"].ToString());
                    m_rightSolder[i].LaserEnergy = Double.Parse(entry["LaserEnergy"].ToString());
                    m_rightSolder[i].LaserEnergyMax = Double.Parse(entry["LaserEnergyMax"].ToString());
                    m_rightSolder[i].LaserEnergyMin = Double.Parse(entry["LaserEnergyMin"].ToString());
                    m_rightSolder[i].LaserPower = Double.Parse(entry["LaserPower"].ToString());
                    m_rightSolder[i].LaserPowerMax = Double.Parse(entry["LaserPowerMax"].ToString());
                    m_rightSolder[i].LaserPowerMin = Double.Parse(entry["LaserPowerMin"].ToString());
                    m_rightSolder[i].LaserTime = Double.Parse(entry["LaserTime"].ToString());
                    m_rightSolder[i].LaserTimeMax = Double.Parse(entry["LaserTimeMax"].ToString());
                    m_rightSolder[i].LaserTimeMin = Double.Parse(entry["LaserTimeMin"].ToString());
                    m_rightSolder[i].ShootingPressure = Double.Parse(entry["ShootingPressure"].ToString());
                    m_rightSolder[i].HaveBallPressure = Double.Parse(entry["HaveBallPressure"].ToString());
                }

                // The unsuffixed key fills side A and sits outside the inner try. If it is
                // missing, the load stops with 1, and the motors and the general and project
                // parameters keep their defaults.
                jarray = JArray.Parse(obj["solderDotList"].ToString());
                for (int i = 0; i < jarray.Count; i++)
                {
                    JObject entry = JObject.Parse(jarray[i].ToString());
                    m_DotListA[i] = new SolderDot();
                    m_DotListA[i].Number = int.Parse(entry["Number"].ToString());

                    string channnel = entry["ChannnelNumber"].ToString();
                    var number = JArray.Parse(channnel);
                    List<int> iList = new List<int>();
                    for (int j = 0; j < number.Count; j++)
                    {
                        iList.Add(int.Parse(number[j].ToString()));
                    }
                    // Pads side A's channel list up to 32 values. Example: 8 channels in the file
                    // give 8 read values plus 24 zeros. A list of 32 or more is kept exactly as
                    // read, since the padding loop stops at 32.
                    if (number.Count < 33)
                    {
                        for (int k = number.Count; k < 32; k++)
                        {
                            iList.Add(0);
                        }
                    }
                    m_DotListA[i].ChannnelNumber = iList;
                }

                // Sides B, C and D are optional. Any failure here is swallowed and loading
                // continues with the motors. Lists read before the failure keep their loaded
                // values, so a failure in B leaves C and D at their defaults.
                try
                {
                    jarray = JArray.Parse(obj["solderDotListB"].ToString());
                    for (int i = 0; i < jarray.Count; i++)
                    {
                        JObject entry = JObject.Parse(jarray[i].ToString());
                        m_DotListB[i] = new SolderDot();
                        m_DotListB[i].Number = int.Parse(entry["Number"].ToString());

                        string channnel = entry["ChannnelNumber"].ToString();
                        var number = JArray.Parse(channnel);
                        List<int> iList = new List<int>();
                        for (int j = 0; j < number.Count; j++)
                        {
                            iList.Add(int.Parse(number[j].ToString()));
                        }

                        // B, C and D pad to 30 values, not 32. Example: 8 channels in the file
                        // give 8 values plus 22 zeros, while a list of 30 or more is kept as read.
                        if (number.Count < 30)
                        {
                            for (int k = number.Count; k < 30; k++)
                            {
                                iList.Add(0);
                            }
                        }
                        m_DotListB[i].ChannnelNumber = iList;
                    }

                    jarray = JArray.Parse(obj["solderDotListC"].ToString());
                    for (int i = 0; i < jarray.Count; i++)
                    {
                        JObject entry = JObject.Parse(jarray[i].ToString());
                        m_DotListC[i] = new SolderDot();
                        m_DotListC[i].Number = int.Parse(entry["Number"].ToString());

                        string channnel = entry["ChannnelNumber"].ToString();
                        var number = JArray.Parse(channnel);
                        List<int> iList = new List<int>();
                        for (int j = 0; j < number.Count; j++)
                        {
                            iList.Add(int.Parse(number[j].ToString()));
                        }

                        if (number.Count < 30)
                        {
                            for (int k = number.Count; k < 30; k++)
                            {
                                iList.Add(0);
                            }
                        }
                        m_DotListC[i].ChannnelNumber = iList;
                    }

                    jarray = JArray.Parse(obj["solderDotListD"].ToString());
                    for (int i = 0; i < jarray.Count; i++)
                    {
                        JObject entry = JObject.Parse(jarray[i].ToString());
                        m_DotListD[i] = new SolderDot();
                        m_DotListD[i].Number = int.Parse(entry["Number"].ToString());

                        string channnel = entry["ChannnelNumber"].ToString();
                        var number = JArray.Parse(channnel);
                        List<int> iList = new List<int>();
                        for (int j = 0; j < number.Count; j++)
                        {
                            iList.Add(int.Parse(number[j].ToString()));
                        }

                        if (number.Count < 30)
                        {
                            for (int k = number.Count; k < 30; k++)
                            {
                                iList.Add(0);
                            }
                        }
                        m_DotListD[i].ChannnelNumber = iList;
                    }
                }
                catch (Exception)
                {

                }


                // Each motor is built as a new MotorR and swapped in only after all three values
                // parse. A bad Acc therefore leaves the previous object in place rather than half
                // updated.
                string str = obj["leftMotorR"].ToString();
                JObject jobject = JObject.Parse(str);
                //MotorR
                MotorR motor = new MotorR();
                motor.Speed = Double.Parse(jobject["Speed"].ToString());
                motor.Acc = Double.Parse(jobject["Acc"].ToString());
                motor.Dec = Double.Parse(jobject["Dec"].ToString());

                m_leftMotorR = motor;

                str = obj["rightMotorR"].ToString();
                jobject = JObject.Parse(str);
                //MotorR
                motor = new MotorR();
                motor.Speed = Double.Parse(jobject["Speed"].ToString());
                motor.Acc = Double.Parse(jobject["Acc"].ToString());
                motor.Dec = Double.Parse(jobject["Dec"].ToString());

                m_rightMotorR = motor;

                // LXV and LXA are read only inside the optional block below. Until then, this new
                // object holds their defaults, as do both channel flags.
                str = obj["generalParameters"].ToString();
                jobject = JObject.Parse(str);
                // The JSON round trip copies the current object, so a required key failing below
                // leaves m_generalParameters itself unchanged.
                GeneralParameter general = JsonConvert.DeserializeObject<GeneralParameter>(JsonConvert.SerializeObject(m_generalParameters));
                general.NullTimesBall = int.Parse(jobject["NullTimesBall"].ToString());
                general.WeldingNozzleLife = int.Parse(jobject["WeldingNozzleLife"].ToString());
                general.UseSafetyGrating = bool.Parse(jobject["UseSafetyGrating"].ToString());
                general.AutoClear = bool.Parse(jobject["AutoClear"].ToString());
                general.DoorWarning = bool.Parse(jobject["DoorWarning"].ToString());
                general.UseFireBall = bool.Parse(jobject["UseFireBall"].ToString());

                // These four keys are optional. If one fails, the keys after it keep the defaults
                // from InitSolderInfoDefault.
                try
                {
                    // Example: with UseChannel1And2 present but UseChannel3And4 missing, the first
                    // flag is read, the second stays true, and LXV and LXA stay 50 and 1000.
                    general.UseChannel1And2 = bool.Parse(jobject["UseChannel1And2"].ToString());
                    general.UseChannel3And4 = bool.Parse(jobject["UseChannel3And4"].ToString());
                    general.LXV = int.Parse(jobject["LXV"].ToString());
                    general.LXA = int.Parse(jobject["LXA"].ToString());
                }
                catch (Exception)
                {

                }

                m_generalParameters = general;

                str = obj["projectParameter"].ToString();
                jobject = JObject.Parse(str);
                // Project parameters are written straight into the shared object. A failure at any
                // key below leaves earlier keys loaded and later ones at their defaults.
                m_ProjectParameter.WeldingSafeHight = double.Parse(jobject["WeldingSafeHight"].ToString());
                m_ProjectParameter.ProductSafeHight = double.Parse(jobject["ProductSafeHight"].ToString());
                m_ProjectParameter.WeldingBeginDelay = int.Parse(jobject["WeldingBeginDelay"].ToString());
                m_ProjectParameter.WeldingEndDelay = int.Parse(jobject["WeldingEndDelay"].ToString());
                m_ProjectParameter.SolderBallCountLeft = int.Parse(jobject["SolderBallCountLeft"].ToString());
                m_ProjectParameter.SolderBallCountRight = int.Parse(jobject["SolderBallCountRight"].ToString());
                try
                {
                    // These counts are optional, and InitSolderInfoDefault never sets them. When
                    // the file lacks them, they keep whatever the object held before, which is 0
                    // on the first load.
                    m_ProjectParameter.ProductOKCountLeft = int.Parse(jobject["ProductOKCountLeft"].ToString());
                    m_ProjectParameter.ProductNGCountLeft = int.Parse(jobject["ProductNGCountLeft"].ToString());
                    m_ProjectParameter.ProductOKCountRight = int.Parse(jobject["ProductOKCountRight"].ToString());
                    m_ProjectParameter.ProductNGCountRight = int.Parse(jobject["ProductNGCountRight"].ToString());
                }
                catch (Exception)
                {

                }

                // Side A is forced on; the file's ASideIsUse key is never read.
                m_ProjectParameter.ASideIsUse = true;
                // These keys come after the optional count block, so they are required even when
                // the counts fail. A missing DDotNumber, for example, returns 1 after sides A to C
                // are already loaded.
                m_ProjectParameter.ADotNumber = int.Parse(jobject["ADotNumber"].ToString());
                m_ProjectParameter.AYDistance = double.Parse(jobject["AYDistance"].ToString());
                m_ProjectParameter.BSideIsUse = Boolean.Parse(jobject["BSideIsUse"].ToString());
                m_ProjectParameter.BDotNumber = int.Parse(jobject["BDotNumber"].ToString());
                m_ProjectParameter.BYDistance = double.Parse(jobject["BYDistance"].ToString());
                m_ProjectParameter.CSideIsUse = Boolean.Parse(jobject["CSideIsUse"].ToString());
                m_ProjectParameter.CDotNumber = int.Parse(jobject["CDotNumber"].ToString());
                m_ProjectParameter.CYDistance = double.Parse(jobject["CYDistance"].ToString());
                m_ProjectParameter.DSideIsUse = Boolean.Parse(jobject["DSideIsUse"].ToString());
                m_ProjectParameter.DDotNumber = int.Parse(jobject["DDotNumber"].ToString());
                m_ProjectParameter.DYDistance = double.Parse(jobject["DYDistance"].ToString());

            }
            catch (Exception)
            {
                return 1;
            }
            // Reached only when every required key was read. Failures swallowed by the three inner
            // catches don't change the result.
            return 0;
        }
    }

    /// <summary>
    /// The loader fills each property from the JSON key of the same name.
    /// </summary>
    public class Solder
    {
        /// <summary>
        /// The defaults set Number to the slot index; otherwise it comes from the file, so it need
        /// not match the slot.
        /// </summary>
        public int Number { get; set; }

        public double LaserEnergy { get; set; }//激光能量

        public double LaserEnergyMax { get; set; }//激光能量

        public double LaserEnergyMin { get; set; }//激光能量

        public double LaserPower { get; set; }//激光功率

        public double LaserPowerMax { get; set; }//激光功率

        public double LaserPowerMin { get; set; }//激光功率

        public double LaserTime { get; set; }//激光时间

        public double LaserTimeMax { get; set; }//激光时间

        public double LaserTimeMin { get; set; }//激光时间

        public double ShootingPressure { get; set; }//射球压力

        public double HaveBallPressure { get; set; }//有球压力
    }

    /// <summary>
    /// Defaults are 1000, 100 and 100, and the loader requires all three keys.
    /// </summary>
    public class MotorR
    {
        public double Speed { get; set; }

        public double Acc { get; set; }

        public double Dec { get; set; }
    }

    /// <summary>
    /// The channel list's length depends on its source: 32 from the defaults, at least 32 for side
    /// A and at least 30 for sides B to D after loading, or as many as the file gives when longer.
    /// </summary>
    public class SolderDot
    {
        public int Number { get; set; }

        public List<int> ChannnelNumber { get; set; }//通道值，不一定为8个数据
    }

    /// <summary>
    /// Per-side settings for A to D, plus heights, delays and counters. The loader edits one shared
    /// instance in place.
    /// </summary>
    public class ProjectParameter
    {
        public int ADotNumber { get; set; }

        public double AYDistance { get; set; }

        public bool ASideIsUse { get; set; }

        public int BDotNumber { get; set; }

        public double BYDistance { get; set; }

        public bool BSideIsUse { get; set; }

        public int CDotNumber { get; set; }

        public double CYDistance { get; set; }

        public bool CSideIsUse { get; set; }

        public int DDotNumber { get; set; }

        public double DYDistance { get; set; }

        public bool DSideIsUse { get; set; }

        public double WeldingSafeHight { get; set; }

        public double ProductSafeHight { get; set; }

        public int WeldingBeginDelay { get; set; }

        public int WeldingEndDelay { get; set; }

        public int SolderBallCountLeft { get; set; }

        public int SolderBallCountRight { get; set; }

        public int ProductOKCountLeft { get; set; }

        public int ProductNGCountLeft { get; set; }

        public int ProductOKCountRight { get; set; }

        public int ProductNGCountRight { get; set; }
    }

    /// <summary>
    /// The loader reads NullTimesBall and WeldingNozzleLife as required ints and the next four
    /// flags as required bools. The channel flags, LXV and LXA are optional.
    /// </summary>
    public class GeneralParameter
    {
        public int NullTimesBall { get; set; }

        public int WeldingNozzleLife { get; set; }

        public int LXV { get; set; }

        public int LXA { get; set; }

        public bool UseSafetyGrating { get; set; }
        public bool AutoClear { get; set; }
        public bool DoorWarning { get; set; }
        public bool UseFireBall { get; set; }

        public bool UseChannel1And2 { get; set; }
        public bool UseChannel3And4 { get; set; }
    }

    /// <summary>
    /// Property names match the top-level keys InitSolderInfo reads, so serializing an instance
    /// with Json.NET's default settings gives a document of the shape the loader expects. The
    /// loader itself reads keys by hand rather than deserializing into this type.
    /// </summary>
    public class SolderJsonInfo
    {
        public List<Solder> leftSolderList { get; set; }
        public List<Solder> rightSolderList { get; set; }
        public List<SolderDot> solderDotList { get; set; }

        public List<SolderDot> solderDotListB { get; set; }
        public List<SolderDot> solderDotListC { get; set; }
        public List<SolderDot> solderDotListD { get; set; }
        public MotorR leftMotorR { get; set; }

        public MotorR rightMotorR { get; set; }

        public GeneralParameter generalParameters { get; set; }

        public ProjectParameter projectParameter { get; set; }
    }
}
