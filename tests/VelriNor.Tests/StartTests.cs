/*
 * Checks that ShutterConfig saves values to its file and reads them back, and that it falls back
 * to defaults when the file is missing; also checks that starting the program creates the main
 * window, writes the log and starts the TCP server.
 */
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using Xunit;

namespace VelriNor.Tests
{
    public class StartTests
    {
        [Fact]
        public void ConfigValuesAreSavedAndLoadedBack()
        {
            var config = new ShutterConfig();
            // Loading first means that any values not set below keep whatever the file already
            // held.
            config.Load();
            config.ComPort = "COM5";
            config.AuxBusDirectComPort = "COM6";
            config.LowLevelShowAdvancedControls = true;
            config.AllowExternalNetworkConnections = true;
            config.Save();

            var loaded = new ShutterConfig();
            loaded.Load();
            Assert.Equal("COM5", loaded.ComPort);
            Assert.Equal("COM6", loaded.AuxBusDirectComPort);
            Assert.True(loaded.LowLevelShowAdvancedControls);
            Assert.False(loaded.LowLevelConnectDirectlyToAuxBus);
            Assert.True(loaded.AllowExternalNetworkConnections);

            // With the file deleted, Load gives the defaults, COM1 and no external connections.
            File.Delete(loaded.FilePath);
            loaded.Load();
            Assert.Equal("COM1", loaded.ComPort);
            Assert.False(loaded.AllowExternalNetworkConnections);
        }

        [Fact]
        public void StartMakesTheMainWindowWritesTheLogAndListens()
        {
            Assert.Equal("ZenbeTro Shutter Control", Ui.Run(() => Ui.MainForm.Text));
            Assert.Contains("INFO VelriNor: Starting VelriNor", Ui.ReadLog());
            // Whether the controller is connected depends on earlier tests, so either reply is
            // accepted; a reply proves the server is listening.
            Assert.Contains(Ui.Tcp("isconnected"), new[] { "0", "1" });
        }
    }
}
