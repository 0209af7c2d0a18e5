/*
 * Starts the dashboard by running frmDash as the main form.
 */
using System;
using System.Windows.Forms;

namespace TG_Hat
{
    static class Program
    {
        [STAThread]
        static void Main()
        {
            Application.Run(new frmDash());
        }
    }
}
