/*
 * A borderless panel with one button whose visibility Visable_Btn_FWUpdated sets; the parent
 * argument is not kept.
 */
using System.Windows.Forms;

namespace SerialCom
{
    public partial class VideoWallSystem : Form
    {
        public VideoWallSystem(Converter_Form parent)
        {
            InitializeComponent();
        }

        public void Visable_Btn_FWUpdated(bool visable)
        {
            Btn_FWUpdated.Visible = visable;
        }
    }
}
