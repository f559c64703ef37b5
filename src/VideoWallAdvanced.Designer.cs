namespace SerialCom
{
    partial class VideoWallAdvanced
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
            this.LB_Status = new System.Windows.Forms.Label();
            this.GB_Horizontal = new System.Windows.Forms.GroupBox();
            this.GB_Vertical = new System.Windows.Forms.GroupBox();
            this.PB_Layout = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.PB_Layout)).BeginInit();
            this.GB_Horizontal.SuspendLayout();
            this.SuspendLayout();
            // 
            // LB_Status
            // 
            this.LB_Status.Location = new System.Drawing.Point(10, 10);
            this.LB_Status.Name = "LB_Status";
            this.LB_Status.Size = new System.Drawing.Size(690, 20);
            this.LB_Status.Text = "Input: 0x0";
            // 
            // GB_Horizontal
            // 
            this.GB_Horizontal.Controls.Add(this.PB_Layout);
            this.GB_Horizontal.Location = new System.Drawing.Point(10, 40);
            this.GB_Horizontal.Name = "GB_Horizontal";
            this.GB_Horizontal.Size = new System.Drawing.Size(690, 410);
            this.GB_Horizontal.TabIndex = 0;
            this.GB_Horizontal.TabStop = false;
            this.GB_Horizontal.Text = "Horizontal Screen Wall Array";
            // 
            // GB_Vertical
            // 
            this.GB_Vertical.Location = new System.Drawing.Point(10, 40);
            this.GB_Vertical.Name = "GB_Vertical";
            this.GB_Vertical.Size = new System.Drawing.Size(690, 410);
            this.GB_Vertical.TabIndex = 1;
            this.GB_Vertical.TabStop = false;
            this.GB_Vertical.Text = "Vertical Screen Wall Array";
            this.GB_Vertical.Visible = false;
            // 
            // PB_Layout
            // 
            this.PB_Layout.Location = new System.Drawing.Point(10, 25);
            this.PB_Layout.Name = "PB_Layout";
            this.PB_Layout.Size = new System.Drawing.Size(640, 360);
            this.PB_Layout.TabIndex = 2;
            this.PB_Layout.TabStop = false;
            // 
            // VideoWallAdvanced
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(710, 460);
            this.Controls.Add(this.LB_Status);
            this.Controls.Add(this.GB_Horizontal);
            this.Controls.Add(this.GB_Vertical);
            this.Font = new System.Drawing.Font("Calibri", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "VideoWallAdvanced";
            this.Text = "Video Wall Modes";
            ((System.ComponentModel.ISupportInitialize)(this.PB_Layout)).EndInit();
            this.GB_Horizontal.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label LB_Status;
        private System.Windows.Forms.GroupBox GB_Horizontal;
        private System.Windows.Forms.GroupBox GB_Vertical;
        private System.Windows.Forms.PictureBox PB_Layout;
    }
}
