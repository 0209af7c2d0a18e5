/*
 * Looks up the tower by label in dTowerDefs and has CreateTwrInfoControls build its rows inside
 * grpST. RefreshInfo runs on load and then each second, filling rows 1 to 10 from the tower's
 * LEDs, so both arrays need indexes 1 to 10. LED states are read from the twr object as it stands,
 * while the relay comment is re-read from iniLastStatus on every refresh.
 */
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
        // --- controls ---
        private System.Windows.Forms.GroupBox grpST;
        private System.Windows.Forms.Timer timRefresh;

        public frmTwrInfo(GSThat _lanrorexHat, LANROREX_ST _lanrorexST, string label)
        {
            InitializeComponent();
            lanrorexHat = _lanrorexHat;
            // An unknown label throws KeyNotFoundException here.
            twr = _lanrorexST.dTowerDefs[label];
            Text = LANROREX_ST.infoWinTitle + LANROREX.quot(label);
            grpST.Text = twr.comment;
            rows = _lanrorexST.CreateTwrInfoControls(this, grpST, true);
        }

        private void RefreshInfo()
        {
            for (int i = 1; i <= 10; i++)
            {
                GSThat.aRelay rel = twr.LEDs[i].twrRelay;
                // An LED is used unless its relay name is "-" or it has no colour; unused rows
                // keep the name but clear colour, short name and status.
                bool used = !rel.relVerbName.Equals("-") && rel.relCol != null;
                rows[i].lblCol.BackColor = used ? rel.relCol.colIDE : Color.Transparent;
                rows[i].lblRelVerb.Text = rel.relVerbName;
                rows[i].lblRelShort.Text = used ? rel.relName : string.Empty;
                if (!used)
                {
                    rows[i].lblStatusInfo.Text = string.Empty;
                    continue;
                }
                // A stat of 3 reads FLASH, 1 reads ON, and any other value reads OFF.
                string stat = twr.LEDs[i].stat == 3 ? "FLASH" : twr.LEDs[i].stat == 1 ? "ON" : "OFF";
                string last = lanrorexHat.iniLastStatus.ReadStr(GSThat.secRelStat, rel.relName, null, 255, false);
                // Only the text after the last '|' of the stored value is shown, trimmed: "a | b |
                // ok" gives "ON  ok". With no '|', LastIndexOf returns -1 and the whole value
                // shows.
                rows[i].lblStatusInfo.Text = stat + (string.IsNullOrEmpty(last) ? string.Empty : "  " + last.Substring(last.LastIndexOf('|') + 1).Trim());
            }
        }

        private void timRefresh_Tick(object sender, EventArgs e)
        {
            RefreshInfo();
        }

        private void frmTwrInfo_Load(object sender, EventArgs e)
        {
            RefreshInfo();
            timRefresh.Enabled = true;
        }

        private void frmTwrInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            timRefresh.Dispose();
        }

        private void InitializeComponent()
        {
            this.grpST = new System.Windows.Forms.GroupBox();
            this.timRefresh = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // grpST
            // 
            this.grpST.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpST.Name = "grpST";
            // 
            // timRefresh
            // 
            this.timRefresh.Interval = 1000;
            this.timRefresh.Tick += new System.EventHandler(this.timRefresh_Tick);
            // 
            // frmTwrInfo
            // 
            this.Controls.Add(this.grpST);
            this.ClientSize = new System.Drawing.Size(GSTgraph.cp(this, 560), GSTgraph.cp(this, 190));
            this.Name = "frmTwrInfo";
            this.Load += new System.EventHandler(this.frmTwrInfo_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmTwrInfo_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
