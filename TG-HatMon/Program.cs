/*
 * Builds GSThat from the ini in the folder given as the first argument and starts logging. It then
 * checks the ini and reads the devices, the second step running only if the first gave no error.
 * Any error is logged and shown, and the program ends; otherwise frmMain opens for the device
 * number in the second argument.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TG_Hat
{
    static class Program
    {
        /// <summary>
        /// Started by the Dashboard as: TG-HatMon.exe "&lt;ini folder&gt;" &lt;device number&gt;
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            GSThat lanrorexHat = new GSThat(Path.Combine(args[0], GSThat.cIniName));
            lanrorexHat.initLogging();
            string err = lanrorexHat.CheckTGHatIni();
            if (string.IsNullOrEmpty(err)) err = lanrorexHat.ini_readDevices();
            if (!string.IsNullOrEmpty(err))
            {
                lanrorexHat.dbgErr(err);
                MessageBox.Show(err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            Application.Run(new frmMain(lanrorexHat, Convert.ToInt32(args[1])));
        }
    }
}
