/*
 * Builds GSThat from the ini in the folder given as the first argument, with a LANROREX_ST around
 * it. It then checks the ini, reads the devices and reads the tower definitions, each step running
 * only while no error was returned. An error is logged and shown and ends the program; otherwise
 * frmTower opens for the tower label in the second argument.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace TG_Hat
{
    static class Program
    {
        /// <summary>
        /// Started by the Dashboard as: TG-HatTowerMon.exe "&lt;ini folder&gt;" "&lt;tower label&gt;"
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            GSThat lanrorexHat = new GSThat(Path.Combine(args[0], GSThat.cIniName));
            lanrorexHat.initLogging();
            LANROREX_ST lanrorexST = new LANROREX_ST(lanrorexHat);
            string err = lanrorexHat.CheckTGHatIni();
            if (string.IsNullOrEmpty(err)) err = lanrorexHat.ini_readDevices();
            if (string.IsNullOrEmpty(err)) err = lanrorexST.ini_readTowerDefs();
            if (!string.IsNullOrEmpty(err))
            {
                lanrorexHat.dbgErr(err);
                MessageBox.Show(err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
                return;
            }
            Application.Run(new frmTower(lanrorexHat, lanrorexST, args[1]));
        }
    }
}
