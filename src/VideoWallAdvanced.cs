/*
 * A borderless panel that displays the main window's state and never writes back to it.
 * SetDeviceStatus puts the input size, VWMode and RotationType of FormParent into one label.
 * rePaintLayout draws the output layout through VideoWallSetup.DrawLayout. ShowCustonLayout lists
 * each output's region, size and rotation in a message box.
 */
using System;
using System.Windows.Forms;

namespace SerialCom
{
    public partial class VideoWallAdvanced : Form
    {
        /// <summary>
        /// Set once by the constructor and read by every method, so a null parent makes them throw.
        /// </summary>
        private Converter_Form FormParent;
        public bool press1x3_R = false;

        public VideoWallAdvanced(Converter_Form parent)
        {
            InitializeComponent();
            FormParent = parent;
        }

        public void SetDeviceStatus()
        {
            LB_Status.Text = "Input: " + FormParent.InputWidth + "x" + FormParent.InputHeight + "    Video Wall Mode: " + FormParent.VWMode
                + "    Rotation Type: " + FormParent.RotationType;
        }

        public void rePaintLayout(byte index)
        {
            PB_Layout.Image = VideoWallSetup.DrawLayout(FormParent, PB_Layout.Size);
        }

        // True shows the vertical-screen wall array, false the horizontal one; the layout picture goes with it.
        public void SetVisableWallArrayGroup(bool vertical)
        {
            GB_Vertical.Visible = vertical;
            GB_Horizontal.Visible = !vertical;
            // Moving the picture box into the shown group keeps the one layout picture visible
            // either way, since both groups sit at the same place and size.
            PB_Layout.Parent = vertical ? GB_Vertical : GB_Horizontal;
        }

        public void ShowCustonLayout()
        {
            string layout = "";
            // One numbered line per WALL entry; an empty WALL gives an empty message box.
            for (int i = 0; i < FormParent.WALL.Length; i++)
            {
                Converter_Form.VWsetting wall = FormParent.WALL[i];
                layout += "Output " + (i + 1) + ": HStart " + wall.HStart + ", VStart " + wall.VStart + ", HEnd " + wall.HEnd + ", VEnd " + wall.VEnd
                    + ", Width " + wall.Width + ", Height " + wall.Height + ", Rotation " + wall.Rotation + Environment.NewLine;
            }
            MessageBox.Show(layout, "Custom Layout");
        }
    }
}
