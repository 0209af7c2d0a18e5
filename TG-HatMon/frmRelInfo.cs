/*
 * A read-only text window filled from lanrorexHat.iniLastStatus on load and then on every tick of
 * a one-second timer. RefreshInfo lists the non-empty keys D<n>R1 to D<n>R8 of the relay status
 * section and adds the "Final Device #<n>" entry after them. When none of those keys is set, it
 * shows a waiting note instead.
 */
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
        // --- controls ---
        private System.Windows.Forms.TextBox txtInfo;
        private System.Windows.Forms.Timer timRefresh;

        public frmRelInfo(GSThat _lanrorexHat, GSThat.clsDevice _dev)
        {
            InitializeComponent();
            lanrorexHat = _lanrorexHat;
            dev = _dev;
            Text = GSThat.cRelInfoTitle + dev.Number.ToString();
        }

        private void RefreshInfo()
        {
            string txt = string.Empty;
            for (int i = 1; i <= 8; i++)
            {
                string key = "D" + dev.Number + "R" + i;
                string val = lanrorexHat.iniLastStatus.ReadStr(GSThat.secRelStat, key, null, 255, false);
                // For device 2, a value "on" under D2R3 adds the line "D2R3 on".
                if (!string.IsNullOrEmpty(val)) txt += key + " " + val + Environment.NewLine;
            }
            if (string.IsNullOrEmpty(txt))
            {
                txt = "No relay status of device #" + dev.Number + " yet: the service writes it after its next action.";
            }
            else
            {
                // The Final line is added only when at least one relay key had a value; an empty
                // Final value leaves just its caption.
                txt += "Final Device #" + dev.Number + ": " + lanrorexHat.iniLastStatus.ReadStr(GSThat.secRelStat, "Final Device #" + dev.Number, null, 255, false);
            }
            // Assigning only on change leaves the box untouched on seconds when the status stays
            // the same.
            if (txtInfo.Text != txt) txtInfo.Text = txt;
        }

        private void timRefresh_Tick(object sender, EventArgs e)
        {
            RefreshInfo();
        }

        private void frmRelInfo_Load(object sender, EventArgs e)
        {
            RefreshInfo();
            timRefresh.Enabled = true;
        }

        private void frmRelInfo_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Disposing the timer on close stops further Tick calls into a closed form.
            timRefresh.Dispose();
        }

        private void InitializeComponent()
        {
            this.txtInfo = new System.Windows.Forms.TextBox();
            this.timRefresh = new System.Windows.Forms.Timer();
            this.SuspendLayout();
            // 
            // txtInfo
            // 
            this.txtInfo.Multiline = true;
            this.txtInfo.ReadOnly = true;
            this.txtInfo.WordWrap = false;
            this.txtInfo.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9F);
            this.txtInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtInfo.Name = "txtInfo";
            // 
            // timRefresh
            // 
            this.timRefresh.Interval = 1000;
            this.timRefresh.Tick += new System.EventHandler(this.timRefresh_Tick);
            // 
            // frmRelInfo
            // 
            this.Controls.Add(this.txtInfo);
            this.ClientSize = new System.Drawing.Size(GSTgraph.cp(this, 760), GSTgraph.cp(this, 190));
            this.Name = "frmRelInfo";
            this.Load += new System.EventHandler(this.frmRelInfo_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmRelInfo_FormClosed);
            this.ResumeLayout(false);
        }
    }
}
