namespace SerialCom
{
    partial class VideoWallSetup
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
            this.GB_Status = new System.Windows.Forms.GroupBox();
            this.LB_InputStable = new System.Windows.Forms.Label();
            this.LB_Resolution = new System.Windows.Forms.Label();
            this.LB_Frequency = new System.Windows.Forms.Label();
            this.LB_Input4K = new System.Windows.Forms.Label();
            this.LB_Power = new System.Windows.Forms.Label();
            this.PB_Layout = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Layout)).BeginInit();
            this.GB_Status.SuspendLayout();
            this.SuspendLayout();
            // 
            // GB_Status
            // 
            this.GB_Status.Controls.Add(this.LB_InputStable);
            this.GB_Status.Controls.Add(this.LB_Resolution);
            this.GB_Status.Controls.Add(this.LB_Frequency);
            this.GB_Status.Controls.Add(this.LB_Input4K);
            this.GB_Status.Controls.Add(this.LB_Power);
            this.GB_Status.Location = new System.Drawing.Point(10, 10);
            this.GB_Status.Name = "GB_Status";
            this.GB_Status.Size = new System.Drawing.Size(690, 60);
            this.GB_Status.TabIndex = 0;
            this.GB_Status.TabStop = false;
            this.GB_Status.Text = "Device Status";
            // 
            // LB_InputStable
            // 
            this.LB_InputStable.Location = new System.Drawing.Point(10, 25);
            this.LB_InputStable.Name = "LB_InputStable";
            this.LB_InputStable.Size = new System.Drawing.Size(130, 20);
            this.LB_InputStable.Text = "Input: Not stable";
            // 
            // LB_Resolution
            // 
            this.LB_Resolution.Location = new System.Drawing.Point(145, 25);
            this.LB_Resolution.Name = "LB_Resolution";
            this.LB_Resolution.Size = new System.Drawing.Size(150, 20);
            this.LB_Resolution.Text = "Resolution: 0x0";
            // 
            // LB_Frequency
            // 
            this.LB_Frequency.Location = new System.Drawing.Point(300, 25);
            this.LB_Frequency.Name = "LB_Frequency";
            this.LB_Frequency.Size = new System.Drawing.Size(120, 20);
            this.LB_Frequency.Text = "Frequency: 0 Hz";
            // 
            // LB_Input4K
            // 
            this.LB_Input4K.Location = new System.Drawing.Point(425, 25);
            this.LB_Input4K.Name = "LB_Input4K";
            this.LB_Input4K.Size = new System.Drawing.Size(120, 20);
            this.LB_Input4K.Text = "4K Input: No";
            // 
            // LB_Power
            // 
            this.LB_Power.Location = new System.Drawing.Point(550, 25);
            this.LB_Power.Name = "LB_Power";
            this.LB_Power.Size = new System.Drawing.Size(120, 20);
            this.LB_Power.Text = "Power: Off";
            // 
            // PB_Layout
            // 
            this.PB_Layout.Location = new System.Drawing.Point(10, 80);
            this.PB_Layout.Name = "PB_Layout";
            this.PB_Layout.Size = new System.Drawing.Size(640, 360);
            this.PB_Layout.TabIndex = 1;
            this.PB_Layout.TabStop = false;
            // 
            // VideoWallSetup
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(710, 460);
            this.Controls.Add(this.GB_Status);
            this.Controls.Add(this.PB_Layout);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VideoWallSetup";
            this.Text = "Basic Setup";
            ((System.ComponentModel.ISupportInitialize)(this.PB_Layout)).EndInit();
            this.GB_Status.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox GB_Status;
        private System.Windows.Forms.Label LB_InputStable;
        private System.Windows.Forms.Label LB_Resolution;
        private System.Windows.Forms.Label LB_Frequency;
        private System.Windows.Forms.Label LB_Input4K;
        private System.Windows.Forms.Label LB_Power;
        private System.Windows.Forms.PictureBox PB_Layout;
    }
}
