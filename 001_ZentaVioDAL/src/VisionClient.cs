/*
 * Connects to vision cameras over TCP, sends them text commands and turns a reply of the form
 * name:x,y,angle,status into an ImagePosInfo. Each of the four client classes owns one socket, and
 * Connect must succeed before SendCmd or GetImagePos do anything. Both of those methods check
 * m_Connected together with the socket's own Connected flag, and return 0 or an empty string when
 * the link is down. GetImagePos("Trigger") waits briefly, reads one reply and parses it into a
 * fresh m_ImagePosInfo. m_ImagePosInfo is also the state shared with each class's private loops,
 * which read the same socket and either parse replies or zero the offsets, while HeartMsg sends a
 * keep-alive and reconnects.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.IO;
using System.Threading;

namespace ZentaVio.DAL
{
    /// <summary>
    /// Holds one camera link. Unlike the other three classes, its background loop is DataReceive,
    /// which parses each reply into the current result instead of zeroing it.
    /// </summary>
    public class VisionClientAY1UD
    {
        /// <summary>
        /// Latest result. GetImagePos replaces this object on each connected call, so a caller that
        /// kept the old reference never sees later results. DataReceive and SendCmd change the
        /// current object in place instead.
        /// </summary>
        public ImagePosInfo m_ImagePosInfo = new ImagePosInfo();

        /// <summary>
        /// True only after a successful Connect. It is cleared by Connect at its start and by a
        /// read that returns 0 bytes.
        /// </summary>
        public bool m_Connected = false;
        /// <summary>
        /// SendCmd clears it before each send.
        /// </summary>
        public bool m_IsUpdateData = false;

        Socket client;
        Thread m_AY1UDDataThread;
        Thread m_HeartThread;
        string ip;
        int port;

        //连接
        public bool Connect(string ipadd = "127.0.0.1", int portNumber = 888)
        {
            // An earlier socket is closed and the flag cleared first, so a failed attempt leaves
            // the client marked as disconnected even if it was connected before.
            Close();
            m_Connected = false;
            ip = ipadd;
            port = portNumber;

            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // IPAddress.Parse runs outside the try, so a malformed address throws FormatException
            // to the caller. Only a SocketException from the connect itself becomes false.
            IPEndPoint iep = new IPEndPoint(IPAddress.Parse(ipadd), portNumber);
            try
            {
                client.Connect(iep);
                // Both timeouts are 1000 ms. A Receive that gets no data for a second throws a
                // SocketException, which GetImagePos turns into "" and the loops skip.
                client.SendTimeout = 1000;
                client.ReceiveTimeout = 1000;
                m_Connected = true;
            }
            catch (SocketException ex)
            {
                // The closed socket stays in client, so later calls see client.Connected as false
                // and take their not-connected branches.
                client.Close();
                return false;
            }
            return true;
        }

        int m_ConnectTimes = 0;

        /// <summary>
        /// Background read loop. About every 2 ms it blocks on one Receive and parses the reply
        /// into the current m_ImagePosInfo by the same rules as GetImagePos, but it returns no
        /// status string.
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
                        byte[] databuffer = new byte[1024];
                        // A single Receive reads at most 1024 bytes. A reply split across TCP
                        // segments is parsed only in part, and two replies that arrive together
                        // are parsed as one. 0 bytes means the camera closed the link.
                        int receiveLength = client.Receive(databuffer);
                        if (receiveLength == 0)
                            m_Connected = false;

                        string receiveMessage = System.Text.Encoding.UTF8.GetString(databuffer, 0, receiveLength);

                        // Replies of at most two characters, including the empty text from a
                        // 0-byte read, are dropped without logging and leave the result unchanged.
                        if (receiveMessage.Length > 2)
                        {
                            Log.logOut("ClientAY1UD DataReceive:" + receiveMessage);
                            // Example: "P:1.5,-2,0.3,OK" splits into "P" and "1.5,-2,0.3,OK",
                            // which gives four fields with status OK. That yields xOffset 1.5,
                            // yOffset -2, angleOffset 0.3 and NG 0. Text with no colon, or with
                            // two, ends here with NG 2.
                            string[] info = receiveMessage.Split(':');
                            if (info.Length != 2)
                            {
                                m_ImagePosInfo.NG = 2;
                                continue;
                            }
                            string[] data = info[1].Split(',');
                            if (data.Length != 4)
                            {
                                m_ImagePosInfo.NG = 2;
                                continue;
                            }
                            // The status check ignores case, so "ok" passes. Any other word sets
                            // NG 1 and leaves the offsets as they were.
                            if (data[3].ToUpper() != "OK")
                            {
                                m_ImagePosInfo.NG = 1;
                                continue;
                            }
                            // double.Parse reads with the thread's current culture. A field that
                            // is not a number throws, and the catch skips the reply; offsets
                            // parsed before it stay set and NG keeps its earlier value.
                            m_ImagePosInfo.xOffset = double.Parse(data[0]);
                            m_ImagePosInfo.yOffset = double.Parse(data[1]);
                            m_ImagePosInfo.angleOffset = double.Parse(data[2]);
                            m_ImagePosInfo.NG = 0;
                        }
                    }
                    else
                    {
                        // Reached whenever the flag or the socket reports no link, including right
                        // after a 0-byte read. The message box blocks this thread until it is
                        // dismissed, and then the loop ends for good.
                        MessageBox.Show("相机链接失败");
                        break;
                    }
                }
                catch (Exception ex)
                {
                    // Timeouts, socket errors and parse errors all land here, and the loop tries
                    // again without logging.
                    continue;
                }
            }
        }

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="cmd">指令</param>
        /// <returns>发送的字节数</returns>
        public int SendCmd(string cmd, int type = 0)
        {
            try
            {
                // With the default type 0 the send waits 500 ms first; any other type sends at
                // once.
                if (type == 0)
                {
                    Thread.Sleep(500);
                }
                m_IsUpdateData = false;
                // The current result is marked not OK before the command goes out, so a reader
                // sees NG 1 until a reply is parsed.
                m_ImagePosInfo.NG = 1;
                if (m_Connected && client.Connected)
                {
                    byte[] dataSend = Encoding.UTF8.GetBytes(cmd);
                    // This repeats the check made just above. -1 comes back only if the socket
                    // drops between the two checks; with no link at all the method falls through
                    // to 0.
                    if (!client.Connected)
                    {
                        return -1;
                    }

                    return client.Send(dataSend);
                }
            }
            catch (Exception ex)
            {
            }
            // 0 covers both "not connected" and any exception from Send, including a send that
            // runs past the 1 s SendTimeout.
            return 0;

        }

        //返回NG1，表示NG处理
        public string GetImagePos(string cmd = "")
        {
            try
            {
                // NG 1 is set on the old object before it is replaced, so a caller still holding
                // that object sees it as not OK.
                m_ImagePosInfo.NG = 1;
                if (m_Connected && client.Connected)
                {
                    // Waits 150 ms before reading; the other three classes wait 100 ms.
                    Thread.Sleep(150);
                    m_ImagePosInfo = new ImagePosInfo();

                    byte[] databuffer = new byte[1024];
                    // One blocking read of up to 1024 bytes, bounded by the 1 s ReceiveTimeout. A
                    // timeout throws, and the method returns "" with the new result at NG 1.
                    int receiveLength = client.Receive(databuffer);

                    // The reply is parsed only when cmd is exactly "Trigger", compared
                    // case-sensitively. For any other cmd the raw text is returned, and
                    // m_ImagePosInfo stays a fresh object with NG 1 and zero offsets.
                    string receiveMessage = System.Text.Encoding.UTF8.GetString(databuffer, 0, receiveLength);
                    //收到的图片结果
                    if (cmd == "Trigger")
                    {
                        Log.logOut("Image:" + receiveMessage);


                        // Return codes: "NG1" when the text does not split into exactly two parts
                        // at ':'. "NG2" for a wrong field count (NG 2) or a status other than OK
                        // (NG 1). "OK" with NG 0 once all three numbers parse.
                        string[] info = receiveMessage.Split(':');
                        if (info.Length != 2)
                        {
                            m_ImagePosInfo.NG = 2;
                            return "NG1";
                        }
                        string[] data = info[1].Split(',');
                        if (data.Length != 4)
                        {
                            m_ImagePosInfo.NG = 2;
                            return "NG2";
                        }
                        if (data[3].ToUpper() != "OK")
                        {
                            m_ImagePosInfo.NG = 1;
                            return "NG2";
                        }

                        // A number that fails to parse throws, and the catch returns "". NG stays
                        // 1 from the new object, and any offsets parsed before the failure are
                        // kept.
                        m_ImagePosInfo.xOffset = double.Parse(data[0]);
                        m_ImagePosInfo.yOffset = double.Parse(data[1]);
                        m_ImagePosInfo.angleOffset = double.Parse(data[2]);
                        m_ImagePosInfo.NG = 0;
                        return "OK";
                    }
                    return receiveMessage;
                }
            }
            catch (Exception ex)
            {
            }
            // "" stands for no link, a receive timeout, a socket error or a parse failure; the
            // return value does not tell these apart.
            return "";
        }

        //关闭连接
        public void Close()
        {
            // The socket is shut down and closed; one that cannot be shut down, as after a failed
            // connect, is still closed. m_Connected itself is not changed here.
            if (client != null)
            {
                try
                {
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                }
                catch
                {
                    client.Close();
                }
            }
        }
    }

    /// <summary>
    /// Same Connect, GetImagePos and Close as VisionClientAY1UD, except that SendCmd leaves
    /// m_ImagePosInfo alone and GetImagePos waits 100 ms. Its loops are HeartMsg and ReceiveMsg.
    /// </summary>
    public class VisionClientBY1UD
    {
        public ImagePosInfo m_ImagePosInfo = new ImagePosInfo();

        public bool m_Connected = false;


        Socket client;
        Thread m_HeartThread;
        string ip;
        int port;

        //连接
        public bool Connect(string ipadd = "127.0.0.1", int portNumber = 888)
        {
            Close();
            m_Connected = false;
            ip = ipadd;
            port = portNumber;

            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            // As in the first class, a malformed address throws out of Connect. When HeartMsg
            // reconnects, its catch absorbs that exception.
            IPEndPoint iep = new IPEndPoint(IPAddress.Parse(ipadd), portNumber);
            try
            {
                client.Connect(iep);
                client.SendTimeout = 1000;
                client.ReceiveTimeout = 1000;
                m_Connected = true;
            }
            catch (SocketException ex)
            {
                client.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Counts failed reconnect attempts in HeartMsg. It resets to 0 only on a cycle that finds
        /// the link up, so a successful reconnect does not clear it until the next 10 s tick.
        /// </summary>
        int m_ConnectTimes = 0;
        //心跳包
        private void HeartMsg()
        {
            while (true)
            {
                try
                {
                    // Every cycle starts with a 10 s wait, so a lost link is noticed up to 10 s
                    // late.
                    Thread.Sleep(10000);
                    if (m_Connected && client.Connected)
                    {
                        m_ConnectTimes = 0;
                        // The keep-alive is the single byte "H". A send that fails or times out is
                        // swallowed by the catch, and the next cycle checks the link again.
                        string strSend = "H";
                        byte[] dataSend = Encoding.UTF8.GetBytes(strSend);
                        client.Send(dataSend);
                    }
                    else
                    {
                        // Reconnects to the address and port saved by the last Connect call.
                        if (!Connect(ip, port))
                        {
                            m_ConnectTimes++;
                        }
                        // Timing: a failing cycle takes at least 10 s plus 2 s plus the connect
                        // attempt. Eleven failures with no connected cycle between them therefore
                        // take roughly 132 s or more before the loop gives up.
                        Thread.Sleep(2000);
                        if (m_ConnectTimes > 10)
                        {
                            m_Connected = false;
                            // Once the loop ends here nothing reconnects automatically; only a new
                            // Connect call sets m_Connected again.
                            m_HeartThread.Abort();
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception, a malformed address included, simply starts the next 10 s
                    // cycle.
                    continue;
                }
            }


        }

        //接收数据

        private void ReceiveMsg()
        {
            while (true)
            {
                try
                {
                    // Polls every 2 ms. While the link is down it does nothing else, and it
                    // resumes by itself once Connect sets m_Connected again.
                    Thread.Sleep(2);
                    if (m_Connected && client.Connected)
                    {
                        byte[] databuffer = new byte[1024];
                        int receiveLength = client.Receive(databuffer);
                        // A 0-byte read means the peer closed the link. Clearing the flag lets
                        // HeartMsg see this on its next cycle and reconnect.
                        if (receiveLength == 0)
                            m_Connected = false;

                        string receiveMessage = System.Text.Encoding.UTF8.GetString(databuffer, 0, receiveLength);

                        // Every read, whatever its text, sets the three offsets of the current
                        // result to 0 and leaves NG as it was. A receive timeout throws before
                        // this point and changes nothing.
                        m_ImagePosInfo.xOffset = 0;
                        m_ImagePosInfo.yOffset = 0;
                        m_ImagePosInfo.angleOffset = 0;

                    }
                }
                catch (Exception ex)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="cmd">指令</param>
        /// <returns>发送的字节数</returns>
        public int SendCmd(string cmd, int type = 0)
        {
            try
            {
                // Same rules as in the first class: a 500 ms wait for type 0, and -1 only if the
                // socket drops between the checks, otherwise 0 on failure. The current result is
                // left unchanged.
                if (type == 0)
                {
                    Thread.Sleep(500);
                }
                if (m_Connected && client.Connected)
                {
                    byte[] dataSend = Encoding.UTF8.GetBytes(cmd);
                    if (!client.Connected)
                    {
                        return -1;
                    }

                    return client.Send(dataSend);
                }
            }
            catch (Exception ex)
            {
            }
            return 0;

        }

        //返回NG1，表示NG处理
        public string GetImagePos(string cmd = "")
        {
            try
            {
                m_ImagePosInfo.NG = 1;
                if (m_Connected && client.Connected)
                {
                    // Waits 100 ms, then reads and parses exactly as
                    // VisionClientAY1UD.GetImagePos, with the same return codes and NG values.
                    Thread.Sleep(100);
                    m_ImagePosInfo = new ImagePosInfo();

                    byte[] databuffer = new byte[1024];
                    int receiveLength = client.Receive(databuffer);

                    string receiveMessage = System.Text.Encoding.UTF8.GetString(databuffer, 0, receiveLength);
                    //收到的图片结果
                    if (cmd == "Trigger")
                    {
                        Log.logOut("Image:" + receiveMessage);


                        string[] info = receiveMessage.Split(':');
                        if (info.Length != 2)
                        {
                            m_ImagePosInfo.NG = 2;
                            return "NG1";
                        }
                        string[] data = info[1].Split(',');
                        if (data.Length != 4)
                        {
                            m_ImagePosInfo.NG = 2;
                            return "NG2";
                        }
                        if (data[3].ToUpper() != "OK")
                        {
                            m_ImagePosInfo.NG = 1;
                            return "NG2";
                        }

                        m_ImagePosInfo.xOffset = double.Parse(data[0]);
                        m_ImagePosInfo.yOffset = double.Parse(data[1]);
                        m_ImagePosInfo.angleOffset = double.Parse(data[2]);
                        m_ImagePosInfo.NG = 0;
                        return "OK";
                    }
                    // For non-Trigger commands the raw text can be "" when the peer has closed the
                    // link and 0 bytes arrive.
                    return receiveMessage;
                }
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        //关闭连接
        public void Close()
        {
            // Does not clear m_Connected; Connect clears it right after calling Close.
            if (client != null)
            {
                try
                {
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                }
                catch
                {
                    client.Close();
                }
            }
        }
    }

    /// <summary>
    /// Same members and behaviour as VisionClientBY1UD: a heartbeat that reconnects, a read loop
    /// that zeroes offsets, and a SendCmd that leaves the result alone.
    /// </summary>
    public class VisionClientAY4UD
    {
        /// <summary>
        /// GetImagePos replaces this object on every connected call, and ReceiveMsg zeroes the
        /// offsets of whichever object is current at the time.
        /// </summary>
        public ImagePosInfo m_ImagePosInfo = new ImagePosInfo();
        public bool m_Connected = false;

        Socket client;
        Thread m_HeartThread;
        string ip;
        int port;

        //连接
        public bool Connect(string ipadd = "127.0.0.1", int portNumber = 888)
        {
            Close();
            m_Connected = false;
            ip = ipadd;
            port = portNumber;

            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint iep = new IPEndPoint(IPAddress.Parse(ipadd), portNumber);
            try
            {
                client.Connect(iep);
                client.SendTimeout = 1000;
                client.ReceiveTimeout = 1000;
                m_Connected = true;
            }
            catch (SocketException ex)
            {
                client.Close();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Failed reconnects since the last cycle that found the link up; above 10, HeartMsg stops.
        /// </summary>
        int m_ConnectTimes = 0;
        //心跳包
        private void HeartMsg()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(10000);
                    // The link counts as up only when both the flag and the socket agree.
                    if (m_Connected && client.Connected)
                    {
                        m_ConnectTimes = 0;
                        string strSend = "H";
                        byte[] dataSend = Encoding.UTF8.GetBytes(strSend);
                        client.Send(dataSend);
                    }
                    else
                    {
                        if (!Connect(ip, port))
                        {
                            m_ConnectTimes++;
                        }
                        Thread.Sleep(2000);
                        // The limit is the same as in the other classes: the eleventh failed
                        // attempt ends the heartbeat.
                        if (m_ConnectTimes > 10)
                        {
                            m_Connected = false;
                            m_HeartThread.Abort();
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    continue;
                }
            }


        }

        //接收数据

        private void ReceiveMsg()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(2);
                    if (m_Connected && client.Connected)
                    {
                        byte[] databuffer = new byte[1024];
                        int receiveLength = client.Receive(databuffer);
                        // A closed peer clears the flag here, and HeartMsg then reconnects on its
                        // next cycle.
                        if (receiveLength == 0)
                            m_Connected = false;

                        string receiveMessage = System.Text.Encoding.UTF8.GetString(databuffer, 0, receiveLength);

                        // Only the offsets are reset; NG keeps whatever GetImagePos or the
                        // defaults set.
                        m_ImagePosInfo.xOffset = 0;
                        m_ImagePosInfo.yOffset = 0;
                        m_ImagePosInfo.angleOffset = 0;

                    }
                }
                catch (Exception ex)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="cmd">指令</param>
        /// <returns>发送的字节数</returns>
        public int SendCmd(string cmd, int type = 0)
        {
            try
            {
                if (type == 0)
                {
                    // A type 0 send waits half a second first, which adds to every caller's cycle
                    // time.
                    Thread.Sleep(500);
                }
                if (m_Connected && client.Connected)
                {
                    byte[] dataSend = Encoding.UTF8.GetBytes(cmd);
                    if (!client.Connected)
                    {
                        return -1;
                    }

                    return client.Send(dataSend);
                }
            }
            catch (Exception ex)
            {
            }
            return 0;

        }

        //返回NG1，表示NG处理
        public string GetImagePos(string cmd = "")
        {
            try
            {
                m_ImagePosInfo.NG = 1;
                if (m_Connected && client.Connected)
                {
                    Thread.Sleep(100);
                    // A new result with NG 1 is in place before the read, so a timeout or failed
                    // parse leaves NG 1 and no offsets from earlier replies.
                    m_ImagePosInfo = new ImagePosInfo();

                    byte[] databuffer = new byte[1024];
                    int receiveLength = client.Receive(databuffer);

                    string receiveMessage = System.Text.Encoding.UTF8.GetString(databuffer, 0, receiveLength);
                    //收到的图片结果
                    if (cmd == "Trigger")
                    {
                        Log.logOut("Image:" + receiveMessage);


                        // Examples: "P:1.5,-2,0.3" has three fields and gives NG 2 with "NG2".
                        // "P:1.5,-2,0.3,NG" gives NG 1 with "NG2". "1.5,-2,0.3,OK" has no colon
                        // and gives NG 2 with "NG1".
                        string[] info = receiveMessage.Split(':');
                        if (info.Length != 2)
                        {
                            m_ImagePosInfo.NG = 2;
                            return "NG1";
                        }
                        string[] data = info[1].Split(',');
                        if (data.Length != 4)
                        {
                            m_ImagePosInfo.NG = 2;
                            return "NG2";
                        }
                        if (data[3].ToUpper() != "OK")
                        {
                            m_ImagePosInfo.NG = 1;
                            return "NG2";
                        }

                        m_ImagePosInfo.xOffset = double.Parse(data[0]);
                        m_ImagePosInfo.yOffset = double.Parse(data[1]);
                        m_ImagePosInfo.angleOffset = double.Parse(data[2]);
                        m_ImagePosInfo.NG = 0;
                        return "OK";
                    }
                    return receiveMessage;
                }
            }
            catch (Exception ex)
            {
            }
            return "";
        }

        //关闭连接
        public void Close()
        {
            if (client != null)
            {
                try
                {
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                }
                catch
                {
                    client.Close();
                }
            }
        }
    }

    /// <summary>
    /// Behaves the same as VisionClientAY4UD, but keeps its own socket, counter and result, so each
    /// instance talks to one camera independently.
    /// </summary>
    public class VisionClientBY4UD
    {
        public ImagePosInfo m_ImagePosInfo = new ImagePosInfo();

        public bool m_Connected = false;


        Socket client;
        Thread m_HeartThread;
        string ip;
        int port;

        //连接
        public bool Connect(string ipadd = "127.0.0.1", int portNumber = 888)
        {
            Close();
            m_Connected = false;
            ip = ipadd;
            port = portNumber;

            client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            IPEndPoint iep = new IPEndPoint(IPAddress.Parse(ipadd), portNumber);
            try
            {
                client.Connect(iep);
                client.SendTimeout = 1000;
                client.ReceiveTimeout = 1000;
                m_Connected = true;
            }
            catch (SocketException ex)
            {
                client.Close();
                return false;
            }
            return true;
        }

        int m_ConnectTimes = 0;
        //心跳包
        private void HeartMsg()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(10000);
                    // A socket shut by Close reports Connected as false even while the flag is
                    // still true, so this branch then tries to reconnect.
                    if (m_Connected && client.Connected)
                    {
                        m_ConnectTimes = 0;
                        string strSend = "H";
                        byte[] dataSend = Encoding.UTF8.GetBytes(strSend);
                        client.Send(dataSend);
                    }
                    else
                    {
                        if (!Connect(ip, port))
                        {
                            m_ConnectTimes++;
                        }
                        Thread.Sleep(2000);
                        if (m_ConnectTimes > 10)
                        {
                            m_Connected = false;
                            m_HeartThread.Abort();
                            break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    continue;
                }
            }


        }

        //接收数据

        private void ReceiveMsg()
        {
            while (true)
            {
                try
                {
                    Thread.Sleep(2);
                    if (m_Connected && client.Connected)
                    {
                        byte[] databuffer = new byte[1024];
                        int receiveLength = client.Receive(databuffer);
                        if (receiveLength == 0)
                            m_Connected = false;

                        string receiveMessage = System.Text.Encoding.UTF8.GetString(databuffer, 0, receiveLength);

                        m_ImagePosInfo.xOffset = 0;
                        m_ImagePosInfo.yOffset = 0;
                        // After this the offsets read 0 even if GetImagePos had just parsed values
                        // into the same object.
                        m_ImagePosInfo.angleOffset = 0;

                    }
                }
                catch (Exception ex)
                {
                    continue;
                }
            }
        }

        /// <summary>
        /// 发送命令
        /// </summary>
        /// <param name="cmd">指令</param>
        /// <returns>发送的字节数</returns>
        public int SendCmd(string cmd, int type = 0)
        {
            try
            {
                if (type == 0)
                {
                    Thread.Sleep(500);
                }
                if (m_Connected && client.Connected)
                {
                    byte[] dataSend = Encoding.UTF8.GetBytes(cmd);
                    if (!client.Connected)
                    {
                        return -1;
                    }

                    // A send that runs past the 1 s SendTimeout throws, and the method returns 0.
                    return client.Send(dataSend);
                }
            }
            catch (Exception ex)
            {
            }
            return 0;

        }

        //返回NG1，表示NG处理
        public string GetImagePos(string cmd = "")
        {
            try
            {
                m_ImagePosInfo.NG = 1;
                if (m_Connected && client.Connected)
                {
                    Thread.Sleep(100);
                    m_ImagePosInfo = new ImagePosInfo();

                    byte[] databuffer = new byte[1024];
                    // This read and the ReceiveMsg loop both draw from the same socket, so a reply
                    // taken by one is not seen by the other.
                    int receiveLength = client.Receive(databuffer);

                    string receiveMessage = System.Text.Encoding.UTF8.GetString(databuffer, 0, receiveLength);
                    //收到的图片结果
                    if (cmd == "Trigger")
                    {
                        Log.logOut("Image:" + receiveMessage);


                        string[] info = receiveMessage.Split(':');
                        if (info.Length != 2)
                        {
                            m_ImagePosInfo.NG = 2;
                            return "NG1";
                        }
                        string[] data = info[1].Split(',');
                        if (data.Length != 4)
                        {
                            m_ImagePosInfo.NG = 2;
                            return "NG2";
                        }
                        if (data[3].ToUpper() != "OK")
                        {
                            m_ImagePosInfo.NG = 1;
                            return "NG2";
                        }

                        m_ImagePosInfo.xOffset = double.Parse(data[0]);
                        m_ImagePosInfo.yOffset = double.Parse(data[1]);
                        m_ImagePosInfo.angleOffset = double.Parse(data[2]);
                        m_ImagePosInfo.NG = 0;
                        return "OK";
                    }
                    return receiveMessage;
                }
            }
            catch (Exception ex)
            {
            }
            // The same empty result covers no link, a timeout and a parse failure.
            return "";
        }

        //关闭连接
        public void Close()
        {
            if (client != null)
            {
                try
                {
                    // Shutdown throws on a socket that never connected or is already closed. The
                    // catch still calls Close, so calling Close twice ends quietly.
                    client.Shutdown(SocketShutdown.Both);
                    client.Close();
                }
                catch
                {
                    client.Close();
                }
            }
        }
    }

    /// <summary>
    /// One camera result. A new result has NG 1, "no result yet", until a reply sets it.
    /// </summary>
    public class ImagePosInfo
    {
        /// <summary>
        /// Offsets are only meaningful when NG is 0. NG 1 means not OK or no result yet, and NG 2
        /// means the reply did not have the name:x,y,angle,status shape.
        /// </summary>
        public double xOffset { get; set; }
        public double yOffset { get; set; }
        public double angleOffset { get; set; }
        public int NG { get; set; } = 1;
    }
}
