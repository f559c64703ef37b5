// Stand-in for the third-party IPAddressControlLib.IPAddressControl, which no package registry
// serves: a plain text field for a dotted IPv4 address, with only the members that ConnectType uses.
using System.Windows.Forms;

namespace IPAddressControlLib
{
    public class IPAddressControl : TextBox
    {
        public bool AllowInternalTab { get; set; }

        public bool AutoHeight { get; set; }

        // The four numbers of the dotted field; a part that is missing or not a number is 0.
        public byte[] GetAddressBytes()
        {
            byte[] bytes = new byte[4];
            string[] parts = Text.Split('.');
            for (int i = 0; i < 4 && i < parts.Length; i++)
            {
                byte.TryParse(parts[i].Trim(), out bytes[i]);
            }
            return bytes;
        }
    }
}
