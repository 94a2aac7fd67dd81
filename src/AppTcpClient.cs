using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace VelriNor
{
    /// <summary>
    /// The command line's side of TcpServer: `VelriNor &lt;command&gt;` sends the command to the
    /// copy running on this machine.
    /// </summary>
    public static class AppTcpClient
    {
        /// <summary>
        /// TcpServer's port.
        /// </summary>
        private const int Port = 9897;

        /// <summary>
        /// How long a copy that was just started may take to begin listening.
        /// </summary>
        private const int StartupWaitMsec = 30000;

        /// <summary>
        /// Sends the command, prints the reply and returns the number it starts with: 255, with
        /// the reason printed, when there is no answer.
        /// </summary>
        public static int SendCommand(string command)
        {
            try
            {
                using (var client = ConnectWhenListening())
                {
                    var stream = client.GetStream();
                    new StreamWriter(stream) { AutoFlush = true }.WriteLine(command);
                    string reply = new StreamReader(stream).ReadLine();
                    if (reply == null)
                    {
                        throw new IOException("The connection closed without an answer");
                    }

                    Console.WriteLine(reply);
                    int result;
                    return int.TryParse(reply.Split(' ')[0], out result) ? result : 255;
                }
            }
            catch (Exception ex) when (ex is IOException || ex is SocketException)
            {
                Console.WriteLine("255 " + ex.Message);
                return 255;
            }
        }

        private static TcpClient ConnectWhenListening()
        {
            var waited = Stopwatch.StartNew();
            while (true)
            {
                var client = new TcpClient();
                try
                {
                    client.Connect(IPAddress.Loopback, Port);
                    return client;
                }
                catch (SocketException) when (waited.ElapsedMilliseconds < StartupWaitMsec)
                {
                    client.Close();
                    Thread.Sleep(250);
                }
            }
        }
    }
}
