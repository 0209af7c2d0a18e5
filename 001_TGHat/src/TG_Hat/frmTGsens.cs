using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TG_Hat
{
    /// <summary>
    /// Lists the sensors of the main program's TGuard.scx for the user to pick. OK returns
    /// DialogResult.OK with the checked ones in dSensSelected (label, location).
    /// </summary>
    public class frmTGsens : Form
    {
        private GSThat lanrorexHat;
        private ListView lstView = new ListView();
        private Button btnOK = new Button();
        private Button btnCancel = new Button();

        public Dictionary<string, string> dSensSelected = new Dictionary<string, string>();

        public frmTGsens(GSThat _lanrorexHat)
        {
            lanrorexHat = _lanrorexHat;

            lstView.View = View.Details;
            lstView.CheckBoxes = true;
            lstView.FullRowSelect = true;
            lstView.Columns.Add("Label", GSTgraph.cp(this, 200));
            lstView.Columns.Add("Location", GSTgraph.cp(this, 200));
            lstView.Dock = DockStyle.Top;
            lstView.Height = GSTgraph.cp(this, 300);

            btnOK.Text = "&OK";
            btnOK.Location = new Point(GSTgraph.cp(this, 230), GSTgraph.cp(this, 310));
            btnOK.Click += btnOK_Click;
            btnCancel.Text = "&Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(GSTgraph.cp(this, 320), GSTgraph.cp(this, 310));

            Controls.Add(lstView);
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            ClientSize = new Size(GSTgraph.cp(this, 410), GSTgraph.cp(this, 345));
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add sensors from " + lanrorexHat.fnSCX;

            clsSCX scx = new clsSCX(lanrorexHat.fnSCX);
            string err = scx.ReadAll();
            if (!string.IsNullOrEmpty(err))
            {
                lanrorexHat.dbgErr(err);
                MessageBox.Show(err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            foreach (clsSCX.aSensor sens in scx.allSensors.Values)
            {
                lstView.Items.Add(sens.Label).SubItems.Add(sens.Location);
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem item in lstView.CheckedItems)
            {
                dSensSelected.Add(item.Text, item.SubItems[1].Text);
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
