using System;
using System.Drawing;
using System.Windows.Forms;

namespace TG_Hat
{
    /// <summary>
    /// One row per LED of a tower: colour, relay label, relay name, and as status the LED's
    /// current state and the relay's last comment from the LastStatus ini [RELAYSTATUS].
    /// Refreshed every second while open.
    /// </summary>
    public class frmTwrInfo : Form
    {
        private GSThat lanrorexHat;
        private LANROREX_ST.aTower twr;
        private LANROREX_ST.clsTwrCtlsMon[] rows;
        private GroupBox grpST = new GroupBox();
        private Timer timRefresh = new Timer();

        public frmTwrInfo(GSThat _lanrorexHat, LANROREX_ST _lanrorexST, string label)
        {
            lanrorexHat = _lanrorexHat;
            twr = _lanrorexST.dTowerDefs[label];
            Text = LANROREX_ST.infoWinTitle + LANROREX.quot(label);
            grpST.Text = twr.comment;
            grpST.Dock = DockStyle.Fill;
            Controls.Add(grpST);
            ClientSize = new Size(GSTgraph.cp(this, 560), GSTgraph.cp(this, 190));
            rows = _lanrorexST.CreateTwrInfoControls(this, grpST, true);
            timRefresh.Interval = 1000;
            timRefresh.Tick += (s, e) => RefreshInfo();
            Load += (s, e) => { RefreshInfo(); timRefresh.Enabled = true; };
            FormClosed += (s, e) => timRefresh.Dispose();
        }

        private void RefreshInfo()
        {
            for (int i = 1; i <= 10; i++)
            {
                GSThat.aRelay rel = twr.LEDs[i].twrRelay;
                bool used = !rel.relVerbName.Equals("-") && rel.relCol != null;
                rows[i].lblCol.BackColor = used ? rel.relCol.colIDE : Color.Transparent;
                rows[i].lblRelVerb.Text = rel.relVerbName;
                rows[i].lblRelShort.Text = used ? rel.relName : string.Empty;
                if (!used)
                {
                    rows[i].lblStatusInfo.Text = string.Empty;
                    continue;
                }
                string stat = twr.LEDs[i].stat == 3 ? "FLASH" : twr.LEDs[i].stat == 1 ? "ON" : "OFF";
                string last = lanrorexHat.iniLastStatus.ReadStr(GSThat.secRelStat, rel.relName, null, 255, false);
                rows[i].lblStatusInfo.Text = stat + (string.IsNullOrEmpty(last) ? string.Empty : "  " + last.Substring(last.LastIndexOf('|') + 1).Trim());
            }
        }
    }
}
