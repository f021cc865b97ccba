/*
 * Talks to one vision camera over TCP and turns its replies into offsets. Connect opens the socket
 * and starts a thread running DataReceive, which polls the socket, finds replies tagged C12, C22,
 * C11 or C21, parses the comma-separated pixel coordinates, converts them with PixelToMM and
 * stores the points and a status code in public fields. SendCmd waits a configured delay and then
 * sends a command; callers read the results from those fields, which the receive thread writes
 * while other threads may read them. Close shuts the socket and aborts the thread, and Connect
 * calls it first so a reconnect replaces both.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace ZentaVio.DAL
{
    public class VisionClientSunny
    {
        /// <summary>
        /// Socket used by SendCmd on the caller's thread and by DataReceive on the receive thread;
        /// Connect replaces it.
        /// </summary>
        private Socket client;
        private Thread m_SunnyDataThread;
        private string ip;
        private int port;
        /// <summary>
        /// Divisor for PixelToMM; each PixelToMM call reloads it from camera parameter 4 before
        /// use.
        /// </summary>
        private double k = 144.3; //0.1mm 对应像素
        public ImagePosInfo m_ImagePosInfo = new ImagePosInfo();
        public ImagePosInfo m_ImagePosInfoWelding2 = new ImagePosInfo();
        /// <summary>
        /// Converted points of the last C12 or C11 reply: C12 fills indices 0 to m_DotNumber1Or2-1,
        /// C11 only index 0.
        /// </summary>
        public ImagePosInfo[] m_ImagePosWelding1Or2Point = new ImagePosInfo[20];
        /// <summary>
        /// Points read from C12 (m_DotNumber1Or2) and C22 (m_DotNumber3Or4) replies; each point
        /// takes two fields from index 3, so n points read up to index 2n+2.
        /// </summary>
        public int m_DotNumber1Or2 = 2;
        public int m_DotNumber3Or4 = 2;
        /// <summary>
        /// Parse status per channel pair: 1 at construction, 0 after a good reply, 2 for too few
        /// fields, 3 for a wrong tag or a parse exception, 4 when the count or result field is not
        /// as required.
        /// </summary>
        public int m_ImagePosWelding1Or2Ok = 1;
        public int m_ImagePosWelding3Or4Ok = 1;
        /// <summary>
        /// Set true when a C12 or C22 reply arrives, before it is validated, so they are true even
        /// if parsing then fails; C11 and C21 leave them unchanged, and this class never sets them
        /// back to false.
        /// </summary>
        public bool m_GetImagePos1Or2Ok = false;
        public bool m_GetImagePos3Or4Ok = false;
        public ImagePosInfo[] m_ImagePosWelding3Or4Point = new ImagePosInfo[20];
        /// <summary>
        /// Cleared by Connect and by a zero-byte receive; the receive thread exits once it is
        /// false.
        /// </summary>
        public bool m_Connected = false;

        /// <summary>
        /// Returns true once connected and the receive thread is running. Only SocketException is
        /// caught, so an unparsable address from IPAddress.Parse reaches the caller.
        /// </summary>
        public bool Connect(string ipadd = "127.0.0.1", int portNumber = 888)
        {
            // Closing first stops any previous socket and receive thread before the fields are
            // overwritten.
            Close();
            m_Connected = false;
            ip = ipadd;
            port = portNumber;
            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint endpoint = new IPEndPoint(System.Net.IPAddress.Parse(ipadd), portNumber);

            try
            {
                client.Connect(endpoint);
                // The 1000 ms timeouts are set after connecting, so the connect itself uses the
                // default timeout; a receive timeout throws SocketException, which DataReceive
                // swallows before polling again.
                client.SendTimeout = 1000;
                client.ReceiveTimeout = 1000;
                m_Connected = true;
                // The thread keeps default settings, so it is a foreground thread that runs until
                // Close aborts it or it returns.
                m_SunnyDataThread = new Thread(new ThreadStart(DataReceive));
                m_SunnyDataThread.Start();
            }
            catch (SocketException)
            {
                client.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// x comes from the y pixel and y from the x pixel, each shifted by a fixed pixel value and
        /// divided by k. Example with k = 100 and type 0: pixel (1324, 924) gives x =
        /// -(924-1024)/100 = 1 and y = (1324-1224)/100 = 1; type 1 gives y = -1. NG is copied
        /// unchanged.
        /// </summary>
        public ImagePosInfo PixelToMM(ImagePosInfo img, int type = 0)
        {
            // Reloading on every call makes parameter edits apply to the next conversion; a zero
            // scale gives infinite or NaN offsets.
            k = ParameterData.m_ParameterCamera[4].scale;
            ImagePosInfo imageInfo = new ImagePosInfo();
            if (type == 0)
            {
                imageInfo.xOffset = -(img.yOffset - 1024) / k;
                imageInfo.yOffset = (img.xOffset - 1224) / k;
                imageInfo.NG = img.NG;
            }
            else
            {
                // Type 1, used for C22 and C21 replies, negates y relative to type 0.
                imageInfo.xOffset = -(img.yOffset - 1024) / k;
                imageInfo.yOffset = -(img.xOffset - 1224) / k;
                imageInfo.NG = img.NG;
            }
            return imageInfo;
        }

        /// <summary>
        /// Loops on the thread Connect started, receiving up to 1024 bytes per pass and parsing any
        /// tagged reply found in them. Any exception, receive timeouts and parse errors included,
        /// is caught and the loop continues; it ends only when the flag or the socket reports
        /// disconnected.
        /// </summary>
        private void DataReceive()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(2);
                    if (m_Connected && client.Connected)
                    {
                        byte[] data = new byte[1024];
                        int idataSize = client.Receive(data);
                        // A zero-byte read means the peer closed; clearing the flag makes the next
                        // pass show the failure box and return.
                        if (idataSize == 0)
                            m_Connected = false;
                        string res = Encoding.UTF8.GetString(data, 0, idataSize);
                        // Buffers of 2 characters or fewer, such as a bare \r\n, are ignored.
                        if (res.Length > 2)
                        {
                            Log.logOut("ImageSunny DataReceive:" + res);
                            // The four tags are tested in turn on the same buffer, so one buffer
                            // can update both channel pairs; a continue from a failed check skips
                            // the tags tested after it.
                            if (res.Contains("C12"))
                            {
                                // Status 3 is set first so that a parse exception, swallowed by
                                // the outer catch, leaves 3 behind.
                                m_ImagePosWelding1Or2Ok = 3;//解析失败时为数据返回异常
                                m_GetImagePos1Or2Ok = true;
                                // The reply runs from the tag to the first \r\n after it; with no
                                // \r\n, Substring gets a length of -1 and throws, leaving status
                                // 3.
                                string reply = res.Substring(res.IndexOf("C12", 0), res.Length - res.IndexOf("C12", 0));
                                reply = reply.Substring(0, reply.IndexOf("\r\n", 0));
                                string[] fields = reply.Split(',');
                                if (fields.Length < 7)
                                {
                                    m_ImagePosWelding1Or2Ok = 2;
                                    continue;//数据无返回
                                }
                                if (fields[0] != "C12")
                                {
                                    m_ImagePosWelding1Or2Ok = 3;
                                    continue;//数据返回异常
                                }
                                // Field 2 must be 2 and field 1 must be 1, else status 4. Example:
                                // "C12,1,2,100,200,300,400" passes and gives pixel points
                                // (100,200) and (300,400) before conversion.
                                if (int.Parse(fields[2]) != 2)//视觉程序的样本个数
                                {
                                    m_ImagePosWelding1Or2Ok = 4;
                                    continue;
                                }
                                if (int.Parse(fields[1]) != 1)//NG
                                {
                                    m_ImagePosWelding1Or2Ok = 4;
                                    continue;
                                }
                                // Point i reads fields 3+2i and 4+2i; with the default two points
                                // that is indices 3 to 6, which the 7-field check covers.
                                for (int i = 0; i < m_DotNumber1Or2; i++)
                                {
                                    m_ImagePosWelding1Or2Point[i] = new ImagePosInfo();
                                    m_ImagePosWelding1Or2Point[i].xOffset = double.Parse(fields[3 + i * 2]);
                                    m_ImagePosWelding1Or2Point[i].yOffset = double.Parse(fields[4 + i * 2]);
                                    m_ImagePosWelding1Or2Point[i] = PixelToMM(m_ImagePosWelding1Or2Point[i]);
                                }

                                // 0 is set only after every point has been parsed and converted.
                                m_ImagePosWelding1Or2Ok = 0;
                            }
                            // C22 follows the same steps as C12 but fills
                            // m_ImagePosWelding3Or4Point, uses m_DotNumber3Or4 and converts with
                            // type 1.
                            if (res.Contains("C22"))
                            {
                                m_ImagePosWelding3Or4Ok = 3;//解析失败时为数据返回异常
                                m_GetImagePos3Or4Ok = true;
                                string reply = res.Substring(res.IndexOf("C22", 0), res.Length - res.IndexOf("C22", 0));
                                reply = reply.Substring(0, reply.IndexOf("\r\n", 0));
                                string[] fields = reply.Split(',');
                                if (fields.Length < 7)
                                {
                                    m_ImagePosWelding3Or4Ok = 2;
                                    continue;
                                }
                                if (fields[0] != "C22")
                                {
                                    m_ImagePosWelding3Or4Ok = 3;
                                    continue;
                                }
                                if (int.Parse(fields[2]) != 2)//视觉程序的样本个数
                                {
                                    m_ImagePosWelding3Or4Ok = 4;
                                    continue;
                                }
                                if (int.Parse(fields[1]) != 1)//NG
                                {
                                    m_ImagePosWelding3Or4Ok = 4;
                                    continue;
                                }

                                for (int i = 0; i < m_DotNumber3Or4; i++)
                                {
                                    m_ImagePosWelding3Or4Point[i] = new ImagePosInfo();
                                    m_ImagePosWelding3Or4Point[i].xOffset = double.Parse(fields[3 + i * 2]);
                                    m_ImagePosWelding3Or4Point[i].yOffset = double.Parse(fields[4 + i * 2]);
                                    m_ImagePosWelding3Or4Point[i] = PixelToMM(m_ImagePosWelding3Or4Point[i], 1);
                                }
                                m_ImagePosWelding3Or4Ok = 0;
                            }

                            // C11 carries one point in fields 3 and 4 and needs at least 5 fields;
                            // field 2 is not checked and m_GetImagePos1Or2Ok is not set.
                            if (res.Contains("C11"))
                            {
                                m_ImagePosWelding1Or2Ok = 3;//解析失败时为数据返回异常
                                string reply = res.Substring(res.IndexOf("C11", 0), res.Length - res.IndexOf("C11", 0));
                                reply = reply.Substring(0, reply.IndexOf("\r\n", 0));
                                string[] fields = reply.Split(',');
                                if (fields.Length < 5)
                                {
                                    m_ImagePosWelding1Or2Ok = 2;
                                    continue;//数据无返回
                                }
                                if (fields[0] != "C11")
                                {
                                    m_ImagePosWelding1Or2Ok = 3;
                                    continue;//数据返回异常
                                }
                                if (int.Parse(fields[1]) != 1)//NG
                                {
                                    m_ImagePosWelding1Or2Ok = 4;
                                    continue;
                                }
                                m_ImagePosWelding1Or2Point[0] = new ImagePosInfo();
                                m_ImagePosWelding1Or2Point[0].xOffset = double.Parse(fields[3]);
                                m_ImagePosWelding1Or2Point[0].yOffset = double.Parse(fields[4]);
                                m_ImagePosWelding1Or2Point[0] = PixelToMM(m_ImagePosWelding1Or2Point[0]);
                                m_ImagePosWelding1Or2Ok = 0;
                            }
                            // C21 mirrors C11 for the 3Or4 fields and converts with type 1.
                            if (res.Contains("C21"))
                            {
                                m_ImagePosWelding3Or4Ok = 3;//解析失败时为数据返回异常
                                string reply = res.Substring(res.IndexOf("C21", 0), res.Length - res.IndexOf("C21", 0));
                                reply = reply.Substring(0, reply.IndexOf("\r\n", 0));
                                string[] fields = reply.Split(',');
                                if (fields.Length < 5)
                                {
                                    m_ImagePosWelding3Or4Ok = 2;
                                    continue;
                                }
                                if (fields[0] != "C21")
                                {
                                    m_ImagePosWelding3Or4Ok = 3;
                                    continue;
                                }
                                if (int.Parse(fields[1]) != 1)//NG
                                {
                                    m_ImagePosWelding3Or4Ok = 4;
                                    continue;
                                }
                                m_ImagePosWelding3Or4Point[0] = new ImagePosInfo();
                                m_ImagePosWelding3Or4Point[0].xOffset = double.Parse(fields[3]);
                                m_ImagePosWelding3Or4Point[0].yOffset = double.Parse(fields[4]);
                                m_ImagePosWelding3Or4Point[0] = PixelToMM(m_ImagePosWelding3Or4Point[0], 1);
                                m_ImagePosWelding3Or4Ok = 0;
                            }
                        }
                    }
                    else
                    {
                        // Once the flag is false or the socket reports not connected, a box is
                        // shown and the thread returns, so receiving resumes only after a new
                        // Connect.
                        System.Windows.MessageBox.Show("相机链接失败");
                        return;
                    }
                }
                catch (System.Exception)
                {
                }
            }
        }

        /// <summary>
        /// Waits camera parameter 3's scale in milliseconds, plus 500 ms when type is 0, then sends
        /// the UTF-8 bytes; scale 200 with type 0 waits 700 ms. Returns the byte count sent, -1 if
        /// the socket dropped between the two checks, and 0 when not connected or on any exception.
        /// </summary>
        public int SendCmd(string cmd, int type = 0)
        {
            try
            {
                Log.logOut("ImageSunny SendCmd:" + cmd);
                // The cast truncates the scale, so 200.9 waits 200 ms; a negative value other than
                // -1 makes Sleep throw, which returns 0.
                Thread.Sleep((int)ParameterData.m_ParameterCamera[3].scale);
                //等待Sunny相机处理图像
                if (type == 0)
                {
                    Thread.Sleep(500);
                }
                if (m_Connected && client.Connected)
                {
                    byte[] data = Encoding.UTF8.GetBytes(cmd);
                    if (!client.Connected)
                        return -1;
                    return client.Send(data);
                }
            }
            catch (System.Exception)
            {
            }
            return 0;
        }

        /// <summary>
        /// Shuts down and closes the socket, then aborts the receive thread. If shutdown or abort
        /// throws, for example on a socket Connect already closed after a failure, the catch still
        /// closes the socket.
        /// </summary>
        public void Close()
        {
            if (client != null)
            {
                try
                {
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                    m_SunnyDataThread.Abort();
                }
                catch
                {
                    client.Close();
                }
            }
        }
    }
}
