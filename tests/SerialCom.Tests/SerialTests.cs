/*
 * Tests the main window's RS232 path over a pseudo-terminal pair that socat creates, with the
 * Device process attached to the far end. Line must exist before Device starts, because the device
 * opens DeviceEnd, and the nested usings dispose them in reverse order. Each test connects by
 * clicking Btn_RS232 and choosing Port in the ConnectType dialog's CB_ComSel through Ui.Connect.
 * Because Port is one fixed path, only one Line can exist at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace SerialCom.Tests
{
    public class SerialTests : IDisposable
    {
        /// <summary>
        /// socat creates this link itself and Line.Dispose deletes it, so the test process needs
        /// write access to /dev.
        /// </summary>
        const string Port = "/dev/ttyUSB0";
        readonly Converter_Form window = Ui.NewWindow();

        public void Dispose()
        {
            window.Dispose();
        }

        // A serial line: a socat pair of pseudo-terminals, one end at /dev/ttyUSB0, the other for the device stand-in.
        sealed class Line : IDisposable
        {
            readonly Process socat;
            /// <summary>
            /// A fresh GUID per line keeps the far end from clashing with links left by earlier
            /// runs.
            /// </summary>
            public readonly string DeviceEnd = Path.Combine(Path.GetTempPath(), "videowall-line-" + Guid.NewGuid().ToString("N"));

            public Line()
            {
                socat = Process.Start(new ProcessStartInfo("socat", "pty,link=" + Port + ",raw,echo=0 pty,link=" + DeviceEnd + ",raw,echo=0") { UseShellExecute = false });
                // socat creates its links asynchronously, so this waits up to five seconds for
                // both to appear.
                Assert.True(Ui.Wait(5000, () => File.Exists(Port) && File.Exists(DeviceEnd)));
            }

            public void Dispose()
            {
                if (!socat.HasExited) socat.Kill();
                socat.WaitForExit();
                File.Delete(Port);
                File.Delete(DeviceEnd);
            }
        }

        static string[] Listed(ConnectType dialog)
        {
            return Ui.Get<ComboBox>(dialog, "CB_ComSel").Items.Cast<string>().ToArray();
        }

        [Fact]
        public void ConnectsOverSerialAndDisconnects()
        {
            using (Line line = new Line())
            using (new Device("--width", "1280", "--height", "720", "--serial", line.DeviceEnd))
            {
                string[] listed = null;
                // The port list is captured before Port is selected, and Ui.Connect clicks
                // Btn_Connect only after this callback returns.
                Ui.Connect(window, "Btn_RS232", dialog =>
                {
                    listed = Listed(dialog);
                    Ui.Get<ComboBox>(dialog, "CB_ComSel").SelectedItem = Port;
                });

                Assert.Contains(Port, listed);
                Assert.True(window.DeviceOn);
                Assert.True(Ui.Get<SerialPort>(window, "MySerialPort").IsOpen);
                // The width and height match the options passed to the device above.
                EthernetTests.AssertTwoByTwo(window, 1280, 720);
                Ui.Click(window, "Btn_System");
                Assert.False(Ui.Get<Button>(Ui.Get<Form>(window, "vdeoWallSystem"), "Btn_FWUpdated").Visible);

                // Clicking the same button while connected disconnects and closes the serial port.
                Ui.Click(window, "Btn_RS232");
                Assert.False(window.DeviceOn);
                Assert.False(Ui.Get<SerialPort>(window, "MySerialPort").IsOpen);
            }
        }

        [Fact]
        public void ACommandTheDeviceDoesNotAnswerFails()
        {
            using (Line line = new Line())
            {
                // The device exits at the end of this block while the line stays up, so the port
                // remains open but nothing answers.
                using (new Device("--serial", line.DeviceEnd))
                {
                    Ui.Connect(window, "Btn_RS232", dialog => Ui.Get<ComboBox>(dialog, "CB_ComSel").SelectedItem = Port);
                    Assert.True(window.DeviceOn);
                }
                byte[] receive = new byte[25];

                // With no reply arriving, CommandHandle must return false.
                Assert.False(window.CommandHandle(new byte[] { 0x7A, 0xC1, 0x5F, 0x04, 0x04, 0x00, 0x08 }, ref receive, 20, 2));
            }
        }

        [Fact]
        public void APortThatIsGoneFailsToOpen()
        {
            Line line = new Line();
            // Disposing the line inside the dialog removes the port after the dialog has opened
            // but before Btn_Connect is clicked, so opening fails with exactly one message box.
            Ui.Connect(window, "Btn_RS232", dialog => line.Dispose());

            Assert.Single(Ui.Messages);
            Assert.EndsWith("Open Failed!", Ui.Messages[0]);
            Assert.False(window.DeviceOn);
        }

        [Fact]
        public void TheDialogsPortListFollowsThePorts()
        {
            // The flags are filled inside the dialog callback and asserted together only after the
            // dialog has closed.
            bool absent = false, appeared = false, gone = false;
            Ui.Run(() => Ui.Click(window, "Btn_RS232"), form =>
            {
                ConnectType dialog = (ConnectType)form;
                absent = !Listed(dialog).Contains(Port);
                using (new Line())
                {
                    // Ui.Wait pumps events, letting the open dialog refresh its list while the
                    // line exists.
                    appeared = Ui.Wait(5000, () => Listed(dialog).Contains(Port));
                }
                gone = Ui.Wait(5000, () => !Listed(dialog).Contains(Port));
                // Closing without connecting leaves DeviceOn false.
                dialog.Close();
            });

            Assert.True(absent && appeared && gone);
            Assert.False(window.DeviceOn);
        }
    }
}
