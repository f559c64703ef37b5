namespace SerialCom
{
    partial class Converter_Form
    {
        /// <summary>
        /// 設計師所需的變數。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// 此為設計師支援所需的方法 - 請勿使用程式碼編輯器修改
        /// 此方法的內容。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Converter_Form));
            this.ComSel = new System.Windows.Forms.ComboBox();
            this.MySerialPort = new System.IO.Ports.SerialPort(this.components);
            this.Thread_BroadcastUDP = new System.ComponentModel.BackgroundWorker();
            this.timer_BroadcastUDP = new System.Windows.Forms.Timer(this.components);
            this.Btn_Setup = new System.Windows.Forms.Button();
            this.Btn_Daisy = new System.Windows.Forms.Button();
            this.Btn_System = new System.Windows.Forms.Button();
            this.timer_DeviceStatus = new System.Windows.Forms.Timer(this.components);
            this.Btn_Power = new System.Windows.Forms.Button();
            this.Btn_Net = new System.Windows.Forms.Button();
            this.Btn_RS232 = new System.Windows.Forms.Button();
            this.open_button = new System.Windows.Forms.PictureBox();
            this.timer_Message = new System.Windows.Forms.Timer(this.components);
            this.LB_Message = new System.Windows.Forms.Label();
            this.Btn_Advanced_Vertical = new System.Windows.Forms.Button();
            this.Btn_Advanced = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.open_button)).BeginInit();
            this.SuspendLayout();
            // 
            // ComSel
            // 
            this.ComSel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ComSel.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ComSel.FormattingEnabled = true;
            this.ComSel.Location = new System.Drawing.Point(6, 70);
            this.ComSel.Name = "ComSel";
            this.ComSel.Size = new System.Drawing.Size(61, 22);
            this.ComSel.TabIndex = 21;
            this.ComSel.Visible = false;
            // 
            // Thread_BroadcastUDP
            // 
            this.Thread_BroadcastUDP.WorkerSupportsCancellation = true;
            this.Thread_BroadcastUDP.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Thread_BroadcastUDP_DoWork);
            // 
            // timer_BroadcastUDP
            // 
            this.timer_BroadcastUDP.Interval = 1000;
            this.timer_BroadcastUDP.Tick += new System.EventHandler(this.timer_BroadcastUDP_Tick);
            // 
            // Btn_Setup
            // 
            this.Btn_Setup.BackgroundImage = global::SerialCom.Properties.Resources.Basic_Setup_S;
            this.Btn_Setup.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Setup.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Setup.FlatAppearance.BorderSize = 0;
            this.Btn_Setup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Setup.ForeColor = System.Drawing.SystemColors.ButtonShadow;
            this.Btn_Setup.Location = new System.Drawing.Point(10, 142);
            this.Btn_Setup.Name = "Btn_Setup";
            this.Btn_Setup.Size = new System.Drawing.Size(143, 31);
            this.Btn_Setup.TabIndex = 25;
            this.Btn_Setup.UseVisualStyleBackColor = true;
            this.Btn_Setup.Click += new System.EventHandler(this.Btn_ChangeForm_Click);
            // 
            // Btn_Daisy
            // 
            this.Btn_Daisy.BackgroundImage = global::SerialCom.Properties.Resources.Daisy_Chain;
            this.Btn_Daisy.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Daisy.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Daisy.FlatAppearance.BorderSize = 0;
            this.Btn_Daisy.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Daisy.Location = new System.Drawing.Point(10, 235);
            this.Btn_Daisy.Name = "Btn_Daisy";
            this.Btn_Daisy.Size = new System.Drawing.Size(143, 31);
            this.Btn_Daisy.TabIndex = 27;
            this.Btn_Daisy.UseVisualStyleBackColor = true;
            this.Btn_Daisy.Click += new System.EventHandler(this.Btn_ChangeForm_Click);
            // 
            // Btn_System
            // 
            this.Btn_System.BackgroundImage = global::SerialCom.Properties.Resources.System;
            this.Btn_System.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_System.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_System.FlatAppearance.BorderSize = 0;
            this.Btn_System.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_System.Location = new System.Drawing.Point(10, 266);
            this.Btn_System.Name = "Btn_System";
            this.Btn_System.Size = new System.Drawing.Size(143, 31);
            this.Btn_System.TabIndex = 28;
            this.Btn_System.UseVisualStyleBackColor = true;
            this.Btn_System.Click += new System.EventHandler(this.Btn_ChangeForm_Click);
            // 
            // timer_DeviceStatus
            // 
            this.timer_DeviceStatus.Enabled = true;
            this.timer_DeviceStatus.Interval = 10000;
            this.timer_DeviceStatus.Tick += new System.EventHandler(this.timer_DeviceStatus_Tick);
            // 
            // Btn_Power
            // 
            this.Btn_Power.BackColor = System.Drawing.Color.Transparent;
            this.Btn_Power.BackgroundImage = global::SerialCom.Properties.Resources.Power;
            this.Btn_Power.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Power.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Power.FlatAppearance.BorderSize = 0;
            this.Btn_Power.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.Btn_Power.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.Btn_Power.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Power.Location = new System.Drawing.Point(711, 30);
            this.Btn_Power.Name = "Btn_Power";
            this.Btn_Power.Size = new System.Drawing.Size(38, 38);
            this.Btn_Power.TabIndex = 29;
            this.Btn_Power.UseVisualStyleBackColor = false;
            this.Btn_Power.Click += new System.EventHandler(this.Btn_Conncet_Click);
            // 
            // Btn_Net
            // 
            this.Btn_Net.BackColor = System.Drawing.Color.Transparent;
            this.Btn_Net.BackgroundImage = global::SerialCom.Properties.Resources.Ethernet;
            this.Btn_Net.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Net.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Net.FlatAppearance.BorderSize = 0;
            this.Btn_Net.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.Btn_Net.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.Btn_Net.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Net.Location = new System.Drawing.Point(823, 30);
            this.Btn_Net.Name = "Btn_Net";
            this.Btn_Net.Size = new System.Drawing.Size(38, 38);
            this.Btn_Net.TabIndex = 24;
            this.Btn_Net.UseVisualStyleBackColor = false;
            this.Btn_Net.Click += new System.EventHandler(this.Btn_Conncet_Click);
            // 
            // Btn_RS232
            // 
            this.Btn_RS232.BackColor = System.Drawing.Color.Transparent;
            this.Btn_RS232.BackgroundImage = global::SerialCom.Properties.Resources.USB;
            this.Btn_RS232.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_RS232.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_RS232.FlatAppearance.BorderSize = 0;
            this.Btn_RS232.FlatAppearance.MouseDownBackColor = System.Drawing.Color.White;
            this.Btn_RS232.FlatAppearance.MouseOverBackColor = System.Drawing.Color.White;
            this.Btn_RS232.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_RS232.Location = new System.Drawing.Point(767, 30);
            this.Btn_RS232.Name = "Btn_RS232";
            this.Btn_RS232.Size = new System.Drawing.Size(38, 38);
            this.Btn_RS232.TabIndex = 23;
            this.Btn_RS232.UseVisualStyleBackColor = false;
            this.Btn_RS232.Click += new System.EventHandler(this.Btn_Conncet_Click);
            // 
            // open_button
            // 
            this.open_button.BackColor = System.Drawing.Color.White;
            this.open_button.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.open_button.Cursor = System.Windows.Forms.Cursors.Hand;
            this.open_button.Image = global::SerialCom.Properties.Resources.Open;
            this.open_button.Location = new System.Drawing.Point(73, 70);
            this.open_button.Name = "open_button";
            this.open_button.Size = new System.Drawing.Size(56, 21);
            this.open_button.TabIndex = 22;
            this.open_button.TabStop = false;
            this.open_button.Visible = false;
            this.open_button.Click += new System.EventHandler(this.open_button_Click);
            // 
            // timer_Message
            // 
            this.timer_Message.Interval = 3000;
            this.timer_Message.Tick += new System.EventHandler(this.timer_Message_Tick);
            // 
            // LB_Message
            // 
            this.LB_Message.AutoSize = true;
            this.LB_Message.BackColor = System.Drawing.Color.Transparent;
            this.LB_Message.ForeColor = System.Drawing.Color.Red;
            this.LB_Message.Location = new System.Drawing.Point(413, 30);
            this.LB_Message.Name = "LB_Message";
            this.LB_Message.Size = new System.Drawing.Size(0, 14);
            this.LB_Message.TabIndex = 30;
            // 
            // Btn_Advanced_Vertical
            // 
            this.Btn_Advanced_Vertical.BackgroundImage = global::SerialCom.Properties.Resources.Vercital_Screen_VW_Modes;
            this.Btn_Advanced_Vertical.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Advanced_Vertical.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Advanced_Vertical.FlatAppearance.BorderSize = 0;
            this.Btn_Advanced_Vertical.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Advanced_Vertical.Location = new System.Drawing.Point(10, 204);
            this.Btn_Advanced_Vertical.Name = "Btn_Advanced_Vertical";
            this.Btn_Advanced_Vertical.Size = new System.Drawing.Size(143, 31);
            this.Btn_Advanced_Vertical.TabIndex = 31;
            this.Btn_Advanced_Vertical.UseVisualStyleBackColor = true;
            this.Btn_Advanced_Vertical.Click += new System.EventHandler(this.Btn_ChangeForm_Click);
            // 
            // Btn_Advanced
            // 
            this.Btn_Advanced.BackgroundImage = global::SerialCom.Properties.Resources.Horizontal_Screen_VW_Modes;
            this.Btn_Advanced.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_Advanced.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.Btn_Advanced.FlatAppearance.BorderSize = 0;
            this.Btn_Advanced.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_Advanced.Location = new System.Drawing.Point(10, 173);
            this.Btn_Advanced.Name = "Btn_Advanced";
            this.Btn_Advanced.Size = new System.Drawing.Size(143, 31);
            this.Btn_Advanced.TabIndex = 26;
            this.Btn_Advanced.UseVisualStyleBackColor = true;
            this.Btn_Advanced.Click += new System.EventHandler(this.Btn_ChangeForm_Click);
            // 
            // Converter_Form
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::SerialCom.Properties.Resources.BG_VW_1404ZH_C;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(885, 592);
            this.Controls.Add(this.Btn_Advanced_Vertical);
            this.Controls.Add(this.LB_Message);
            this.Controls.Add(this.Btn_Power);
            this.Controls.Add(this.Btn_System);
            this.Controls.Add(this.Btn_Daisy);
            this.Controls.Add(this.Btn_Advanced);
            this.Controls.Add(this.Btn_Setup);
            this.Controls.Add(this.Btn_Net);
            this.Controls.Add(this.Btn_RS232);
            this.Controls.Add(this.open_button);
            this.Controls.Add(this.ComSel);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "Converter_Form";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Video Wall 4K60";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Converter_Form_Closed);
            this.Load += new System.EventHandler(this.Converter_Form_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Converter_Form_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.open_button)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
