/*
 * Starts the Windows Forms message loop on an STA thread, with DigitalForm28 as the main window.
 */
using System;
using System.Windows.Forms;

namespace PrototypeApplication
{
    internal static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new DigitalForm28());
        }
    }
}
