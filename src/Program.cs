using System;
using System.Windows.Forms;

namespace DormeNix
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new MainForm());
        }
    }
}
