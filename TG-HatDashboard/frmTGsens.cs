/*
 * A dialog with a checkbox list of the sensors that clsSCX reads from lanrorexHat.fnSCX, one row
 * of label and location per sensor. A read error is logged and shown, and the list is still filled
 * from whatever allSensors then holds. OK copies the checked rows into dSensSelected, keyed by
 * label, and closes with DialogResult.OK. Cancel closes the dialog through the form's
 * CancelButton.
 */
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
        // --- controls ---
        private System.Windows.Forms.ListView lstView;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        public Dictionary<string, string> dSensSelected = new Dictionary<string, string>();

        public frmTGsens(GSThat _lanrorexHat)
        {
            // Must come first, because lstView only exists once InitializeComponent has run.
            InitializeComponent();
            lanrorexHat = _lanrorexHat;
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
                // Dictionary.Add throws if two checked rows share a label.
                dSensSelected.Add(item.Text, item.SubItems[1].Text);
            }
            DialogResult = DialogResult.OK;
            Close();
        }

        private void InitializeComponent()
        {
            this.lstView = new System.Windows.Forms.ListView();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstView
            // 
            this.lstView.View = System.Windows.Forms.View.Details;
            this.lstView.CheckBoxes = true;
            this.lstView.FullRowSelect = true;
            this.lstView.Columns.Add("Label", GSTgraph.cp(this, 200));
            this.lstView.Columns.Add("Location", GSTgraph.cp(this, 200));
            this.lstView.Dock = System.Windows.Forms.DockStyle.Top;
            this.lstView.Height = GSTgraph.cp(this, 300);
            this.lstView.Name = "lstView";
            // 
            // btnOK
            // 
            this.btnOK.Text = "&OK";
            this.btnOK.Location = new System.Drawing.Point(GSTgraph.cp(this, 230), GSTgraph.cp(this, 310));
            this.btnOK.Name = "btnOK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(GSTgraph.cp(this, 320), GSTgraph.cp(this, 310));
            this.btnCancel.Name = "btnCancel";
            // 
            // frmTGsens
            // 
            this.Controls.Add(this.lstView);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(GSTgraph.cp(this, 410), GSTgraph.cp(this, 345));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTGsens";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
