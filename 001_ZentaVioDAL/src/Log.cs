using System;
using System.IO;

namespace ZentaVio.DAL
{
    /// <summary>
    /// 运行日志: one time-stamped line a call, appended to Log.txt in the application folder.
    /// The camera readers call it from their own threads.
    /// </summary>
    public class Log
    {
        private static Object lockLogOut = new Object();

        public static void logOut(string info)
        {
            lock (lockLogOut)
            {
                try
                {
                    File.AppendAllText(AppDomain.CurrentDomain.BaseDirectory + "Log.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss fff") + "  " + info + "\r\n");
                }
                catch (Exception)
                {
                    // A log that cannot be written must not stop the camera reply being parsed.
                }
            }
        }
    }
}
