using System;
using System.Drawing;
using System.Windows.Forms;

namespace TG_Hat
{
    /// <summary>
    /// Shows the service's last relay status of one device, as the service writes it to the
    /// LastStatus ini [RELAYSTATUS], and reads it again every second while open.
    /// </summary>
    public class frmRelInfo : Form
    {
        private GSThat lanrorexHat;
        private GSThat.clsDevice dev;
        private TextBox txtInfo = new TextBox();
        private Timer timRefresh = new Timer();

        public frmRelInfo(GSThat _lanrorexHat, GSThat.clsDevice _dev)
        {
            lanrorexHat = _lanrorexHat;
            dev = _dev;
            Text = GSThat.cRelInfoTitle + dev.Number.ToString();
            txtInfo.Multiline = true;
            txtInfo.ReadOnly = true;
            txtInfo.WordWrap = false;
            txtInfo.Font = new Font(FontFamily.GenericMonospace, 9F);
            txtInfo.Dock = DockStyle.Fill;
            Controls.Add(txtInfo);
            ClientSize = new Size(GSTgraph.cp(this, 760), GSTgraph.cp(this, 190));
            timRefresh.Interval = 1000;
            timRefresh.Tick += (s, e) => RefreshInfo();
            Load += (s, e) => { RefreshInfo(); timRefresh.Enabled = true; };
            FormClosed += (s, e) => timRefresh.Dispose();
        }

        private void RefreshInfo()
        {
            string txt = string.Empty;
            for (int i = 1; i <= 8; i++)
            {
                string key = "D" + dev.Number + "R" + i;
                string val = lanrorexHat.iniLastStatus.ReadStr(GSThat.secRelStat, key, null, 255, false);
                if (!string.IsNullOrEmpty(val)) txt += key + " " + val + Environment.NewLine;
            }
            if (string.IsNullOrEmpty(txt))
            {
                txt = "No relay status of device #" + dev.Number + " yet: the service writes it after its next action.";
            }
            else
            {
                txt += "Final Device #" + dev.Number + ": " + lanrorexHat.iniLastStatus.ReadStr(GSThat.secRelStat, "Final Device #" + dev.Number, null, 255, false);
            }
            if (txtInfo.Text != txt) txtInfo.Text = txt;
        }
    }
}
