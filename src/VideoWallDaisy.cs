/*
 * A blank borderless panel; its constructor does not keep the parent it is given.
 */
using System.Windows.Forms;

namespace SerialCom
{
    public partial class VideoWallDaisy : Form
    {
        public VideoWallDaisy(Converter_Form parent)
        {
            InitializeComponent();
        }
    }
}
