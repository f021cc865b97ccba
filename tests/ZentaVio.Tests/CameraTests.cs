/*
 * Checks the vision clients against a fake camera. The fake camera is a loopback TcpListener that
 * accepts the client's connection, reads the command sent and writes back a reply text. The client
 * turns that reply into a result string from GetImagePos and fills its m_ImagePosInfo. The Camera
 * helper accepts the connection only on its first Receive, so each test calls Receive before
 * Reply. Other tests cover the Sunny client's pixel-to-millimetre conversion under a temporarily
 * changed shared scale, and VisionLVC dropping its shared client's connection.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Xunit;
using ZentaVio.DAL;

namespace ZentaVio.Tests
{
    /// <summary>
    /// A TcpListener on 127.0.0.1 acts as the camera.
    /// </summary>
    public class CameraTests
    {
        private sealed class Camera : IDisposable
        {
            /// <summary>
            /// Port 0 lets the operating system pick a free port; Port reads back the one actually
            /// bound after Start.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            /// <summary>
            /// The accepted connection, null until the first Receive; Reply and Dispose use it, so
            /// Reply needs a Receive to have run first.
            /// </summary>
            private Socket link;

            public Camera()
            {
                listener.Start();
            }

            public int Port
            {
                get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
            }

            /// <summary>
            /// Takes the client's connection and returns what it sends next.
            /// </summary>
            public string Receive()
            {
                // Accepting once keeps every later Receive and Reply on the same client
                // connection.
                if (link == null)
                    link = listener.AcceptSocket();
                // A 2000 ms limit makes a client that sends nothing fail the test with a socket
                // error instead of blocking it.
                link.ReceiveTimeout = 2000;
                byte[] buffer = new byte[1024];
                // One read returns whatever has arrived, up to 1024 bytes; a peer that has closed
                // its end yields 0 bytes and so an empty string.
                int length = link.Receive(buffer);
                return Encoding.UTF8.GetString(buffer, 0, length);
            }

            public void Reply(string text)
            {
                link.Send(Encoding.UTF8.GetBytes(text));
            }

            public void Dispose()
            {
                if (link != null)
                    link.Close();
                listener.Stop();
            }
        }

        /// <summary>
        /// Binds, notes the port and frees it at once, so a Connect to that port right afterwards
        /// is expected to be refused.
        /// </summary>
        private static int PortNobodyListensOn()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        [Fact]
        public void EveryPositioningClientTriggersTheCameraAndReadsItsOffsets()
        {
            // dynamic lets the four unrelated client classes be driven through the same member
            // names, bound at run time; each client gets a fresh camera.
            foreach (dynamic client in new object[] { new VisionClientAY1UD(), new VisionClientBY1UD(), new VisionClientAY4UD(), new VisionClientBY4UD() })
            {
                using (Camera camera = new Camera())
                {
                    Assert.True(client.Connect("127.0.0.1", camera.Port));
                    // The expected 7 equals the seven characters of "Trigger", and the camera
                    // receives exactly that text with nothing added.
                    Assert.Equal(7, client.SendCmd("Trigger", 1));
                    Assert.Equal("Trigger", camera.Receive());
                    // "T:" then x offset, y offset, angle offset and a status word; with status OK
                    // the call returns "OK" and NG stays 0.
                    camera.Reply("T:1.5,-0.2,0.3,OK");

                    Assert.Equal("OK", client.GetImagePos("Trigger"));
                    ImagePosInfo result = client.m_ImagePosInfo;
                    Assert.Equal(1.5, result.xOffset);
                    Assert.Equal(-0.2, result.yOffset);
                    Assert.Equal(0.3, result.angleOffset);
                    Assert.Equal(0, result.NG);
                    client.Close();
                }
            }
        }

        [Fact]
        public void PositioningClientRejectsBadRepliesAndASilentOrMissingCamera()
        {
            VisionClientAY1UD client = new VisionClientAY1UD();
            using (Camera camera = new Camera())
            {
                Assert.True(client.Connect("127.0.0.1", camera.Port));
                client.SendCmd("Trigger", 1);
                camera.Receive();

                // A well-formed reply whose status is NG gives "NG2" with NG set to 1.
                camera.Reply("T:1.5,-0.2,0.3,NG");
                Assert.Equal("NG2", client.GetImagePos("Trigger"));
                Assert.Equal(1, client.m_ImagePosInfo.NG);

                // Only three fields after the prefix also gives "NG2", this time with NG set to 2.
                camera.Reply("T:1.5,-0.2,OK");
                Assert.Equal("NG2", client.GetImagePos("Trigger"));
                Assert.Equal(2, client.m_ImagePosInfo.NG);

                // Without the "T:" prefix the result is "NG1" and NG is left at the 2 from the
                // previous reply.
                camera.Reply("1.5,-0.2,0.3,OK");
                Assert.Equal("NG1", client.GetImagePos("Trigger"));
                Assert.Equal(2, client.m_ImagePosInfo.NG);

                // No reply is sent this time: the expected result is an empty string with NG set
                // to 1.
                Assert.Equal("", client.GetImagePos("Trigger"));
                Assert.Equal(1, client.m_ImagePosInfo.NG);
                client.Close();
            }

            Assert.False(new VisionClientBY4UD().Connect("127.0.0.1", PortNobodyListensOn()));
        }

        [Fact]
        public void SunnyCameraConvertsPixelsToMillimetresWithTheConfiguredScale()
        {
            // Camera parameters are shared static state, so the scale is saved here and put back
            // in finally whatever the asserts do.
            double scale = ParameterData.m_ParameterCamera[4].scale;
            ParameterData.m_ParameterCamera[4].scale = 100;
            try
            {
                VisionClientSunny sunny = new VisionClientSunny();
                ImagePosInfo pixels = new ImagePosInfo { xOffset = 1324, yOffset = 924, NG = 0 };

                // With scale 100, the pixel point (1324, 924) is expected to become (1, 1) with
                // the default type, and type 1 gives y as -1 instead.
                ImagePosInfo type0 = sunny.PixelToMM(pixels);
                Assert.Equal(1, type0.xOffset);
                Assert.Equal(1, type0.yOffset);
                Assert.Equal(0, type0.NG);
                ImagePosInfo type1 = sunny.PixelToMM(pixels, 1);
                Assert.Equal(1, type1.xOffset);
                Assert.Equal(-1, type1.yOffset);

                Assert.False(sunny.Connect("127.0.0.1", PortNobodyListensOn()));
                // With no connection made, SendCmd reports 0.
                Assert.Equal(0, sunny.SendCmd("C11", 1));
            }
            finally
            {
                ParameterData.m_ParameterCamera[4].scale = scale;
            }
        }

        [Fact]
        public void VisionLVCReleasesTheCameraConnections()
        {
            using (Camera camera = new Camera())
            {
                // m_VisionClientAY4UD is a static client owned by VisionLVC, so this test goes
                // through the same instance the rest of the program uses.
                Assert.True(VisionLVC.m_VisionClientAY4UD.Connect("127.0.0.1", camera.Port));
                VisionLVC.m_VisionClientAY4UD.SendCmd("Trigger", 1);
                camera.Receive();

                VisionLVC.ReleaseCameraConnect();

                // After the release, the camera's read returns an empty string, which is what a
                // read gives once the client has closed its end.
                Assert.Equal("", camera.Receive());
            }
        }
    }
}
