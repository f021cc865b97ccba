/*
 * Loads the project list and the current project choice from a JSON file in the application's
 * ParameterData folder into static fields, then points the working path at that project's
 * subfolder. InitProjectInfoParam adds a "default" entry first, reads the file, and on success
 * replaces the list, serial, name and path. On any failure it falls back to SetFilePath with the
 * current name, which also creates that folder. These static fields are process-wide state that
 * both methods overwrite.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections.Generic;
using System.IO;

namespace ZentaVio.DAL
{
    /// <summary>
    /// Description: 项目参数数据类
    /// </summary>
    public class ProjectInfo
    {
        /// <summary>
        /// 项目配置流水
        /// </summary>
        public static int m_CurrentSerial = 0;
        /// <summary>
        /// 当前工程名称
        /// </summary>
        public static string m_CurrentName = "default";
        /// <summary>
        /// 项目配置列表
        /// </summary>
        public static List<ProjectStructure> m_ProjectStructure = new List<ProjectStructure>();
        /// <summary>
        /// 项目文件路径
        /// </summary>
        public static string m_ProjectfilePath = AppDomain.CurrentDomain.BaseDirectory + "ParameterData";

        /// <summary>
        /// 初始化本地ProjectInfo数据,从json中读取项目信息
        /// </summary>
        public static int InitProjectInfoParam()
        {
            // Clearing first makes a repeated call rebuild the list instead of appending to it.
            // The seeded default entry (serial 0) is all that remains if the file is missing or
            // cannot be parsed.
            m_ProjectStructure.Clear();

            ProjectStructure project_default = new ProjectStructure();
            project_default.Name = "default";
            project_default.SerialNumber = 0;
            m_ProjectStructure.Add(project_default);

            // 打开文件
            try
            {
                string reagentPath = AppDomain.CurrentDomain.BaseDirectory + "ParameterData\\ProjectInfo.lvc";
                string JsonString = "";
                // 使用StreamReader类来读取文件
                using (StreamReader sr = File.OpenText(reagentPath))
                {
                    // 从文件读取信息
                    while (sr.Peek() > 0)
                    {
                        // ReadToEnd consumes the whole stream, so this body runs at most once. An
                        // empty file leaves JsonString as an empty string.
                        JsonString = sr.ReadToEnd();
                    }
                    sr.Close();
                }

                // 生成对象list
                JObject jsonObj = (JObject)JsonConvert.DeserializeObject(JsonString);

                // A missing "projectStructure" key throws here, and control goes to the catch, so
                // the list keeps only the default entry.
                JArray jsonty_arry = JArray.Parse(jsonObj["projectStructure"].ToString());

                List<ProjectStructure> projects = new List<ProjectStructure>();
                for (int i = 0; i < jsonty_arry.Count; i++)
                {
                    ProjectStructure temp = new ProjectStructure();
                    JObject jsonInfo = JObject.Parse(jsonty_arry[i].ToString());
                    temp.Name = jsonInfo["Name"].ToString();
                    // SerialNumber must be integer text. For example, "3" parses to 3, while "x"
                    // throws and abandons the whole load.
                    temp.SerialNumber = Int32.Parse(jsonInfo["SerialNumber"].ToString());
                    projects.Add(temp);
                }
                // An empty array keeps the default entry; any non-empty array replaces it once
                // every entry has been read.
                if (jsonty_arry.Count > 0)
                {
                    m_ProjectStructure.Clear();
                }
                m_ProjectStructure.AddRange(projects);

                // If this line or the next throws, the list read from the file has already
                // replaced the default. Only the serial, name and path keep their earlier values.
                m_CurrentSerial = Int32.Parse(jsonObj["currentSerial"].ToString());
                m_CurrentName = jsonObj["currentName"].ToString();
                // For example, currentName "lineA" gives BaseDirectory + "ParameterData\lineA".
                // Unlike SetFilePath, this branch does not create the folder.
                m_ProjectfilePath = AppDomain.CurrentDomain.BaseDirectory + @"ParameterData\" + m_CurrentName;
                return 0;
            }
            catch (Exception)
            {

            }

            // This is reached only after a failure. m_CurrentName still holds its value from
            // before the call, which is "default" on a first run.
            SetFilePath(m_CurrentName);
            // Returns 1 to report the fallback, whatever SetFilePath returned.
            return 1;
        }

        /// <summary>
        /// 设置工程存储路径
        /// </summary>
        public static int SetFilePath(string pathName = "")
        {
            try
            {
                // An empty name targets the ParameterData folder itself rather than a project
                // subfolder.
                if (pathName == "")
                {
                    m_ProjectfilePath = AppDomain.CurrentDomain.BaseDirectory + @"ParameterData";
                }
                else
                    m_ProjectfilePath = AppDomain.CurrentDomain.BaseDirectory + @"ParameterData\" + pathName;

                // Return codes are 0 when the folder was just created, 1 when it already existed,
                // and 2 when an exception occurred.
                if (!Directory.Exists(m_ProjectfilePath))
                {
                    Directory.CreateDirectory(m_ProjectfilePath);
                    return 0;
                }
                else
                {
                    return 1;
                }
            }
            catch (Exception)
            {
                return 2;
            }
        }
    }


    /// <summary>
    /// 工程结构体
    /// </summary>
    public class ProjectStructure
    {
        /// <summary>
        /// 流水号
        /// </summary>
        int serialNumber;
        public int SerialNumber
        {
            get
            {
                return serialNumber;
            }
            set { serialNumber = value; }
        }
        /// <summary>
        /// 项目名称
        /// </summary>
        string strName;
        public string Name
        {
            get
            {
                return strName;
            }
            set { strName = value; }
        }
    }
    /// <summary>
    /// Json序列化 项目对象
    /// </summary>
    public class ProcessInfoJsonInfo
    {
        /// <summary>
        /// 工程结构体
        /// </summary>
        public List<ProjectStructure> projectStructure { get; set; }

        /// <summary>
        /// 当前项目配置流水号
        /// </summary>
        public int currentSerial { get; set; }

        /// <summary>
        /// 当前工程名称
        /// </summary>
        public string currentName { get; set; }


    }
}
