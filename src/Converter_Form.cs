/*
 * Main window of a desktop tool that talks to a device over either a serial port or a TCP socket.
 * It hosts four child forms as stacked panels and shows one at a time. Connecting starts in
 * Btn_Conncet_Click, which opens the chosen transport directly or after a UDP broadcast search (an
 * AES-encrypted request, a BackgroundWorker listener and a one-second timer). ConnectDevice then
 * reads the input status, and autoConnect loads the four window rectangles into WALL. Every device
 * exchange runs through CommandHandle, which raises isBusy so the status timer and isStable skip
 * polling meanwhile. The child forms read this public state and are told to refresh through
 * SetDeviceStatus and rePaintLayout.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Runtime.InteropServices;

namespace SerialCom
{
    public partial class Converter_Form : System.Windows.Forms.Form
    {
        /// <summary>
        /// Client and stream for the network path; both are created in ConnectEthernet, used by
        /// CommandHandle when Net_RS232 is false, and closed in autoDisconnect.
        /// </summary>
        TcpClient MyTCP_Client;
        NetworkStream MyTCP_Stream;
        /// <summary>
        /// Device-picker window built by timer_BroadcastUDP_Tick when more than one device answers;
        /// set back to null once a choice is made or it is cancelled.
        /// </summary>
        static Form FormMAC;
        ListBox ListMAC;
        Button BtnCon, BtnCal;
        Label LabelMsg;
        /// <summary>
        /// The four child forms are created once in the constructor and live for the whole session;
        /// only their Visible flags change afterwards.
        /// </summary>
        public VideoWallSetup videoWallSetup;
        public VideoWallAdvanced videoWallAdvanced;
        private VideoWallDaisy videoWallDaisy;
        private VideoWallSystem vdeoWallSystem;
        /// <summary>
        /// False when the horizontal advanced button was last pressed and true for the vertical
        /// one; passed to the advanced form after every tab change so the shared form knows which
        /// wall group to show.
        /// </summary>
        bool WallAdvancedType;

        #region Import SDK C function

        /// <summary>
        /// Native entry points from AESDecrypt.dll, called with the C calling convention; the
        /// arrays are passed in and read back by the callers.
        /// </summary>
        [DllImport("AESDecrypt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AesDecrypt(byte[] blocks, int block_num);

        [DllImport("AESDecrypt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AES_SetKey(byte[] keys);

        [DllImport("AESDecrypt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AES_SetInvKey(byte[] keys);

        [DllImport("AESDecrypt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void AesEncrypt(byte[] blocks, int block_num);

        /// <summary>
        /// Used by Aes_Decrypt_All on one 16-byte block at a time; the caller copies the same array
        /// back afterwards, so the block is treated as changed in place.
        /// </summary>
        [DllImport("AESDecrypt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Aes_Decrypt(byte[] state);

        /// <summary>
        /// Used by Aes_Encrypt_All on one 16-byte block at a time, in place, the same way as
        /// Aes_Decrypt.
        /// </summary>
        [DllImport("AESDecrypt.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern void Aes_Encrypt(byte[] state);

        #endregion

        #region Variable
        /// <summary>
        /// Selects the image set: 0 keeps the images set in InitializeComponent, while 1 and 2 swap
        /// every button and background to their own resources, here and in each handler that
        /// changes a button image.
        /// </summary>
        public int VersionIndex = 0;
        /// <summary>
        /// Relative path of the file that remembers the last IP address: ConnectEthernet writes it
        /// after a successful TCP connect, and the constructor reads its first line at start-up.
        /// </summary>
        string Filename = "connect_ip";
        public string AESKey = "AES_KEY_PLACEHOLDER";
        public string AESIv = "AES_IV_PLACEHOLDER";
        /// <summary>
        /// UDP port the discovery request is broadcast to; replies are read on BroadcastRxPort by
        /// the background listener.
        /// </summary>
        public int BroadcastTxPort = 5002;
        public int BroadcastRxPort = 65088;
        /// <summary>
        /// Discovery results, held as "MAC:xx-..., IP:a.b.c.d" text; cleared before each broadcast
        /// and bound directly to the picker list, so list indexes match indexes here.
        /// </summary>
        List<string> BroadcastIP = new List<string>();
        /// <summary>
        /// A reply counts as a device only if its host-name field contains this text.
        /// </summary>
        public string BroadcastKeyWord = "VideoWall";

        public bool Set_Panel_Is_open = true;
        public bool UartIsOpen;
        public int SetPanelCnt = 0;
        public string ReceiveString = "";
        public byte[] RecData = new byte[256];
        public string FileString = "";
        /// <summary>
        /// The fields from here down to FWversion are not read or written anywhere in this class.
        /// </summary>
        public bool RecieveMode = true;
        public int ReceiveNum = 0;
        public bool FileTaskReceiveFlag = false;
        public int FileLength = 0;
        public int[,] FlashData = new int[10, 20];
        public string FWversion = "";

        public int m_BaudRate = 5, m_StopBits = 1, m_Parity = 0, m_DataBits = 0;
        public int deviceType = new int();
        public int PIPID = 0;
        public int currentLevel;

        /// <summary>
        /// ConnectIP is the address ConnectEthernet dials; the constructor overwrites it from the
        /// saved file, and discovery overwrites it with the chosen device.
        /// </summary>
        public byte[] ConnectIP_Byte = { 0xC0, 0xA8, 0x01, 0x53 };
        public string ConnectIP = "192.168.1.83";
        public string ComPort = "";

        /// <summary>
        /// True means the serial path (set when Btn_RS232 is pressed) and false means TCP;
        /// CommandHandle and the connect code branch on it.
        /// </summary>
        public bool Net_RS232;
        /// <summary>
        /// DeviceOn is true after a successful handshake; PowerOn mirrors the power byte the device
        /// reports and is changed by the power commands.
        /// </summary>
        public bool DeviceOn = false;
        public bool PowerOn = false;
        /// <summary>
        /// Input4K comes from reply byte 2 of the status query and Input4K_ from byte 14;
        /// InputWidth/InputHeight are the reported input size, while RealWidth/RealHeight are the
        /// same size halved when the device reports down-scaling of a non-4K input at 3840 wide or
        /// more.
        /// </summary>
        public bool Input4K = false;
        public bool Input4K_ = false;
        public bool InputStable = false;
        public int InputWidth = 0;
        public int InputHeight = 0;
        public int RealWidth = 0;
        public int RealHeight = 0;
        public int InputFreq = 0;
        /// <summary>
        /// True only while CommandHandle is exchanging data; the status timer and isStable check it
        /// so they do not start a second exchange in the middle of one.
        /// </summary>
        public bool isBusy = false;
        /// <summary>
        /// Four raw bytes from the second query in ConnectDevice, kept as received.
        /// </summary>
        public byte[] OutputRes = new byte[4];

        public byte TV_View_Index = 0;
        public byte VWMode = 0;
        public byte RotationType = 0;
        /// <summary>
        /// When true, ConnectDevice returns true at once without talking to the device.
        /// </summary>
        public bool busyFlag = false;
        public bool downScaling4K = false;

        /// <summary>
        /// One output window as a rectangle in input pixels: Width is HEnd - HStart and Height is
        /// VEnd - VStart, plus the rotation byte reported by the device.
        /// </summary>
        public struct VWsetting
        {
            public int HStart;
            public int VStart;
            public int HEnd;
            public int VEnd;
            public int Width;
            public int Height;
            public int Rotation;
        };

        /// <summary>
        /// The four windows, indexed 0 to 3 in the same order the device is queried in
        /// UpdatedLayout.
        /// </summary>
        public VWsetting[] WALL = new VWsetting[4];
        #endregion

        #region Converter

        /// <summary>
        /// Builds the controls, applies the chosen image set, restores the saved IP and stacks the
        /// four child forms at the same position inside this form.
        /// </summary>
        public Converter_Form()
        {
            InitializeComponent();

            if (VersionIndex == 1)
            {
                this.BackgroundImage = global::SerialCom.Properties.Resources.BG_VW_1404ZH_C_telvarex;
                Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup_S_telvarex;
                Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes_telvarex;
                Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes_telvarex;
                Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain_telvarex;
                Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System_telvarex;
                Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_telvarex;
                Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB_telvarex;
                Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet_telvarex;
            }
            else if (VersionIndex == 2)
            {
                this.BackgroundImage = global::SerialCom.Properties.Resources.BG_VW_1404ZH_C_syrovex;
                Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup_S_syrovex;
                Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes_syrovex;
                Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes_syrovex;
                Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain_syrovex;
                Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System_syrovex;
                Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_syrovex;
                Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB_syrovex;
                Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet_syrovex;
            }

            // Only the first line of the saved file is used; an empty file leaves the field
            // initializer value in place.
            if (File.Exists(Filename))
            {
                string[] ips = System.IO.File.ReadAllLines(Filename);
                if (ips.Length > 0) ConnectIP = ips[0];
            }
            else
            {
                ConnectIP = "192.168.1.83";
            }

            // TopLevel = false is needed before a Form can be added to another form's Controls;
            // all four share the location (160, 118), so Visible decides which one is seen.
            videoWallSetup = new VideoWallSetup(this);
            videoWallSetup.TopLevel = false;
            videoWallSetup.Location = new Point(160, 118);

            videoWallAdvanced = new VideoWallAdvanced(this);
            videoWallAdvanced.TopLevel = false;
            videoWallAdvanced.Location = new Point(160, 118);

            videoWallDaisy = new VideoWallDaisy(this);
            videoWallDaisy.TopLevel = false;
            videoWallDaisy.Location = new Point(160, 118);

            vdeoWallSystem = new VideoWallSystem(this);
            vdeoWallSystem.TopLevel = false;
            vdeoWallSystem.Location = new Point(160, 118);

            this.Controls.Add(videoWallSetup);
            this.Controls.Add(videoWallAdvanced);
            this.Controls.Add(videoWallDaisy);
            this.Controls.Add(vdeoWallSystem);

            // Each child is shown once so it is created, then the Visible flags leave only the
            // setup form on screen, matching the setup button's selected image from
            // InitializeComponent.
            videoWallSetup.Show();
            videoWallAdvanced.Show();
            videoWallDaisy.Show();
            vdeoWallSystem.Show();

            videoWallSetup.Visible = true;
            videoWallAdvanced.Visible = false;
            videoWallDaisy.Visible = false;
            vdeoWallSystem.Visible = false;
        }
        private void Converter_Form_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Closes the port or socket on exit, but only when a connection was made.
        /// </summary>
        private void Converter_Form_Closed(object sender, FormClosedEventArgs e)
        {
            if (DeviceOn)
            {
                autoDisconnect();
            }
        }
        private void open_button_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Runs after a successful handshake: marks the transport that was used with its "_S"
        /// image, sets DeviceOn, shows the power state read by ConnectDevice, then loads all four
        /// windows.
        /// </summary>
        private void autoConnect()
        {
            if (Net_RS232)
            {
                if (VersionIndex == 0)
                {
                    Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB_S;
                }
                else if (VersionIndex == 1)
                {
                    Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB_S_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB_S_syrovex;
                }
            }
            else
            {
                if (VersionIndex == 0)
                {
                    Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet_S;
                }
                else if (VersionIndex == 1)
                {
                    Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet_S_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet_S_syrovex;
                }
            }

            DeviceOn = true;

            if (PowerOn)
            {
                if (VersionIndex == 0)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_S;
                }
                else if (VersionIndex == 1)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_S_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_S_syrovex;
                }
            }
            else
            {
                if (VersionIndex == 0)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power;
                }
                else if (VersionIndex == 1)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_syrovex;
                }
            }

            // Any index of 4 or more makes UpdatedLayout query every window, so 4 loads the whole
            // layout.
            UpdatedLayout(4);
        }

        /// <summary>
        /// Resets both transport buttons and the power button to their normal images, clears
        /// DeviceOn and PowerOn, and closes whichever link is open; exceptions are swallowed, so it
        /// can be called from any state, including on form close.
        /// </summary>
        public void autoDisconnect()
        {
            try
            {
                if (VersionIndex == 0)
                {
                    Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB;
                    Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet;
                }
                else if (VersionIndex == 1)
                {
                    Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB_telvarex;
                    Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB_syrovex;
                    Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet_syrovex;
                }

                DeviceOn = false;

                if (VersionIndex == 0)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power;
                }
                else if (VersionIndex == 1)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_syrovex;
                }

                PowerOn = false;

                if (MySerialPort.IsOpen)
                {
                    MySerialPort.Close();
                }
                // The client is checked for null because on the serial path it may never have been
                // created.
                if ((MyTCP_Client != null) && MyTCP_Client.Connected)
                {
                    MyTCP_Client.Close();
                    MyTCP_Stream.Close();
                }

            }
            catch { }
        }

        /// <summary>
        /// Sends power off, waits one second, sends power on, then drops the link because the
        /// device has to be reconnected afterwards; both sleeps block the UI thread for about three
        /// seconds in total.
        /// </summary>
        public void PowerCycle()
        {
            // Byte 6 of this frame is the on/off value: the code below writes 0 for off and 1 for
            // on before each send.
            byte[] sendbuf = new byte[7] { 0x7A, 0xC1, 0x5F, 0x04, 0x04, 0x20, 0x01 };
            byte[] receive = new byte[25];

            //Power off
            sendbuf[6] = 0; CommandHandle(sendbuf, ref receive, 3, 2);
            ShowMessage("Power cycle.");
            PowerOn = false;

            System.Threading.Thread.Sleep(1000);

            //Power on
            sendbuf[6] = 1; CommandHandle(sendbuf, ref receive, 3, 2);

            //Auto Disconnect device
            autoDisconnect();

            //Delay 2s
            System.Threading.Thread.Sleep(2000);

            ShowMessage("Please reconnect to device.");
        }

        /// <summary>
        /// Toggles power from the PowerOn flag: turning off asks for confirmation first, while
        /// turning on also disconnects, since the user is asked to reconnect after it.
        /// </summary>
        public void PowerOnOff()
        {
            this.Cursor = Cursors.WaitCursor;

            byte[] sendbuf = new byte[7] { 0x7A, 0xC1, 0x5F, 0x04, 0x04, 0x20, 0x01 };
            byte[] receive = new byte[25];

            if (PowerOn)
            {
                //check power opetation.
                DialogResult dialog = System.Windows.Forms.MessageBox.Show(("Power off device ?"), "Message",
                                MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
                if (dialog == System.Windows.Forms.DialogResult.OK)
                {
                    //Power off
                    sendbuf[6] = 0; CommandHandle(sendbuf, ref receive, 3, 2);

                    if (VersionIndex == 0)
                    {
                        Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power;
                    }
                    else if (VersionIndex == 1)
                    {
                        Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_telvarex;
                    }
                    else if (VersionIndex == 2)
                    {
                        Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power_syrovex;
                    }

                    PowerOn = false;
                    ShowMessage("Power off.");
                }
            }
            else
            {
                //Power on
                sendbuf[6] = 1; CommandHandle(sendbuf, ref receive, 3, 2);

                //Auto Disconnect device
                autoDisconnect();

                ShowMessage("Power on.");

                // Delay 2s
                System.Threading.Thread.Sleep(2000);

                ShowMessage("Please reconnect to device.");
            }

            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Shared handler for the power, serial and network buttons: the power button needs a live
        /// connection and only toggles power, while the two transport buttons either connect or,
        /// when already connected, disconnect.
        /// </summary>
        private void Btn_Conncet_Click(object sender, EventArgs e)
        {
            Button Btn = (Button)sender;
            if (Btn == Btn_Power)
            {
                if (!isConncet()) return;
                PowerOnOff(); return;
            }
            if (Btn == Btn_RS232) Net_RS232 = true; else Net_RS232 = false;

            // The system form is passed true only on the network path.
            vdeoWallSystem.Visable_Btn_FWUpdated(!Net_RS232);

            // The ConnectType dialog runs only when no device is connected; cancelling it ends the
            // click. When a device is connected, the dialog is skipped and ConnectRS232 or
            // ConnectEthernet takes its disconnect branch instead.
            ConnectType connectform = new ConnectType();
            connectform.Owner = this;
            //連線時跳出呼叫畫面
            if (!DeviceOn)
            {
                //若是按下OK就關閉表單
                if (connectform.ShowDialog(this) == DialogResult.OK) { connectform.Close(); }
                else { connectform.Close(); return; }
            }
            if (Net_RS232) ConnectRS232();
            else
            {
                // Discovery path: the listener is started before the request goes out so its
                // socket can be bound while replies come in; IsBusy prevents a second worker run
                // when one is still listening.
                if (connectform.getBroadcastStatus())
                {
                    if (!Thread_BroadcastUDP.IsBusy) Thread_BroadcastUDP.RunWorkerAsync();

                    byte[] cmd = { 0x00, 0x0B, 0x80, 0x00, 0X45, 0X54, 0X48, 0X5F, 0X52, 0X45, 0X51 };
                    BroadcastMessage(cmd, BroadcastTxPort);
                }
                else
                {
                    ConnectEthernet();
                }
            }
        }

        /// <summary>
        /// Opens the serial port at fixed settings (115200 baud, 8 data bits, no parity, one stop
        /// bit, 500 ms timeouts) and runs the handshake; when a device is already connected it
        /// disconnects instead.
        /// </summary>
        private void ConnectRS232()
        {
            this.Cursor = Cursors.WaitCursor;
            if (!DeviceOn)
            {
                MySerialPort.PortName = ComPort;
                MySerialPort.BaudRate = 115200;
                MySerialPort.Parity = Parity.None;
                MySerialPort.DataBits = 8;
                MySerialPort.StopBits = StopBits.One;
                MySerialPort.ReadTimeout = 500;
                MySerialPort.WriteTimeout = 500;
                MySerialPort.WriteBufferSize = 4096;
            
                try
                {
                    // A failed open (bad or busy port name) lands in the catch and only shows a
                    // message, leaving DeviceOn false.
                    MySerialPort.Open();

                    if (ConnectDevice())
                    {
                        autoConnect();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(ComSel.Text + " Connect Failed!");
                        autoDisconnect();
                    }
                }
                catch { System.Windows.Forms.MessageBox.Show(ComSel.Text + " Open Failed!"); }
            }
            else
            {
                autoDisconnect();
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Connects over TCP with a three-second limit, saves the address for the next start-up,
        /// then runs the handshake; when a device is already connected it disconnects instead.
        /// </summary>
        private void ConnectEthernet()
        {
            this.Cursor = Cursors.WaitCursor;
            try
            {
                if (!DeviceOn)
                {
                    MyTCP_Client = new TcpClient();
                    MyTCP_Client.ReceiveTimeout = 500;
                    MyTCP_Client.SendTimeout = 500;
                    
                    // BeginConnect plus WaitOne sets a three-second connect limit; on timeout the
                    // generic catch closes the client and shows the exception text.
                    IAsyncResult connect = MyTCP_Client.BeginConnect(ConnectIP, 9760, null, null);
                    bool success = connect.AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(3));
                    if (!success) { throw new Exception("Failed to Connect."); }
                    MyTCP_Client.EndConnect(connect);
                    // The address is saved only after EndConnect succeeds, so an address that
                    // fails to connect is never written to the file.
                    using (System.IO.StreamWriter file = new System.IO.StreamWriter(@Filename))
                    {
                        file.Write(ConnectIP); file.Close();
                    }
                    // The stream gets its own 500 ms read and write timeouts, which CommandHandle
                    // relies on to stop a stalled exchange.
                    MyTCP_Stream = MyTCP_Client.GetStream();
                    MyTCP_Stream.ReadTimeout = 500;
                    MyTCP_Stream.WriteTimeout = 500;
                    
                    if (ConnectDevice())
                    {
                        autoConnect();
                    }
                    else
                    {
                        System.Windows.Forms.MessageBox.Show(ComSel.Text + " Connect Failed!");
                        autoDisconnect();
                    }
                }
                else
                {
                    autoDisconnect();
                }
            }
            catch (ArgumentNullException ane)
            {
                System.Windows.Forms.MessageBox.Show(ane.Message);
            }
            catch (SocketException se)
            {
                MyTCP_Client.Close();
                System.Windows.Forms.MessageBox.Show(se.Message);
            }
            catch (Exception ex)
            {
                MyTCP_Client.Close();
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Guard for commands that need a device; shows a short message and returns false when none
        /// is connected.
        /// </summary>
        public bool isConncet()
        {
            if (!DeviceOn)
            {
                ShowMessage("Device is not connected."); return false;
            }
            return true;
        }

        /// <summary>
        /// Returns false while the last status said the input is unstable; on the setup or advanced
        /// tab it also re-reads the status when idle, so a later call can pass once the input
        /// settles.
        /// </summary>
        public bool isStable()
        {
            if (!InputStable)
            {
                if (videoWallSetup.Visible || videoWallAdvanced.Visible)
                {
                    if (DeviceOn && !isBusy) { ConnectDevice(); }
                }
                ShowMessage("Input is not stable."); return false;
            }
            return true;
        }

        /// <summary>
        /// True means the input is NOT 4K; when Input4K is set it returns false and shows a message
        /// box only if asked to.
        /// </summary>
        public bool is4K2K(bool showmessage)
        {
            if (Input4K)
            {
                if (showmessage)
                {
                    System.Windows.Forms.MessageBox.Show("Not support 4K2K.");
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts only 1920x1080 or 3840x2160 input; any other size shows a message box and
        /// returns false.
        /// </summary>
        public bool is1080P()
        {
            if ((InputWidth == 1920 && InputHeight == 1080) || (InputWidth == 3840 && InputHeight == 2160))
            {
                return true;
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Only support 1920x1080.");
                return false;
            }
        }

        /// <summary>
        /// Sends Cmd and, when Count &gt; 0, waits up to TimeoutCnt × 100 ms for a reply; isBusy is
        /// held true for the whole exchange. It returns false on any exception, and on TCP also
        /// when the read length differs from the expected count.
        /// </summary>
        public bool CommandHandle(byte[] Cmd, ref byte[] Receive, int Count, int TimeoutCnt)
        {
            isBusy = true;
            try
            {
                int Timeout = TimeoutCnt;
                if (Net_RS232)
                {
                    // Stale bytes are discarded first so the reply that is read belongs to this
                    // command.
                    MySerialPort.DiscardInBuffer();
                    MySerialPort.Write(Cmd, 0, Cmd.Length);
                    if (Count == 0)
                    {
                        isBusy = false;
                        return true;
                    }
                    // The wait ends as soon as Count bytes are waiting; after TimeoutCnt polls
                    // Read is called anyway and may hit the 500 ms read timeout, which lands in
                    // the catch.
                    while ((MySerialPort.BytesToRead < Count) && (Timeout-- > 0)) { Thread.Sleep(100); }
                    MySerialPort.Read(Receive, 0, Count);

                    // For Count > 3 the first three bytes are dropped and Receive is replaced by a
                    // shorter array, so callers read the payload from index 0. For example, Count
                    // 20 into a 25-byte buffer gives a 22-byte array that starts with the fourth
                    // reply byte.
                    if (Count > 3)
                    {
                        byte[] d = new byte[Receive.Length - 3];
                        Array.Copy(Receive, 3, d, 0, d.Length);
                        Receive = d;
                    }
                }
                else
                {
                    // On TCP the expected length is reduced instead: 4 to 6 loses 3, and anything
                    // above 6 loses 6. For example, 20 → 14, 13 → 7, 7 → 1, 4 → 1, while 3 stays
                    // 3.
                    if((Count > 3) && (Count <= 6))
                    {
                        Count = Count - 3;
                    }
                    else if(Count > 6)
                    {
                        Count = Count - 6;
                    }
                    
                    MyTCP_Stream.Flush();
                    MyTCP_Stream.Write(Cmd, 0, Cmd.Length);
                    if (Count == 0)
                    {
                        isBusy = false;
                        return true;
                    }
                    // The TCP read fills from index 0 and is not shifted, so callers use the same
                    // indexes on both transports; a short or long read counts as failure.
                    while ((MyTCP_Client.Available < Count) && (Timeout-- > 0)) { Thread.Sleep(100); }
                    if (MyTCP_Stream.Read(Receive, 0, Receive.Length) != Count)
                    {
                        isBusy = false; return false;
                    }
                }
            }
            catch (System.IO.IOException) { isBusy = false; return false; }
            catch { isBusy = false; return false; }

            isBusy = false;
            return true;
        }

        /// <summary>
        /// Default layout used before the device has reported one: four equal quadrants in reading
        /// order (0 top-left, 1 top-right, 2 bottom-left, 3 bottom-right).
        /// </summary>
        public void InitialLayout()
        {
            for (int i = 0; i < 4; i++)
            {
                WALL[i].Width = InputWidth / 2;
                WALL[i].Height = InputHeight / 2;

                // A non-4K input reported 3840 or more wide is halved again. For example,
                // 3840x2160 gives 1920x1080 and then 960x540 per window, while 1920x1080 gives
                // 960x540 at once.
                if (!Input4K && InputWidth >= 3840)
                {
                    WALL[i].Width /= 2;
                    WALL[i].Height /= 2;
                }
            }

            WALL[0].HStart = 0;
            WALL[0].VStart = 0;
            WALL[0].HEnd = WALL[0].HStart + WALL[0].Width;
            WALL[0].VEnd = WALL[0].VStart + WALL[0].Height;

            // Windows 1 and 3 start one window-width to the right and windows 2 and 3 one
            // window-height down; for example, at 960x540 window 3 spans (960,540) to (1920,1080).
            WALL[1].HStart = WALL[1].Width;
            WALL[1].VStart = 0;
            WALL[1].HEnd = WALL[1].HStart + WALL[1].Width;
            WALL[1].VEnd = WALL[1].VStart + WALL[1].Height;

            WALL[2].HStart = 0;
            WALL[2].VStart = WALL[2].Height;
            WALL[2].HEnd = WALL[2].HStart + WALL[2].Width;
            WALL[2].VEnd = WALL[2].VStart + WALL[2].Height;

            WALL[3].HStart = WALL[3].Width;
            WALL[3].VStart = WALL[3].Height;
            WALL[3].HEnd = WALL[3].HStart + WALL[3].Width;
            WALL[3].VEnd = WALL[3].VStart + WALL[3].Height;
        }
        /// <summary>
        /// Status handshake: reads input state and size, rotation, mode and power, then the output
        /// resolution bytes and the down-scaling flag, and finally asks both layout forms to
        /// refresh. It returns false when the first reply does not start with 0xAA.
        /// </summary>
        public bool ConnectDevice()
        {
            if (busyFlag) return true;

            byte[] sendbuf = new byte[7] { 0x7A, 0xC1, 0x5F, 0x04, 0x04, 0x00, 0x08 };
            byte[] receive = new byte[25];
            // Count 20 with a one-second wait; receive starts zeroed, so a failed exchange leaves
            // receive[0] at 0 and the check below returns false.
            CommandHandle(sendbuf, ref receive, 20, 10);
            if (receive[0] != 0xAA) return false;

            InputStable = (receive[1] == 1);
            Input4K = (receive[2] == 0) ? false : true;
            // Sizes come as big-endian 16-bit pairs; for example, bytes 0x07 0x80 give 7 × 256 +
            // 128 = 1920.
            InputWidth = (receive[3] << 8) + receive[4];
            InputHeight = (receive[5] << 8) + receive[6];
            InputFreq = receive[7];
            RotationType = receive[8];
            VWMode = receive[9];
            PowerOn = (receive[11] == 1) ? true : false;
            Input4K_ = (receive[14] == 0) ? false : true;

            // A value of 3 in byte 2 forces the width to 3840 whatever the size bytes said.
            if (receive[2] == 3) InputWidth = 3840;
            RealWidth = InputWidth; RealHeight = InputHeight;

            // Rates from 51 to 60 are rounded to 60; for example, a reported 59 is stored as 60.
            if (InputFreq > 50 && InputFreq < 61) InputFreq = 60;

            // Quadrant defaults are built only on the first successful status, while WALL[0].Width
            // is still 0, so a layout later loaded from the device is not overwritten.
            if (WALL[0].Width == 0) InitialLayout();

            if (receive[0] == 0xAA)
            {
                // The same frame is reused with bytes 5 and 6 changed, and its first four payload
                // bytes are kept in OutputRes.
                sendbuf[5] = 0x04; sendbuf[6] = 0x00;
                CommandHandle(sendbuf, ref receive, 7, 10);
                OutputRes[0] = receive[0]; OutputRes[1] = receive[1]; OutputRes[2] = receive[2]; OutputRes[3] = receive[3];

                // A shorter 6-byte frame; the first payload byte equal to 1 means down-scaling is
                // on.
                sendbuf = new byte[6] { 0x7A, 0xC1, 0x5F, 0x04, 0xB7, 0x00 };
                CommandHandle(sendbuf, ref receive, 4, 10);
                downScaling4K = (receive[0] == 1) ? true : false;

                // With down-scaling on and a non-4K input reported 3840 or more wide, only
                // RealWidth/RealHeight are halved; the Input sizes keep the reported values.
                if (downScaling4K && !Input4K)
                {
                    if (RealWidth >= 3840) { RealWidth /= 2; RealHeight /= 2; }
                }

                videoWallSetup.SetDeviceStatus(); videoWallAdvanced.SetDeviceStatus();

                return true;
            }
            return false;
        }

        /// <summary>
        /// Returns num / 16 + 1, plus one more when num is an exact multiple of 16; for example, 20
        /// gives 2, and 16 gives 1 + 1 + 1 = 3.
        /// </summary>
        private static int split_block_num(int num)
        {
            int block_num = num / 16 + 1;
            int val = num % 16;

            if (val == 0)
                block_num += 1;

            return block_num;
        }

 

        /// <summary>
        /// Zero-pads the input up to whole 16-byte blocks and decrypts each block on its own
        /// through the native call; for example, 47 bytes become 3 blocks and a 48-byte result, so
        /// the output can be longer than the input.
        /// </summary>
        private byte[] Aes_Decrypt_All(byte[] data)
        {
            int block_num = data.Length / 16;
            if (data.Length % 16 != 0)
                block_num += 1;

            byte[] sub_data = new byte[16];
            byte[] dec_data = new byte[16 * block_num];

            // The copy leaves the padding bytes at zero, so the last partial block is processed
            // with zero fill.
            Array.Copy(data, dec_data, data.Length);

            for (var i = 0; i < block_num; i++)
            {
                Array.Copy(dec_data, i * 16, sub_data, 0, 16);

                Aes_Decrypt(sub_data);

                Array.Copy(sub_data, 0, dec_data, i * 16, 16);
            }

            return dec_data;
        }

        /// <summary>
        /// Mirror of Aes_Decrypt_All: zero-pads to whole blocks and encrypts block by block; the
        /// 11-byte discovery request becomes one 16-byte block.
        /// </summary>
        private byte[] Aes_Encrypt_All(byte[] data)
        {
            int block_num = data.Length / 16;
            if (data.Length % 16 != 0)
                block_num += 1;

            byte[] sub_data = new byte[16];
            byte[] enc_data = new byte[16 * block_num];

            Array.Copy(data, enc_data, data.Length);

            for (var i = 0; i < block_num; i++)
            {
                Array.Copy(enc_data, i * 16, sub_data, 0, 16);

                Aes_Encrypt(sub_data);

                Array.Copy(sub_data, 0, enc_data, i * 16, 16);
            }

            return enc_data;
        }

        /// <summary>
        /// Encrypts the message, sends it once to the IPv4 broadcast address on the given port,
        /// then clears earlier results, shows the wait cursor and starts the one-second timer that
        /// decides when discovery ends.
        /// </summary>
        private void BroadcastMessage(byte[] message, int port)
        {
            int block_num = 3;

            if (message.Length < 16)
                block_num = split_block_num(16);
            else
                block_num = split_block_num(message.Length);

            message = Aes_Encrypt_All(message);

            using (var udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                // Enable BroadCast
                udp.EnableBroadcast = true;
                udp.SetSocketOption(SocketOptionLevel.Socket, SocketOptionName.Broadcast, true);

                var remort_ep = new IPEndPoint(IPAddress.Broadcast, port);
                udp.SendTo(message, remort_ep);

                this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                BroadcastIP.Clear();
                timer_BroadcastUDP.Start();
            }
        }

        /// <summary>
        /// Thin wrapper that forwards every datagram to receivedAction; it blocks until the worker
        /// is cancelled.
        /// </summary>
        private void ReceiveBroadcastMessage(Action<EndPoint, byte[]> receivedAction, int port)
        {
            GetReceiveBroadcastMessage((ep, data) =>
            {
                receivedAction(ep, data);
            }, port);
        }

        /// <summary>
        /// Binds a UDP socket to all local addresses on the given port and polls it every 500 ms,
        /// handing each datagram on as an array of exactly the received length. It runs until
        /// CancelAsync sets CancellationPending, and leaving the using block frees the port for the
        /// next search.
        /// </summary>
        private void GetReceiveBroadcastMessage(Action<EndPoint, byte[]> receivedAction, int port)
        {
            // 創建UDP socket
            using (var udp = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp))
            {
                ArrayList sockets = new ArrayList();
                sockets.Add(udp);

                // 已udp綁定所有IP位定啓動監聽
                EndPoint remort_ep = new IPEndPoint(IPAddress.Any, port);
                udp.Bind(remort_ep);
                while (true)
                {
                    var data = new byte[1024];

                    if (udp.Available > 0)
                    {
                        // ReceiveFrom replaces remort_ep with the sender's endpoint, which is what
                        // receivedAction receives.
                        int recv = udp.ReceiveFrom(data, ref remort_ep);

                        byte[] received = new byte[recv];
                        Array.Copy(data, 0, received, 0, recv);

                        receivedAction(remort_ep, received);
                    }

                    if (Thread_BroadcastUDP.CancellationPending)
                        return;

                    Thread.Sleep(500);
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Background-worker body: decrypts each reply and, on the UI thread, turns type 0x00
        /// replies into list entries for matching devices.
        /// </summary>
        private void Thread_BroadcastUDP_DoWork(object sender, DoWorkEventArgs e)
        {
            ReceiveBroadcastMessage((ep, data) =>
            {
                /* aes decrypt */
                data = Aes_Decrypt_All(data);

                // Datagrams too short to hold the type byte at index 3 are dropped before going to
                // the UI thread.
                if (data.Length < 4) return;

                // Invoke runs the parsing on the UI thread, because it touches BroadcastIP (bound
                // to the picker list) and restarts a Windows Forms timer.
                this.Invoke((MethodInvoker)(() =>
                {
                    byte cmd = data[3];

                    switch (cmd)
                    {
                        //EthernetInformation
                        case 0x00:

                            // A type 0x00 reply needs at least 47 bytes, the last one read being
                            // index 46; decrypted lengths are whole 16-byte blocks, so a reply of
                            // 48 bytes or more passes.
                            if (data.Length < 47) break;

                            EthernetInformation eth_info = new EthernetInformation();
                            byte[] str_buf = new byte[16];

                            // Reply layout as read here: byte 4 mode flag, bytes 5–20 host name,
                            // 21–26 MAC, 27–30 IP, 31–34 mask, 35–38 gateway, 39–42 and 43–46 two
                            // DNS servers.
                            if (data[4] == 0x00) 
                            {
                                eth_info.IP_mode = false;
                            }
                            else 
                            { 
                                eth_info.IP_mode = true; 
                            }

                            eth_info.mac = string.Format("{0:X2}-{1:X2}-{2:X2}-{3:X2}-{4:X2}-{5:X2}",
                            data[21], data[22], data[23], data[24], data[25], data[26]);

                            eth_info.ip = string.Format("{0}.{1}.{2}.{3}", data[27], data[28], data[29], data[30]);

                            eth_info.mask = string.Format("{0}.{1}.{2}.{3}", data[31], data[32], data[33], data[34]);

                            eth_info.gateway = string.Format("{0}.{1}.{2}.{3}", data[35], data[36], data[37], data[38]);

                            eth_info.dns1 = string.Format("{0}.{1}.{2}.{3}", data[39], data[40], data[41], data[42]);

                            eth_info.dns2 = string.Format("{0}.{1}.{2}.{3}", data[43], data[44], data[45], data[46]);

                            for (int i = 0; i < 16; i++) str_buf[i] = data[5 + i];
                            // All 16 name bytes are decoded, trailing padding included; only a
                            // substring match is tested below, so padding does not matter.
                            eth_info.hostName = Encoding.ASCII.GetString(str_buf);

                            if (eth_info.hostName.IndexOf(BroadcastKeyWord) >= 0)
                            {
                                string device_entry = "MAC:" + eth_info.mac + ", IP:" + eth_info.ip;
                                // Duplicates are skipped so a device that answers twice appears
                                // once in the picker.
                                if (!BroadcastIP.Contains(device_entry)) BroadcastIP.Add(device_entry);
                            }

                            // Each type 0x00 reply restarts the one-second timer, so discovery
                            // ends one second after the last such reply rather than one second
                            // after the broadcast.
                            timer_BroadcastUDP.Stop();
                            timer_BroadcastUDP.Start();

                            break;
                        default:
                            break;
                    }
                }));
            }, BroadcastRxPort);
        }
        /// <summary>
        /// Ends discovery: stops the listener, then shows a failure message for no devices,
        /// connects directly for exactly one, or opens a modal picker for several.
        /// </summary>
        private void timer_BroadcastUDP_Tick(object sender, EventArgs e)
        {
            timer_BroadcastUDP.Stop();
            this.Cursor = System.Windows.Forms.Cursors.Default;

            if (Thread_BroadcastUDP.IsBusy)
                Thread_BroadcastUDP.CancelAsync();

            if (BroadcastIP.Count == 0)
            {
                MessageBox.Show("Broadcast Failed.");
            }
            else if (BroadcastIP.Count > 1)
            {
                // The picker is a borderless 250×97 form: a title label, a list bound to
                // BroadcastIP, and Cancel/Connect buttons side by side along the bottom.
                FormMAC = new Form();
                FormMAC.Size = new Size(250, 97);
                FormMAC.FormBorderStyle = FormBorderStyle.None;
                FormMAC.StartPosition = FormStartPosition.CenterParent;

                ListMAC = new ListBox();
                ListMAC.DoubleClick += new EventHandler(ListMAC_DoubleClick);
                ListMAC.Click += new EventHandler(ListMAC_Click);
                ListMAC.Size = new Size(250, 60);
                ListMAC.IntegralHeight = true;
                ListMAC.DataSource = BroadcastIP;
                ListMAC.Location = new Point(0, 20);

                LabelMsg = new Label();
                LabelMsg.Text = "Choose one to connect.";
                LabelMsg.Font = new Font("Calibri", 10, FontStyle.Regular);
                LabelMsg.Size = new Size(250, 20);
                LabelMsg.TextAlign = ContentAlignment.MiddleCenter;
                LabelMsg.BackColor = Color.SteelBlue;
                LabelMsg.ForeColor = Color.White;

                BtnCal = new Button();
                BtnCal.Text = "Cancel";
                BtnCal.Size = new Size(125, 25);
                BtnCal.Location = new Point(0, 72);
                BtnCal.FlatStyle = FlatStyle.Flat;
                BtnCal.Click += new EventHandler(Btn_Click);

                BtnCon = new Button();
                BtnCon.Text = "Connect";
                BtnCon.Size = new Size(126, 25);
                BtnCon.Location = new Point(124, 72);
                BtnCon.FlatStyle = FlatStyle.Flat;
                BtnCon.Click += new EventHandler(Btn_Click);

                FormMAC.Controls.Add(LabelMsg);
                FormMAC.Controls.Add(ListMAC);
                FormMAC.Controls.Add(BtnCal);
                FormMAC.Controls.Add(BtnCon);

                LabelMsg.Text = "Choose one to connect. (" + "1/" + BroadcastIP.Count + ")";

                FormMAC.ShowDialog();
            }
            else
            {
                // The MAC part holds only hex digits and hyphens, so the first "IP" is the label;
                // +3 skips "IP:" and leaves the dotted address.
                ConnectIP = BroadcastIP[0].Substring(BroadcastIP[0].IndexOf("IP") + 3);

                ConnectEthernet();
            }
        }

        /// <summary>
        /// Double-click is a shortcut for Connect: takes the selected entry's address the same way
        /// as the single-device case, closes the picker and connects.
        /// </summary>
        private void ListMAC_DoubleClick(object sender, EventArgs e)
        {
            ConnectIP = BroadcastIP[ListMAC.SelectedIndex].Substring(BroadcastIP[ListMAC.SelectedIndex].IndexOf("IP") + 3);
            FormMAC.Close();

            FormMAC = null;

            ConnectEthernet();
        }

        /// <summary>
        /// Keeps the "(n/total)" counter in the title label in step with the selection.
        /// </summary>
        private void ListMAC_Click(object sender, EventArgs e)
        {
            LabelMsg.Text = "Choose one to connect. (" + (ListMAC.SelectedIndex + 1) + "/" + BroadcastIP.Count + ")";
        }

        /// <summary>
        /// Shared handler for the picker buttons: Cancel only closes the picker, while Connect
        /// parses the selected entry's address and connects.
        /// </summary>
        private void Btn_Click(object sender, EventArgs e)
        {
            Button Btn = (Button)sender;
            if (Btn == BtnCal)
            {
                FormMAC.Close();

                FormMAC = null;
            }
            else if (Btn == BtnCon)
            {
                ConnectIP = BroadcastIP[ListMAC.SelectedIndex].Substring(BroadcastIP[ListMAC.SelectedIndex].IndexOf("IP") + 3);
                FormMAC.Close();

                FormMAC = null;

                ConnectEthernet();
            }
        }

        #endregion

        #region Tab

        /// <summary>
        /// Tab switching for the five left-side buttons: resets all five to their normal images,
        /// hides every child form except the target, then shows the target form and gives its
        /// button the selected image.
        /// </summary>
        private void Btn_ChangeForm_Click(object sender, EventArgs e)
        {
            Button Btn = (Button)sender;

            if (VersionIndex == 0)
            {
                Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup;
                Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes;
                Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes;
                Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain;
                Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System;
            }
            else if (VersionIndex == 1)
            {
                Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup_telvarex;
                Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes_telvarex;
                Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes_telvarex;
                Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain_telvarex;
                Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System_telvarex;
            }
            else if (VersionIndex == 2)
            {
                Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup_syrovex;
                Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes_syrovex;
                Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes_syrovex;
                Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain_syrovex;
                Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System_syrovex;
            }

            //Close other form
            if (Btn != Btn_Setup) videoWallSetup.Visible = false;
            // Both advanced buttons share one form, so these two lines hide it for either advanced
            // button too; the matching branch below makes it visible again.
            if (Btn != Btn_Advanced) videoWallAdvanced.Visible = false;
            if (Btn != Btn_Advanced_Vertical) videoWallAdvanced.Visible = false;
            if (Btn != Btn_Daisy) videoWallDaisy.Visible = false;
            if (Btn != Btn_System) vdeoWallSystem.Visible = false;

            // Setup and both advanced tabs call SetDeviceStatus before being shown, so they
            // display the latest status; daisy chain and system are only made visible.
            if (Btn == Btn_Setup)
            {
                videoWallSetup.SetDeviceStatus();
                videoWallSetup.Visible = true;

                if (VersionIndex == 0)
                {
                    Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup_S;
                }
                else if (VersionIndex == 1)
                {
                    Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup_S_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup_S_syrovex;
                }
            }
            else if (Btn == Btn_Advanced)
            {
                videoWallAdvanced.SetDeviceStatus();
                videoWallAdvanced.Visible = true;
                WallAdvancedType = false;

                if (VersionIndex == 0)
                {
                    Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes_S;
                }
                else if (VersionIndex == 1)
                {
                    Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes_S_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes_S_syrovex;
                }
            }
            else if (Btn == Btn_Advanced_Vertical)
            {
                videoWallAdvanced.SetDeviceStatus();
                videoWallAdvanced.Visible = true;
                WallAdvancedType = true;
                
                if (VersionIndex == 0)
                {
                    Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes_S;
                }
                else if (VersionIndex == 1)
                {
                    Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes_S_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes_S_syrovex;
                }
            }
            else if (Btn == Btn_Daisy)
            {
                videoWallDaisy.Visible = true;

                if (VersionIndex == 0)
                {
                    Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain_S;

                }
                else if (VersionIndex == 1)
                {
                    Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain_S_telvarex;

                }
                else if (VersionIndex == 2)
                {
                    Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain_S_syrovex;

                }
            }
            else if (Btn == Btn_System)
            {
                vdeoWallSystem.Visible = true;

                if (VersionIndex == 0)
                {
                    Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System_S;
                }
                else if (VersionIndex == 1)
                {
                    Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System_S_telvarex;
                }
                else if (VersionIndex == 2)
                {
                    Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System_S_syrovex;
                }
            }

            // Runs on every tab change, so the advanced form always holds the last horizontal or
            // vertical choice even while hidden.
            videoWallAdvanced.SetVisableWallArrayGroup(WallAdvancedType);
        }
        #endregion

#region Layout
        /// <summary>
        /// Reads window rectangles from the device into WALL and asks both layout forms to repaint:
        /// an index below 4 reads just that window, and any other value reads all four in order.
        /// </summary>
        public void UpdatedLayout(byte index)
        {
            // Byte 5 is 0x09 + 0x10 = 0x19, and byte 6 carries the window index.
            byte[] sendbuf = new byte[7] { 0x7A, 0xC1, 0x5F, 0x04, 0x04, 0x09 + 0x10, 0x00 };
            byte[] receive = new byte[25];

            if (index < 4)
            {
                sendbuf[6] = index;
                // Count 13: the serial path drops 3 prefix bytes and TCP expects 7, so on both
                // paths the reply starts at receive[0].
                CommandHandle(sendbuf, ref receive, 13, 10);

                if (receive[0] == 0xAA)
                {
                    // Corners are big-endian 16-bit values and the size is end minus start; for
                    // example, HStart bytes 0x03 0xC0 = 960 and HEnd bytes 0x07 0x80 = 1920 give
                    // Width 960. A reply that does not start with 0xAA leaves the window
                    // unchanged.
                    WALL[index].HStart = (receive[1] << 8) + receive[2];
                    WALL[index].VStart = (receive[3] << 8) + receive[4];
                    WALL[index].HEnd = (receive[5] << 8) + receive[6];
                    WALL[index].VEnd = (receive[7] << 8) + receive[8];
                    WALL[index].Width = WALL[index].HEnd - WALL[index].HStart;
                    WALL[index].Height = WALL[index].VEnd - WALL[index].VStart;
                    WALL[index].Rotation = receive[9];
                }

                videoWallSetup.rePaintLayout(index);
                videoWallAdvanced.rePaintLayout(index);
            }
            else
            {
                for (byte i = 0; i < 4; i++)
                {
                    sendbuf[6] = i;
                    CommandHandle(sendbuf, ref receive, 13, 10);

                    if (receive[0] == 0xAA)
                    {
                        WALL[i].HStart = (receive[1] << 8) + receive[2];
                        WALL[i].VStart = (receive[3] << 8) + receive[4];
                        WALL[i].HEnd = (receive[5] << 8) + receive[6];
                        WALL[i].VEnd = (receive[7] << 8) + receive[8];
                        WALL[i].Width = WALL[i].HEnd - WALL[i].HStart;
                        WALL[i].Height = WALL[i].VEnd - WALL[i].VStart;
                        WALL[i].Rotation = receive[9];
                        // The message label keeps only the latest text, so after the loop it shows
                        // the result of window 3.
                        ShowMessage("Updated layout success.");
                    }
                    else
                    {
                        ShowMessage("Updated layout failed.");
                    }

                    // In this mode, or when the advanced form's press1x3_R is set, window 3 is
                    // forced to cover the whole real input. The check runs after every read, so it
                    // also replaces the values just read for window 3.
                    if ((RotationType == 3 && VWMode == 240) || videoWallAdvanced.press1x3_R)
                    {
                        WALL[3].HStart = 0;
                        WALL[3].VStart = 0;
                        WALL[3].HEnd = RealWidth;
                        WALL[3].VEnd = RealHeight;
                        WALL[3].Width = WALL[3].HEnd - WALL[3].HStart;
                        WALL[3].Height = WALL[3].VEnd - WALL[3].VStart;
                    }

                    videoWallSetup.rePaintLayout(i);
                    videoWallAdvanced.rePaintLayout(i);
                }
            }
        }
#endregion
        /// <summary>
        /// Polls the device status while the setup or advanced tab is showing, a device is
        /// connected and no exchange is running; the interval is 10 seconds as set in
        /// InitializeComponent.
        /// </summary>
        private void timer_DeviceStatus_Tick(object sender, EventArgs e)
        {
            if (videoWallSetup.Visible || videoWallAdvanced.Visible)
            {
                if (DeviceOn && !isBusy)
                {
                    if (!ConnectDevice())
                    {
                        ShowMessage("Device disconnectd!");
                    }
                }
            }
        }

        /// <summary>
        /// Control fields created and wired in InitializeComponent.
        /// </summary>
        private System.IO.Ports.SerialPort MySerialPort;
        private System.Windows.Forms.PictureBox open_button;
        private System.Windows.Forms.ComboBox ComSel;
        private System.Windows.Forms.Button Btn_RS232;
        private System.Windows.Forms.Button Btn_Net;
        private System.ComponentModel.BackgroundWorker Thread_BroadcastUDP;
        private System.Windows.Forms.Timer timer_BroadcastUDP;
        private System.Windows.Forms.Button Btn_Setup;
        private System.Windows.Forms.Button Btn_Daisy;
        private System.Windows.Forms.Button Btn_System;
        private System.Windows.Forms.Timer timer_DeviceStatus;
        private System.Windows.Forms.Button Btn_Power;
        private System.Windows.Forms.Timer timer_Message;
        private System.Windows.Forms.Label LB_Message;
        private System.Windows.Forms.Button Btn_Advanced_Vertical;
        private System.Windows.Forms.Button Btn_Advanced;

        static Converter_Form()
        {
        }
        /// <summary>
        /// Holds the fields parsed from one discovery reply; only the MAC and IP end up in
        /// BroadcastIP, and the object is dropped afterwards.
        /// </summary>
        public class EthernetInformation
        {
            public bool IP_mode { get; set; }
            public string mac { get; set; }
            public string ip { get; set; }
            public string mask { get; set; }
            public string gateway { get; set; }
            public string dns1 { get; set; }
            public string dns2 { get; set; }
            public byte PID_major { get; set; }
            public byte PID_minor { get; set; }
            public string modelName { get; set; }
            public string hostName { get; set; }
        }
        /// <summary>
        /// Delegate used by ShowMessage to call itself back on the UI thread.
        /// </summary>
        public delegate void SetText(string text);
        /// <summary>
        /// Fires three seconds after the last ShowMessage and clears the label; stopping the timer
        /// makes it a one-shot.
        /// </summary>
        private void timer_Message_Tick(object sender, EventArgs e)
        {
            timer_Message.Stop();
            LB_Message.Text = "";
        }

        /// <summary>
        /// Label顯示外部事件呼叫
        /// </summary>
        /// <param name="text"></param>
        public void ShowMessage(string text)
        {
            // From a non-UI thread the call is queued with BeginInvoke and returns at once; the
            // text is set later on the UI thread.
            if (LB_Message.InvokeRequired)
            {
                SetText st = new SetText(ShowMessage);
                this.BeginInvoke(st, new object[] { text });
            }
            else
            {
                // Restarting the timer lets each new message stay a full three seconds even if an
                // earlier one was still showing.
                timer_Message.Stop();
                timer_Message.Start();
                LB_Message.Text = text;

            }
        }

        /// <summary>
        /// Works from any focused control because KeyPreview is on: Ctrl+U opens the advanced
        /// form's custom layout, and Escape asks for confirmation before closing the window.
        /// </summary>
        private void Converter_Form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.U && e.Control)
            {
                videoWallAdvanced.ShowCustonLayout();
            }

            if (e.KeyCode == Keys.Escape)
            {
                if (MessageBox.Show("Close software?", "Close", MessageBoxButtons.OKCancel) == System.Windows.Forms.DialogResult.OK)
                {
                    this.Close();
                }
            }
        }
    }
}
