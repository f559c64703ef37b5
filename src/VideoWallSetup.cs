/*
 * Shows the device's status and a drawing of how the input picture is divided among the outputs.
 * SetDeviceStatus copies five values from the parent window into labels. rePaintLayout replaces
 * the picture with a new bitmap from DrawLayout, which reads only RealWidth, RealHeight and WALL
 * and is also used by VideoWallAdvanced.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SerialCom
{
    public partial class VideoWallSetup : Form
    {
        private Converter_Form FormParent;

        public VideoWallSetup(Converter_Form parent)
        {
            InitializeComponent();
            FormParent = parent;
        }

        public void SetDeviceStatus()
        {
            LB_InputStable.Text = "Input: " + (FormParent.InputStable ? "Stable" : "Not stable");
            LB_Resolution.Text = "Resolution: " + FormParent.InputWidth + "x" + FormParent.InputHeight;
            LB_Frequency.Text = "Frequency: " + FormParent.InputFreq + " Hz";
            LB_Input4K.Text = "4K Input: " + (FormParent.Input4K ? "Yes" : "No");
            LB_Power.Text = "Power: " + (FormParent.PowerOn ? "On" : "Off");
        }

        // Redraws the whole layout picture, output index with it.
        public void rePaintLayout(byte index)
        {
            PB_Layout.Image = DrawLayout(FormParent, PB_Layout.Size);
        }

        // The layout picture: a box for the input picture (RealWidth x RealHeight) holding each
        // output's region WALL[i], scaled, as a rectangle numbered 1 to 4.
        public static Bitmap DrawLayout(Converter_Form parent, Size size)
        {
            Bitmap picture = new Bitmap(size.Width, size.Height);
            using (Graphics g = Graphics.FromImage(picture))
            using (Font font = new Font("Calibri", 14F, FontStyle.Bold))
            {
                g.Clear(Color.White);
                // With no input size there is nothing to scale against, so a plain white picture
                // is returned before any division by zero.
                if (parent.RealWidth <= 0 || parent.RealHeight <= 0) return picture;

                // One scale for both axes keeps the aspect ratio, and one pixel is held back so
                // the outline's right and bottom edges fall inside the bitmap; a 640x360 box and a
                // 1920x1080 input give min(639/1920, 359/1080) = 0.3324, an outline about 638x359.
                float scale = Math.Min((size.Width - 1) / (float)parent.RealWidth, (size.Height - 1) / (float)parent.RealHeight);
                g.DrawRectangle(Pens.Black, 0, 0, parent.RealWidth * scale, parent.RealHeight * scale);
                for (int i = 0; i < parent.WALL.Length; i++)
                {
                    RectangleF region = new RectangleF(parent.WALL[i].HStart * scale, parent.WALL[i].VStart * scale,
                        (parent.WALL[i].HEnd - parent.WALL[i].HStart) * scale, (parent.WALL[i].VEnd - parent.WALL[i].VStart) * scale);
                    g.DrawRectangle(Pens.SteelBlue, region.X, region.Y, region.Width, region.Height);
                    g.DrawString((i + 1).ToString(), font, Brushes.SteelBlue, region.X + 4, region.Y + 4);
                }
            }
            return picture;
        }
    }
}
