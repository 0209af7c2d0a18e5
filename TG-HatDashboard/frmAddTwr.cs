namespace TG_Hat
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    public class frmAddTwr : Form
    {
        public frmAddTwr(LANROREX_ST _lanrorexST)
        {
            InitializeComponent();

            lanrorexST = _lanrorexST;
        }

        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, System.EventArgs e)
        {
            aLabel = txtLabel.Text.Trim();
            LANROREX_ST.aTower twr;

            if (lanrorexST.dTowerDefs.TryGetValue(aLabel, out twr))
            {
                MessageBox.Show("Tower " + LANROREX.quot(aLabel) + " already exists", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;

            aComment = txtComment.Text.Trim();

            Close();
        }

        private void frmAddTwr_Load(object sender, System.EventArgs e)
        {
            AutoScaleMode = AutoScaleMode.Dpi;

            txtLabel.Text = string.Empty;
            txtComment.Text = string.Empty;

            btnOK.Enabled = false;
        }
        private void txtLabel_TextChanged(object sender, System.EventArgs e)
        {
            btnOK.Enabled = !string.IsNullOrEmpty(txtLabel.Text.Trim());
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAddTwr));
            txtComment = new TextBox();
            txtLabel = new TextBox();
            lblLabel = new Label();
            lblComment = new Label();
            btnCancel = new Button();
            btnOK = new Button();
            grp = new GroupBox();
            grp.SuspendLayout();
            SuspendLayout();
            // 
            // txtComment
            // 
            txtComment.BackColor = SystemColors.Window;
            txtComment.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtComment.ForeColor = Color.Navy;
            txtComment.Location = new Point(21, 163);
            txtComment.Margin = new Padding(6);
            txtComment.MaxLength = 30;
            txtComment.Name = "txtComment";
            txtComment.Size = new Size(442, 31);
            txtComment.TabIndex = 3;
            // 
            // txtLabel
            // 
            txtLabel.BackColor = SystemColors.Window;
            txtLabel.Font = new Font("Lucida Console", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            txtLabel.ForeColor = Color.Navy;
            txtLabel.Location = new Point(21, 75);
            txtLabel.Margin = new Padding(7);
            txtLabel.MaxLength = 20;
            txtLabel.Name = "txtLabel";
            txtLabel.Size = new Size(302, 31);
            txtLabel.TabIndex = 1;
            txtLabel.WordWrap = false;
            txtLabel.TextChanged += txtLabel_TextChanged;
            // 
            // lblLabel
            // 
            lblLabel.AutoSize = true;
            lblLabel.Location = new Point(19, 42);
            lblLabel.Margin = new Padding(7, 0, 7, 0);
            lblLabel.Name = "lblLabel";
            lblLabel.Size = new Size(79, 29);
            lblLabel.TabIndex = 0;
            lblLabel.Text = "&Label:";
            // 
            // lblComment
            // 
            lblComment.AutoSize = true;
            lblComment.Location = new Point(19, 128);
            lblComment.Margin = new Padding(7, 0, 7, 0);
            lblComment.Name = "lblComment";
            lblComment.Size = new Size(123, 29);
            lblComment.TabIndex = 2;
            lblComment.Text = "&Comment:";
            // 
            // btnCancel
            // 
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.Location = new Point(378, 238);
            btnCancel.Margin = new Padding(8);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(116, 50);
            btnCancel.TabIndex = 2;
            btnCancel.Text = "&Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += btnCancel_Click;
            // 
            // btnOK
            // 
            btnOK.Location = new Point(246, 238);
            btnOK.Margin = new Padding(8);
            btnOK.Name = "btnOK";
            btnOK.Size = new Size(116, 50);
            btnOK.TabIndex = 1;
            btnOK.Text = "&OK";
            btnOK.UseVisualStyleBackColor = true;
            btnOK.Click += btnOK_Click;
            // 
            // grp
            // 
            grp.Controls.Add(txtComment);
            grp.Controls.Add(lblLabel);
            grp.Controls.Add(txtLabel);
            grp.Controls.Add(lblComment);
            grp.Location = new Point(12, 12);
            grp.Name = "grp";
            grp.Size = new Size(484, 212);
            grp.TabIndex = 0;
            grp.TabStop = false;
            // 
            // frmAddTwr
            // 
            AutoScaleDimensions = new SizeF(192F, 192F);
            AutoScaleMode = AutoScaleMode.Dpi;
            ClientSize = new Size(516, 303);
            Controls.Add(grp);
            Controls.Add(btnCancel);
            Controls.Add(btnOK);
            Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            Margin = new Padding(7);
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "frmAddTwr";
            StartPosition = FormStartPosition.CenterParent;
            Text = "Add graphical Signal Tower";
            Load += frmAddTwr_Load;
            grp.ResumeLayout(false);
            grp.PerformLayout();
            ResumeLayout(false);
        }

        public string aLabel;
        public string aComment;

        private LANROREX_ST lanrorexST;
        private IContainer components;
        private TextBox txtComment;
        private TextBox txtLabel;
        private Label lblLabel;
        private Label lblComment;
        private Button btnCancel;
        private Button btnOK;
        private GroupBox grp;
    }
}
