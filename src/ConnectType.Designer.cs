namespace SerialCom
{
    partial class ConnectType
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.IPAddress = new IPAddressControlLib.IPAddressControl();
            this.CB_ComSel = new System.Windows.Forms.ComboBox();
            this.ComPortTimer = new System.Windows.Forms.Timer(this.components);
            this.CB_BroadcastUDP = new System.Windows.Forms.CheckBox();
            this.Btn_Connect = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // IPAddress
            // 
            this.IPAddress.AllowInternalTab = false;
            this.IPAddress.AutoHeight = true;
            this.IPAddress.BackColor = System.Drawing.SystemColors.Window;
            this.IPAddress.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.IPAddress.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.IPAddress.Font = new System.Drawing.Font("Calibri", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IPAddress.ForeColor = System.Drawing.Color.Black;
            this.IPAddress.Location = new System.Drawing.Point(32, 8);
            this.IPAddress.MinimumSize = new System.Drawing.Size(99, 23);
            this.IPAddress.Name = "IPAddress";
            this.IPAddress.ReadOnly = false;
            this.IPAddress.Size = new System.Drawing.Size(146, 23);
            this.IPAddress.TabIndex = 4;
            this.IPAddress.Text = "192.168.1.1";
            // 
            // CB_ComSel
            // 
            this.CB_ComSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CB_ComSel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.CB_ComSel.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.CB_ComSel.FormattingEnabled = true;
            this.CB_ComSel.Location = new System.Drawing.Point(48, 14);
            this.CB_ComSel.Name = "CB_ComSel";
            this.CB_ComSel.Size = new System.Drawing.Size(121, 22);
            this.CB_ComSel.TabIndex = 6;
            // 
            // ComPortTimer
            // 
            this.ComPortTimer.Enabled = true;
            this.ComPortTimer.Interval = 1000;
            this.ComPortTimer.Tick += new System.EventHandler(this.ComPortTimer_Tick);
            // 
            // CB_BroadcastUDP
            // 
            this.CB_BroadcastUDP.AutoSize = true;
            this.CB_BroadcastUDP.Location = new System.Drawing.Point(68, 34);
            this.CB_BroadcastUDP.Name = "CB_BroadcastUDP";
            this.CB_BroadcastUDP.Size = new System.Drawing.Size(80, 18);
            this.CB_BroadcastUDP.TabIndex = 7;
            this.CB_BroadcastUDP.Text = "Broadcast";
            this.CB_BroadcastUDP.UseVisualStyleBackColor = true;
            // 
            // Btn_Connect
            // 
            this.Btn_Connect.BackColor = System.Drawing.Color.Transparent;
            this.Btn_Connect.BackgroundImage = global::SerialCom.Properties.Resources.Connect;
            this.Btn_Connect.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Connect.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.Btn_Connect.FlatAppearance.BorderSize = 0;
            this.Btn_Connect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Connect.Location = new System.Drawing.Point(48, 53);
            this.Btn_Connect.Name = "Btn_Connect";
            this.Btn_Connect.Size = new System.Drawing.Size(118, 33);
            this.Btn_Connect.TabIndex = 5;
            this.Btn_Connect.UseVisualStyleBackColor = false;
            this.Btn_Connect.Click += new System.EventHandler(this.Btn_Connect_Click);
            // 
            // ConnectType
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(205, 89);
            this.Controls.Add(this.CB_BroadcastUDP);
            this.Controls.Add(this.CB_ComSel);
            this.Controls.Add(this.Btn_Connect);
            this.Controls.Add(this.IPAddress);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "ConnectType";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "ConnectType";
            this.Load += new System.EventHandler(this.ConnectType_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private IPAddressControlLib.IPAddressControl IPAddress;
        private System.Windows.Forms.Button Btn_Connect;
        private System.Windows.Forms.ComboBox CB_ComSel;
        private System.Windows.Forms.Timer ComPortTimer;
        private System.Windows.Forms.CheckBox CB_BroadcastUDP;
    }
}
