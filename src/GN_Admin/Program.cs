/*
 * Starts the program by passing CommonInfo.Run a factory for F_Main and true.
 */
using lanroVio;
using System;
using System.Windows.Forms;

namespace GN_Admin
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            CommonInfo.Run(() => new F_Main(), true);
        }
    }
}
