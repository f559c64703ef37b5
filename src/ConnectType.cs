/*
 * Shows a small dialog where the user picks a serial port or an IPv4 address, depending on the
 * owner form's Net_RS232 flag, and writes that choice back to the owner before closing with OK. On
 * load it reads the owner's settings, fills the port list and hides the controls of the mode not
 * in use. A one-second timer polls the port names and rebuilds the list when they change. The
 * caller reads the broadcast checkbox through getBroadcastStatus.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.IO.Ports;
using System.Linq;

namespace SerialCom
{
    public partial class ConnectType : Form
    {
        private Converter_Form FormParent;
        private Object[] Group_Port;
        public ConnectType()
        {
            InitializeComponent();
        }

        private void Btn_Connect_Click(object sender, EventArgs e)
        {
            if (FormParent.Net_RS232 == true)
            {
                FormParent.ComPort = CB_ComSel.Text;
            }
            else
            {
                byte[] Connect_IP = IPAddress.GetAddressBytes();
                // Copies into the owner's existing ConnectIP_Byte array, so that array must hold
                // at least four elements or Array.Copy throws.
                Array.Copy(Connect_IP, FormParent.ConnectIP_Byte, 4);
                FormParent.ConnectIP = Connect_IP[0].ToString() + "." + Connect_IP[1].ToString() + "." + Connect_IP[2].ToString() + "." + Connect_IP[3].ToString();
            }
            

            // On a modal form, setting DialogResult closes the dialog and makes ShowDialog return
            // OK.
            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void ConnectType_Load(object sender, EventArgs e)
        {
            // The dialog must be shown with a Converter_Form as its Owner, or this cast throws.
            FormParent = (Converter_Form)this.Owner;
            IPAddress.Text = FormParent.ConnectIP;
            // Keeps this snapshot so each timer tick can compare against it.
            Group_Port = SerialPort.GetPortNames();
            CB_ComSel.Items.AddRange(Group_Port);
            if(CB_ComSel.Items.Count != 0)
            {
                CB_ComSel.SelectedIndex = 0;
            }
            else
            {
                CB_ComSel.SelectedIndex = -1;
            }


            if (FormParent.Net_RS232 == true)
            {
                this.Text = "Serial";
                this.IPAddress.Visible = false;
                this.CB_BroadcastUDP.Visible = false;
                this.Btn_Connect.Location = new System.Drawing.Point(48, 45);
            }
            else
            {
                this.Text = "Network";
                this.CB_ComSel.Visible = false;
            }
        }

        private void ComPortTimer_Tick(object sender, EventArgs e)
        {
            SerialComDetect();
        }

        void SerialComDetect()
        {
            // Any exception while polling is swallowed, so a tick never throws.
            try
            {
                Object[] Current_Port;
                Current_Port = SerialPort.GetPortNames();

                // Only a change in the ports rebuilds the list, and a rebuild reselects
                // the first port, discarding the user's pick.
                if (Group_Port.SequenceEqual(Current_Port)) return;

                CB_ComSel.Items.Clear();
                CB_ComSel.Items.AddRange(Current_Port);
                Group_Port = Current_Port;
                if (CB_ComSel.Items.Count != 0)
                {
                    CB_ComSel.SelectedIndex = 0;
                }
                else
                {
                    CB_ComSel.SelectedIndex = -1;
                }
            }
            catch
            {

            }
        }

        public bool getBroadcastStatus()
        {
            return CB_BroadcastUDP.Checked;
             
        }
    }
}
