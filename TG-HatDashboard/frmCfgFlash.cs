/*
 * A dialog for editing the ON and OFF durations, in milliseconds, of five flash modes: Slow, Std,
 * Quick, User1 and User2. On load, each pair is copied from the dFlashmodes dictionary of the
 * GSThat object passed to the constructor into two text boxes, and each box is tagged with a
 * readable name. On OK, ChecksOK validates every text box inside the group box. Only when all of
 * them pass is each pair written both to the ini section and back into the dictionary, after which
 * the form closes. Cancel closes without writing anything.
 */
using System;
using System.Windows.Forms;

namespace TG_Hat
{
    /// <summary>
    /// Flashmodes description
    /// </summary>
    public class frmCfgFlash : Form
    {

        /// <summary>
        /// Shared GSThat object. Its dFlashmodes entries are read in frmCfgFlashLoad and
        /// overwritten in BtnOK_Click, and its ini receives the saved strings.
        /// </summary>
        private GSThat lanrorexHat;
        // --- controls ---
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        // Std
        private System.Windows.Forms.TextBox txtStdOn;
        private System.Windows.Forms.Label lblStd;
        private System.Windows.Forms.Label lblON;
        private System.Windows.Forms.Label lblOFF;
        private System.Windows.Forms.TextBox txtStdOff;
        // Slow
        private System.Windows.Forms.TextBox txtSlowOff;
        private System.Windows.Forms.TextBox txtSlowOn;
        private System.Windows.Forms.Label lblSlow;
        // Quick
        private System.Windows.Forms.TextBox txtQuickOff;
        private System.Windows.Forms.TextBox txtQuickOn;
        private System.Windows.Forms.Label lblQuick;
        // User1
        private System.Windows.Forms.TextBox txtUser1Off;
        private System.Windows.Forms.TextBox txtUser1On;
        private System.Windows.Forms.Label lblUser1;
        // User2
        private System.Windows.Forms.TextBox txtUser2Off;
        private System.Windows.Forms.TextBox txtUser2On;
        private System.Windows.Forms.Label lblUser2;
        //
        private System.Windows.Forms.GroupBox grp;
        private System.Windows.Forms.Panel panel1;

        /// <summary>
        /// constructor
        /// </summary>
        public frmCfgFlash(GSThat _lanrorexHat)
        {
            // The controls and the Load handler are created first; lanrorexHat can be assigned
            // afterwards because Load only fires when the form is shown.
            InitializeComponent();
            lanrorexHat = _lanrorexHat;
        }


        void BtnCancel_Click(object sender, System.EventArgs e)
        {
            // Nothing is written, so all edits are discarded; btnCancel is also the CancelButton,
            // so Esc takes this same path.
            Close();
        }

        /// <summary>
        /// Returns the first error message found, or an empty string when every box holds a whole
        /// number from 250 to 9999. The messages quote each box's Tag, which frmCfgFlashLoad sets.
        /// </summary>
        string ChecksOK()
        {
            foreach (Control ctrl in grp.Controls)
            {
                // Labels are skipped by this exact type test.
                if (ctrl.GetType() == typeof(TextBox))
                {
                    TextBox txt = (TextBox)ctrl;
                    string txtVal = txt.Text.Trim();
                    int val;
                    try
                    {
                        // An empty or non-numeric entry such as "abc" throws here and produces the
                        // conversion message.
                        val = System.Convert.ToInt32(txtVal);
                    }
                    catch (Exception)
                    {
                        return "Flashmode " + LANROREX.quot((string)txt.Tag) + ":" +
                            "\r\nCould not convert value " + LANROREX.quot(txtVal) + " to a number.";
                    }
                    // Bounds are inclusive: "250" passes, while "200" gives the range message.
                    // Because 9999 is below 65535, values that pass also fit the ToUInt16
                    // conversions in BtnOK_Click.
                    if (val < 250 || val > 9999)
                    {
                        return "Flashmode " + LANROREX.quot((string)txt.Tag) + ":" +
                            "\r\nValues must be a number between 250ms and 9999ms" +
                            "\r\n(but read: " + LANROREX.quot(txtVal) + ")";
                    }
                }
            }
            return string.Empty;
        }


        void BtnOK_Click(object sender, EventArgs e)
        {
            // Validation runs before any write, so a single bad box leaves the ini and the
            // dictionary untouched.
            string err = ChecksOK();
            if (!string.IsNullOrEmpty(err))
            {
                System.Windows.Forms.MessageBox.Show("!Err: " + err, "Please correct error",
                    System.Windows.Forms.MessageBoxButtons.OK,
                    System.Windows.Forms.MessageBoxIcon.Hand);
                // Returning here keeps the dialog open so the value can be corrected.
                return;
            }

            // Slow
            lanrorexHat.ini.WriteStr(GSThat.secFlashModes, "Slow", txtSlowOn.Text.Trim() + "," + txtSlowOff.Text.Trim());
            // The ini value has the form "on,off", for example "500,500", while the dictionary
            // holds the two numbers separately.
            lanrorexHat.dFlashmodes["Slow"].msON = System.Convert.ToUInt16(txtSlowOn.Text.Trim());
            lanrorexHat.dFlashmodes["Slow"].msOFF = System.Convert.ToUInt16(txtSlowOff.Text.Trim());
            // Std
            lanrorexHat.ini.WriteStr(GSThat.secFlashModes, "Std", "  " + txtStdOn.Text.Trim() + "," + txtStdOff.Text.Trim());
            lanrorexHat.dFlashmodes["Std"].msON = System.Convert.ToUInt16(txtStdOn.Text.Trim());
            lanrorexHat.dFlashmodes["Std"].msOFF = System.Convert.ToUInt16(txtStdOff.Text.Trim());
            // Quick
            lanrorexHat.ini.WriteStr(GSThat.secFlashModes, "Quick", txtQuickOn.Text.Trim() + "," + txtQuickOff.Text.Trim());
            lanrorexHat.dFlashmodes["Quick"].msON = System.Convert.ToUInt16(txtQuickOn.Text.Trim());
            lanrorexHat.dFlashmodes["Quick"].msOFF = System.Convert.ToUInt16(txtQuickOff.Text.Trim());
            // User1
            lanrorexHat.ini.WriteStr(GSThat.secFlashModes, "User1", txtUser1On.Text.Trim() + "," + txtUser1Off.Text.Trim());
            lanrorexHat.dFlashmodes["User1"].msON = System.Convert.ToUInt16(txtUser1On.Text.Trim());
            lanrorexHat.dFlashmodes["User1"].msOFF = System.Convert.ToUInt16(txtUser1Off.Text.Trim());
            // User2
            lanrorexHat.ini.WriteStr(GSThat.secFlashModes, "User2", txtUser2On.Text.Trim() + "," + txtUser2Off.Text.Trim());
            lanrorexHat.dFlashmodes["User2"].msON = System.Convert.ToUInt16(txtUser2On.Text.Trim());
            lanrorexHat.dFlashmodes["User2"].msOFF = System.Convert.ToUInt16(txtUser2Off.Text.Trim());
            // The form is closed only after all five modes have been stored.
            Close();
        }

        void frmCfgFlashLoad(object sender, EventArgs e)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            // The OK button gets no automatic dialog result, so a click does not close the form by
            // itself; BtnOK_Click decides whether to close.
            btnOK.DialogResult = DialogResult.None;
            // Slow
            txtSlowOn.Text = lanrorexHat.dFlashmodes["Slow"].msON.ToString();
            // This Tag is the name ChecksOK shows in its error text, for example Flashmode "Slow
            // ON".
            txtSlowOn.Tag = "Slow ON";
            txtSlowOff.Text = lanrorexHat.dFlashmodes["Slow"].msOFF.ToString();
            txtSlowOff.Tag = "Slow OFF";
            // Std
            txtStdOn.Text = lanrorexHat.dFlashmodes["Std"].msON.ToString();
            txtStdOn.Tag = "Std ON";
            txtStdOff.Text = lanrorexHat.dFlashmodes["Std"].msOFF.ToString();
            txtStdOff.Tag = "Std OFF";
            // Quick
            txtQuickOn.Text = lanrorexHat.dFlashmodes["Quick"].msON.ToString();
            txtQuickOn.Tag = "Quick ON";
            txtQuickOff.Text = lanrorexHat.dFlashmodes["Quick"].msOFF.ToString();
            txtQuickOff.Tag = "Quick OFF";
            // User1
            txtUser1On.Text = lanrorexHat.dFlashmodes["User1"].msON.ToString();
            txtUser1On.Tag = "User1 ON";
            txtUser1Off.Text = lanrorexHat.dFlashmodes["User1"].msOFF.ToString();
            txtUser1Off.Tag = "User1 OFF";
            // User2
            txtUser2On.Text = lanrorexHat.dFlashmodes["User2"].msON.ToString();
            txtUser2On.Tag = "User2 ON";
            txtUser2Off.Text = lanrorexHat.dFlashmodes["User2"].msOFF.ToString();
            txtUser2Off.Tag = "User2 OFF";
            return;
        }

        #region component designer
        /// <summary>
        /// Verwendete Ressourcen bereinigen.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                // Components are disposed only on an explicit Dispose call (disposing is true) and
                // only when the container exists.
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Erforderliche Methode für die Designerunterstützung.
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmCfgFlash));
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.txtStdOn = new System.Windows.Forms.TextBox();
            this.lblStd = new System.Windows.Forms.Label();
            this.lblON = new System.Windows.Forms.Label();
            this.lblOFF = new System.Windows.Forms.Label();
            this.txtStdOff = new System.Windows.Forms.TextBox();
            this.txtSlowOff = new System.Windows.Forms.TextBox();
            this.txtSlowOn = new System.Windows.Forms.TextBox();
            this.lblSlow = new System.Windows.Forms.Label();
            this.txtQuickOff = new System.Windows.Forms.TextBox();
            this.txtQuickOn = new System.Windows.Forms.TextBox();
            this.lblQuick = new System.Windows.Forms.Label();
            this.txtUser1Off = new System.Windows.Forms.TextBox();
            this.txtUser1On = new System.Windows.Forms.TextBox();
            this.lblUser1 = new System.Windows.Forms.Label();
            this.txtUser2Off = new System.Windows.Forms.TextBox();
            this.txtUser2On = new System.Windows.Forms.TextBox();
            this.lblUser2 = new System.Windows.Forms.Label();
            this.grp = new System.Windows.Forms.GroupBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grp.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(186, 20);
            this.btnOK.Margin = new System.Windows.Forms.Padding(8);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(116, 50);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(318, 20);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(8);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(116, 50);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "&Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.BtnCancel_Click);
            // 
            // txtStdOn
            // 
            this.txtStdOn.BackColor = System.Drawing.Color.White;
            this.txtStdOn.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStdOn.ForeColor = System.Drawing.Color.Navy;
            this.txtStdOn.Location = new System.Drawing.Point(120, 118);
            this.txtStdOn.Margin = new System.Windows.Forms.Padding(6);
            this.txtStdOn.MaxLength = 4;
            this.txtStdOn.Name = "txtStdOn";
            this.txtStdOn.Size = new System.Drawing.Size(126, 31);
            this.txtStdOn.TabIndex = 2;
            // 
            // lblStd
            // 
            this.lblStd.AutoSize = true;
            this.lblStd.Location = new System.Drawing.Point(20, 120);
            this.lblStd.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblStd.Name = "lblStd";
            this.lblStd.Size = new System.Drawing.Size(55, 29);
            this.lblStd.TabIndex = 36;
            this.lblStd.Text = "Std:";
            // 
            // lblON
            // 
            this.lblON.AutoSize = true;
            this.lblON.Location = new System.Drawing.Point(116, 32);
            this.lblON.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblON.Name = "lblON";
            this.lblON.Size = new System.Drawing.Size(110, 29);
            this.lblON.TabIndex = 37;
            this.lblON.Text = "ON (ms):";
            // 
            // lblOFF
            // 
            this.lblOFF.AutoSize = true;
            this.lblOFF.Location = new System.Drawing.Point(276, 32);
            this.lblOFF.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblOFF.Name = "lblOFF";
            this.lblOFF.Size = new System.Drawing.Size(122, 29);
            this.lblOFF.TabIndex = 38;
            this.lblOFF.Text = "OFF (ms):";
            // 
            // txtStdOff
            // 
            this.txtStdOff.BackColor = System.Drawing.Color.White;
            this.txtStdOff.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtStdOff.ForeColor = System.Drawing.Color.Navy;
            this.txtStdOff.Location = new System.Drawing.Point(280, 118);
            this.txtStdOff.Margin = new System.Windows.Forms.Padding(6);
            this.txtStdOff.MaxLength = 4;
            this.txtStdOff.Name = "txtStdOff";
            this.txtStdOff.Size = new System.Drawing.Size(126, 31);
            this.txtStdOff.TabIndex = 3;
            // 
            // txtSlowOff
            // 
            this.txtSlowOff.BackColor = System.Drawing.Color.White;
            this.txtSlowOff.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSlowOff.ForeColor = System.Drawing.Color.Navy;
            this.txtSlowOff.Location = new System.Drawing.Point(280, 70);
            this.txtSlowOff.Margin = new System.Windows.Forms.Padding(6);
            this.txtSlowOff.MaxLength = 4;
            this.txtSlowOff.Name = "txtSlowOff";
            this.txtSlowOff.Size = new System.Drawing.Size(126, 31);
            this.txtSlowOff.TabIndex = 1;
            // 
            // txtSlowOn
            // 
            this.txtSlowOn.BackColor = System.Drawing.Color.White;
            this.txtSlowOn.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSlowOn.ForeColor = System.Drawing.Color.Navy;
            this.txtSlowOn.Location = new System.Drawing.Point(120, 70);
            this.txtSlowOn.Margin = new System.Windows.Forms.Padding(6);
            this.txtSlowOn.MaxLength = 4;
            this.txtSlowOn.Name = "txtSlowOn";
            this.txtSlowOn.Size = new System.Drawing.Size(126, 31);
            this.txtSlowOn.TabIndex = 0;
            // 
            // lblSlow
            // 
            this.lblSlow.AutoSize = true;
            this.lblSlow.Location = new System.Drawing.Point(20, 72);
            this.lblSlow.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblSlow.Name = "lblSlow";
            this.lblSlow.Size = new System.Drawing.Size(73, 29);
            this.lblSlow.TabIndex = 41;
            this.lblSlow.Text = "Slow:";
            // 
            // txtQuickOff
            // 
            this.txtQuickOff.BackColor = System.Drawing.Color.White;
            this.txtQuickOff.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuickOff.ForeColor = System.Drawing.Color.Navy;
            this.txtQuickOff.Location = new System.Drawing.Point(280, 166);
            this.txtQuickOff.Margin = new System.Windows.Forms.Padding(6);
            this.txtQuickOff.MaxLength = 4;
            this.txtQuickOff.Name = "txtQuickOff";
            this.txtQuickOff.Size = new System.Drawing.Size(126, 31);
            this.txtQuickOff.TabIndex = 5;
            // 
            // txtQuickOn
            // 
            this.txtQuickOn.BackColor = System.Drawing.Color.White;
            this.txtQuickOn.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtQuickOn.ForeColor = System.Drawing.Color.Navy;
            this.txtQuickOn.Location = new System.Drawing.Point(120, 166);
            this.txtQuickOn.Margin = new System.Windows.Forms.Padding(6);
            this.txtQuickOn.MaxLength = 4;
            this.txtQuickOn.Name = "txtQuickOn";
            this.txtQuickOn.Size = new System.Drawing.Size(126, 31);
            this.txtQuickOn.TabIndex = 4;
            // 
            // lblQuick
            // 
            this.lblQuick.AutoSize = true;
            this.lblQuick.Location = new System.Drawing.Point(20, 168);
            this.lblQuick.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblQuick.Name = "lblQuick";
            this.lblQuick.Size = new System.Drawing.Size(81, 29);
            this.lblQuick.TabIndex = 44;
            this.lblQuick.Text = "Quick:";
            // 
            // txtUser1Off
            // 
            this.txtUser1Off.BackColor = System.Drawing.Color.White;
            this.txtUser1Off.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUser1Off.ForeColor = System.Drawing.Color.Navy;
            this.txtUser1Off.Location = new System.Drawing.Point(280, 214);
            this.txtUser1Off.Margin = new System.Windows.Forms.Padding(6);
            this.txtUser1Off.MaxLength = 4;
            this.txtUser1Off.Name = "txtUser1Off";
            this.txtUser1Off.Size = new System.Drawing.Size(126, 31);
            this.txtUser1Off.TabIndex = 7;
            // 
            // txtUser1On
            // 
            this.txtUser1On.BackColor = System.Drawing.Color.White;
            this.txtUser1On.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUser1On.ForeColor = System.Drawing.Color.Navy;
            this.txtUser1On.Location = new System.Drawing.Point(120, 214);
            this.txtUser1On.Margin = new System.Windows.Forms.Padding(6);
            this.txtUser1On.MaxLength = 4;
            this.txtUser1On.Name = "txtUser1On";
            this.txtUser1On.Size = new System.Drawing.Size(126, 31);
            this.txtUser1On.TabIndex = 6;
            // 
            // lblUser1
            // 
            this.lblUser1.AutoSize = true;
            this.lblUser1.Location = new System.Drawing.Point(20, 216);
            this.lblUser1.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblUser1.Name = "lblUser1";
            this.lblUser1.Size = new System.Drawing.Size(83, 29);
            this.lblUser1.TabIndex = 47;
            this.lblUser1.Text = "User1:";
            // 
            // txtUser2Off
            // 
            this.txtUser2Off.BackColor = System.Drawing.Color.White;
            this.txtUser2Off.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUser2Off.ForeColor = System.Drawing.Color.Navy;
            this.txtUser2Off.Location = new System.Drawing.Point(280, 262);
            this.txtUser2Off.Margin = new System.Windows.Forms.Padding(6);
            this.txtUser2Off.MaxLength = 4;
            this.txtUser2Off.Name = "txtUser2Off";
            this.txtUser2Off.Size = new System.Drawing.Size(126, 31);
            this.txtUser2Off.TabIndex = 9;
            // 
            // txtUser2On
            // 
            this.txtUser2On.BackColor = System.Drawing.Color.White;
            this.txtUser2On.Font = new System.Drawing.Font("Lucida Console", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtUser2On.ForeColor = System.Drawing.Color.Navy;
            this.txtUser2On.Location = new System.Drawing.Point(120, 262);
            this.txtUser2On.Margin = new System.Windows.Forms.Padding(6);
            this.txtUser2On.MaxLength = 4;
            this.txtUser2On.Name = "txtUser2On";
            this.txtUser2On.Size = new System.Drawing.Size(126, 31);
            this.txtUser2On.TabIndex = 8;
            // 
            // lblUser2
            // 
            this.lblUser2.AutoSize = true;
            this.lblUser2.Location = new System.Drawing.Point(20, 264);
            this.lblUser2.Margin = new System.Windows.Forms.Padding(8, 0, 8, 0);
            this.lblUser2.Name = "lblUser2";
            this.lblUser2.Size = new System.Drawing.Size(83, 29);
            this.lblUser2.TabIndex = 50;
            this.lblUser2.Text = "User2:";
            // 
            // grp
            // 
            this.grp.Controls.Add(this.txtUser1On);
            this.grp.Controls.Add(this.txtUser2Off);
            this.grp.Controls.Add(this.lblStd);
            this.grp.Controls.Add(this.txtUser2On);
            this.grp.Controls.Add(this.txtStdOn);
            this.grp.Controls.Add(this.lblUser2);
            this.grp.Controls.Add(this.lblON);
            this.grp.Controls.Add(this.txtUser1Off);
            this.grp.Controls.Add(this.lblOFF);
            this.grp.Controls.Add(this.txtStdOff);
            this.grp.Controls.Add(this.lblUser1);
            this.grp.Controls.Add(this.lblSlow);
            this.grp.Controls.Add(this.txtQuickOff);
            this.grp.Controls.Add(this.txtSlowOn);
            this.grp.Controls.Add(this.txtQuickOn);
            this.grp.Controls.Add(this.txtSlowOff);
            this.grp.Controls.Add(this.lblQuick);
            this.grp.Location = new System.Drawing.Point(12, 12);
            this.grp.Margin = new System.Windows.Forms.Padding(4);
            this.grp.Name = "grp";
            this.grp.Padding = new System.Windows.Forms.Padding(4);
            this.grp.Size = new System.Drawing.Size(424, 324);
            this.grp.TabIndex = 0;
            this.grp.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.btnCancel);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 350);
            this.panel1.Margin = new System.Windows.Forms.Padding(4);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(464, 86);
            this.panel1.TabIndex = 1;
            // 
            // frmCfgFlash
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(464, 436);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.grp);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(8);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCfgFlash";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Configure Flashmodes";
            this.Load += new System.EventHandler(this.frmCfgFlashLoad);
            this.grp.ResumeLayout(false);
            this.grp.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
