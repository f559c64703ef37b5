namespace SerialCom
{
    partial class VideoWallSystem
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
            this.Btn_FWUpdated = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // Btn_FWUpdated
            // 
            this.Btn_FWUpdated.BackgroundImage = global::SerialCom.Properties.Resources.Firmware_Update;
            this.Btn_FWUpdated.Cursor = System.Windows.Forms.Cursors.Hand;
            this.Btn_FWUpdated.FlatAppearance.BorderSize = 0;
            this.Btn_FWUpdated.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.Btn_FWUpdated.Location = new System.Drawing.Point(20, 20);
            this.Btn_FWUpdated.Name = "Btn_FWUpdated";
            this.Btn_FWUpdated.Size = new System.Drawing.Size(143, 31);
            this.Btn_FWUpdated.TabIndex = 0;
            this.Btn_FWUpdated.UseVisualStyleBackColor = true;
            // 
            // VideoWallSystem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(710, 460);
            this.Controls.Add(this.Btn_FWUpdated);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VideoWallSystem";
            this.Text = "System";
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button Btn_FWUpdated;
    }
}
