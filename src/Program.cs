/*
 * Runs Converter_Form as the application's main window on an STA thread.
 */
using System;
using System.Windows.Forms;

namespace SerialCom
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new Converter_Form());
        }
    }
}
