/*
 * xUnit tests that drive Converter_Form over Ethernet, each creating Device with the same options
 * the video wall device program's Main parses. ConnectTo fills the dialog that Btn_Net brings up,
 * and Discover does so with the broadcast box ticked, then waits for the search to stop. The tests
 * cover connecting and disconnecting, discovery with zero, one or two answers, power commands,
 * status polling, the answer-length rule of CommandHandle, and how ConnectDevice reads input size
 * and frequency.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace SerialCom.Tests
{
    public class EthernetTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own window, released
        /// in Dispose.
        /// </summary>
        readonly Converter_Form window = Ui.NewWindow();

        public void Dispose()
        {
            window.Dispose();
        }

        void ConnectTo(string ip, bool broadcast = false)
        {
            Ui.Connect(window, "Btn_Net", dialog =>
            {
                Ui.Get<IPAddressControlLib.IPAddressControl>(dialog, "IPAddress").Text = ip;
                Ui.Get<CheckBox>(dialog, "CB_BroadcastUDP").Checked = broadcast;
            });
        }

        // Broadcasts from the network dialog and lets the discovery run to its end (the chooser, if any, answered by chooser).
        void Discover(Action<Form> chooser = null, Action whileWaiting = null)
        {
            Ui.Run(() =>
            {
                ConnectTo("127.0.0.1", true);
                if (whileWaiting != null) whileWaiting();
                // The search counts as over only when timer_BroadcastUDP has stopped and
                // Thread_BroadcastUDP is no longer busy, within 10 s.
                Assert.True(Ui.Wait(10000, () => !Ui.Get<Timer>(window, "timer_BroadcastUDP").Enabled
                    && !Ui.Get<BackgroundWorker>(window, "Thread_BroadcastUDP").IsBusy));
            }, form =>
            {
                // Only forms other than ConnectType reach chooser, so the network dialog itself is
                // never handed to it.
                if (chooser != null && !(form is ConnectType)) chooser(form);
            });
        }

        string Message()
        {
            return Ui.Get<Label>(window, "LB_Message").Text;
        }

        internal static void AssertTwoByTwo(Converter_Form window, int width, int height)
        {
            for (int i = 0; i < 4; i++)
            {
                Converter_Form.VWsetting wall = window.WALL[i];
                // Matches the device program's 2x2 split plus each output's size; for 1920x1080,
                // output 4 (i = 3) expects HStart 960, VStart 540, HEnd 1920, VEnd 1080, size
                // 960x540 and rotation 0.
                Assert.Equal(new[] { i % 2 * width / 2, i / 2 * height / 2, (i % 2 + 1) * width / 2, (i / 2 + 1) * height / 2, width / 2, height / 2, 0 },
                    new[] { wall.HStart, wall.VStart, wall.HEnd, wall.VEnd, wall.Width, wall.Height, wall.Rotation });
            }
        }

        [Fact]
        public void ConnectsOverEthernetAndReadsStatusAndLayout()
        {
            using (new Device("--ip", "127.0.0.2"))
            {
                ConnectTo("127.0.0.2");

                Assert.True(window.DeviceOn);
                Assert.True(window.PowerOn && window.InputStable);
                // The address connected to is expected in a file named connect_ip in the working
                // directory.
                Assert.Equal("127.0.0.2", File.ReadAllText("connect_ip"));
                AssertTwoByTwo(window, 1920, 1080);
                Assert.Equal("Resolution: 1920x1080", Ui.Get<Label>(window.videoWallSetup, "LB_Resolution").Text);
                Assert.Equal("Power: On", Ui.Get<Label>(window.videoWallSetup, "LB_Power").Text);
                Ui.Click(window, "Btn_System");
                Assert.True(Ui.Get<Button>(Ui.Get<Form>(window, "vdeoWallSystem"), "Btn_FWUpdated").Visible);
            }
        }

        [Fact]
        public void AnAddressWithNoDeviceGivesAnError()
        {
            ConnectTo("127.0.0.9");

            Assert.Single(Ui.Messages);
            Assert.False(window.DeviceOn);
        }

        [Fact]
        public void DisconnectsOnTheNetButtonAndOnClose()
        {
            using (new Device("--ip", "127.0.0.1"))
            {
                ConnectTo("127.0.0.1");
                Assert.True(window.DeviceOn);
                // Clicking Btn_Net while connected is expected to disconnect and leave
                // MyTCP_Client unconnected; closing the window must do the same.
                Ui.Click(window, "Btn_Net");
                Assert.False(window.DeviceOn);
                Assert.False(Ui.Get<TcpClient>(window, "MyTCP_Client").Connected);

                ConnectTo("127.0.0.1");
                Assert.True(window.DeviceOn);
                window.Close();
                Assert.False(window.DeviceOn);
                Assert.False(Ui.Get<TcpClient>(window, "MyTCP_Client").Connected);
            }
        }

        [Theory]
        [InlineData("connect")]
        [InlineData("double-click")]
        [InlineData("cancel")]
        public void DiscoveryWithTwoDevicesLetsTheUserChoose(string answer)
        {
            using (new Device("--ip", "127.0.0.1", "--name", "VideoWall-1", "--mac", "00-11-22-33-44-01"))
            using (new Device("--ip", "127.0.0.2", "--name", "VideoWall-2", "--mac", "00-11-22-33-44-02"))
            {
                string[] listed = null;
                Discover(chooser =>
                {
                    ListBox list = Ui.Get<ListBox>(window, "ListMAC");
                    // Entries are sorted before comparing, since the two answers may arrive in
                    // either order.
                    listed = list.Items.Cast<string>().OrderBy(item => item).ToArray();
                    list.SelectedIndex = list.Items.IndexOf(list.Items.Cast<string>().First(item => item.EndsWith("127.0.0.2")));
                    if (answer == "connect") Ui.Click(window, "BtnCon");
                    else if (answer == "cancel") Ui.Click(window, "BtnCal");
                    else Ui.Call(list, "OnDoubleClick", EventArgs.Empty);
                });

                Assert.Equal(new[] { "MAC:00-11-22-33-44-01, IP:127.0.0.1", "MAC:00-11-22-33-44-02, IP:127.0.0.2" }, listed);
                Assert.Equal(answer != "cancel", window.DeviceOn);
                if (answer != "cancel") Assert.Equal("127.0.0.2", File.ReadAllText("connect_ip"));
            }
        }

        // A second search while the first one still listens joins it.
        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DiscoveryWithOneDeviceConnectsAtOnce(bool searchAgain)
        {
            using (new Device("--ip", "127.0.0.2"))
            {
                Discover(whileWaiting: () => { if (searchAgain) ConnectTo("127.0.0.1", true); });

                Assert.True(window.DeviceOn);
                Assert.Equal("127.0.0.2", window.ConnectIP);
            }
        }

        [Fact]
        public void DiscoveryWithNoDeviceFails()
        {
            Discover();

            Assert.Equal(new[] { "Broadcast Failed." }, Ui.Messages);
            Assert.False(window.DeviceOn);
        }

        // An answer shorter than the Ethernet information, or from a host whose name lacks the key word, is passed over.
        [Theory]
        [InlineData(32, "VideoWall-9")]
        [InlineData(48, "Projector")]
        public void DiscoveryPassesOverAnswersThatAreNotAVideoWall(int length, string name)
        {
            byte[] answer = new byte[length];
            Encoding.ASCII.GetBytes(name).CopyTo(answer, 5);
            new byte[] { 127, 0, 0, 3 }.CopyTo(answer, 27);
            for (int i = 0; i < length; i += 16)
            {
                byte[] block = answer.Skip(i).Take(16).ToArray();
                // Each block is encrypted in place as the device program does it, so any failure
                // comes from the length or the name alone.
                Converter_Form.Aes_Encrypt(block);
                block.CopyTo(answer, i);
            }

            Discover(whileWaiting: () =>
            {
                Ui.Wait(300, () => false);
                // Sent straight to BroadcastRxPort on loopback after a 300 ms wait, like the
                // device program's pause before answering.
                using (UdpClient udp = new UdpClient()) udp.Send(answer, length, new IPEndPoint(IPAddress.Loopback, window.BroadcastRxPort));
            });

            Assert.Equal(new[] { "Broadcast Failed." }, Ui.Messages);
        }

        [Fact]
        public void PowerButtonSwitchesTheDeviceOffAndOn()
        {
            Ui.Click(window, "Btn_Power");
            Assert.Equal("Device is not connected.", Message());

            using (Device device = new Device("--ip", "127.0.0.1"))
            {
                ConnectTo("127.0.0.1");
                // Switching off asks for confirmation, whose text is expected as the only message,
                // and the device then logs power off.
                Ui.Run(() => Ui.Click(window, "Btn_Power"));
                Assert.Equal(new[] { "Power off device ?" }, Ui.Messages);
                Assert.True(device.Printed("power off"));
                Assert.Equal("Power off.", Message());
                // While off, ConnectDevice still succeeds and reads PowerOn as false from status
                // byte 11.
                Assert.True(window.ConnectDevice());
                Assert.False(window.PowerOn);

                // Switching back on is expected to drop the connection and show the reconnect text
                // within about 500 ms.
                Ui.Click(window, "Btn_Power");
                Assert.True(device.Printed("power on"));
                Assert.False(window.DeviceOn);
                Ui.Wait(500, () => false);
                Assert.Equal("Please reconnect to device.", Message());
            }
        }

        [Fact]
        public void PowerCycleSwitchesOffThenOnAndDisconnects()
        {
            using (Device device = new Device("--ip", "127.0.0.1"))
            {
                ConnectTo("127.0.0.1");
                window.PowerCycle();

                Assert.Equal(new[] { "power off", "power on" }, device.Lines.Where(line => line.StartsWith("power")));
                Assert.False(window.DeviceOn);
            }
        }

        [Fact]
        public void StatusPollRereadsTheShownPanelsAndTellsWhenTheDeviceIsGone()
        {
            // Not in a using block because the test ends the device partway, to make the last tick
            // fail.
            Device device = new Device("--ip", "127.0.0.1", "--width", "1280", "--height", "720");
            ConnectTo("127.0.0.1");
            // InputWidth is cleared so a reread shows up: with the Daisy panel shown the tick
            // leaves it at 0, with the Advanced panel shown it reads 1280 from the device.
            window.InputWidth = 0;
            Ui.Click(window, "Btn_Daisy");
            Ui.Call(window, "timer_DeviceStatus_Tick", window, EventArgs.Empty);
            Assert.Equal(0, window.InputWidth);

            Ui.Click(window, "Btn_Advanced");
            Ui.Call(window, "timer_DeviceStatus_Tick", window, EventArgs.Empty);
            Assert.Equal(1280, window.InputWidth);

            device.Dispose();
            Ui.Call(window, "timer_DeviceStatus_Tick", window, EventArgs.Empty);
            Assert.Equal("Device disconnectd!", Message());
        }

        // Over TCP, CommandHandle takes an answer of the expected length only: the count it is given up to 3, less 3 up to 6, less 6 past that.
        [Theory]
        [InlineData(new byte[] { 0x7A, 0xC1, 0x5F, 0x04, 0x04, 0x20, 0x01 }, 3, true)]
        [InlineData(new byte[] { 0x7A, 0xC1, 0x5F, 0x04, 0xB7, 0x00 }, 4, true)]
        [InlineData(new byte[] { 0x7A, 0xC1, 0x5F, 0x04, 0xB7, 0x00 }, 6, false)]
        [InlineData(new byte[] { 0x7A, 0xC1, 0x5F, 0x04, 0x04, 0x19, 0x00 }, 16, true)]
        [InlineData(new byte[] { 0x7A, 0xC1, 0x5F, 0x04, 0x04, 0x19, 0x00 }, 13, false)]
        public void CommandHandleTakesOnlyAnswersOfTheExpectedLength(byte[] command, int count, bool taken)
        {
            using (new Device("--ip", "127.0.0.1"))
            {
                ConnectTo("127.0.0.1");
                byte[] receive = new byte[25];

                // The device program sends no header over TCP, so its answers are 3 bytes for 04
                // 20, 1 for B7 and 10 for 04 19; by the rule a count of 3 expects 3 (taken), 4
                // expects 1 (taken), 6 expects 3 (refused), 16 expects 10 (taken) and 13 expects 7
                // (refused).
                Assert.Equal(taken, window.CommandHandle(command, ref receive, count, 10));
            }
        }

        // ConnectDevice: the 4K flag 3 means a 3840 wide input; a 4K input on a device that scales 4K down is drawn at half size.
        [Theory]
        [InlineData("--width 3840 --height 2160 --downscaling 1", false, 3840, 1920, 1080)]
        [InlineData("--width 3840 --height 2160 --downscaling 1 --4k 1", true, 3840, 3840, 2160)]
        [InlineData("--width 1920 --height 2160 --4k 3", true, 3840, 3840, 2160)]
        [InlineData("--width 3840 --height 2160", false, 3840, 3840, 2160)]
        public void ConnectDeviceReadsTheInputSize(string options, bool input4K, int width, int realWidth, int realHeight)
        {
            // The device's status answer holds the 4K flag in byte 2 and width and height
            // big-endian in bytes 3 to 6, and B7 returns the downscaling value.
            using (new Device(("--ip 127.0.0.1 " + options).Split(' ')))
            {
                ConnectTo("127.0.0.1");

                Assert.Equal(input4K, window.Input4K);
                Assert.Equal(width, window.InputWidth);
                // Downscaling 1 with flag 0 expects a 1920x1080 drawing of a 3840 input; flag 1
                // keeps 3840x2160; flag 3 turns a reported width of 1920 into 3840; no downscaling
                // keeps 3840x2160.
                Assert.Equal(new[] { realWidth, realHeight }, new[] { window.RealWidth, window.RealHeight });
            }
        }

        [Fact]
        public void ConnectDeviceRoundsFiftyToSixtyHertzUp()
        {
            using (new Device("--ip", "127.0.0.1", "--freq", "59"))
            {
                ConnectTo("127.0.0.1");

                Assert.Equal(60, window.InputFreq);
            }
        }
    }
}
