namespace TG_Hat
{
  partial class frmDash
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmDash));
      this.btnLaunchTwrMon = new System.Windows.Forms.Button();
      this.txtTwrComment = new System.Windows.Forms.TextBox();
      this.txtCol = new System.Windows.Forms.TextBox();
      this.grpCfgDev = new System.Windows.Forms.GroupBox();
      this.grpRelays = new System.Windows.Forms.GroupBox();
      this.lblStopSvcFirst = new System.Windows.Forms.Label();
      this.btnFlash = new System.Windows.Forms.Button();
      this.lblRel = new System.Windows.Forms.Label();
      this.lblRelLEDCol = new System.Windows.Forms.Label();
      this.lblRelDescr = new System.Windows.Forms.Label();
      this.lblRelVerbName = new System.Windows.Forms.Label();
      this.lblRelGroupPrio = new System.Windows.Forms.Label();
      this.lblGroupName = new System.Windows.Forms.Label();
      this.grpDev = new System.Windows.Forms.GroupBox();
      this.pbNotInUse = new System.Windows.Forms.PictureBox();
      this.lblDevUDPLst1 = new System.Windows.Forms.Label();
      this.btnAddDev = new System.Windows.Forms.Button();
      this.lblDevComment = new System.Windows.Forms.Label();
      this.btnDelDev = new System.Windows.Forms.Button();
      this.txtDevComment = new System.Windows.Forms.TextBox();
      this.btnSaveSettings = new System.Windows.Forms.Button();
      this.btnLaunchMon = new System.Windows.Forms.Button();
      this.lblDevUsr = new System.Windows.Forms.Label();
      this.cmbDevNo = new System.Windows.Forms.ComboBox();
      this.txtDevIP = new System.Windows.Forms.TextBox();
      this.lblDevNo = new System.Windows.Forms.Label();
      this.lblDevIP = new System.Windows.Forms.Label();
      this.txtDevUDPSnd = new System.Windows.Forms.TextBox();
      this.lblDevUDPLst2 = new System.Windows.Forms.Label();
      this.txtDevUDPLst = new System.Windows.Forms.TextBox();
      this.lblDevUDPSnd2 = new System.Windows.Forms.Label();
      this.txtDevUsr = new System.Windows.Forms.TextBox();
      this.lblDevUDPSnd1 = new System.Windows.Forms.Label();
      this.txtDevPwd = new System.Windows.Forms.TextBox();
      this.lblDevPwd = new System.Windows.Forms.Label();
      this.grpCfgSens = new System.Windows.Forms.GroupBox();
      this.btnLastSensStat = new System.Windows.Forms.Button();
      this.btnCheckVsSCX = new System.Windows.Forms.Button();
      this.lblSensLoc = new System.Windows.Forms.Label();
      this.lblSaveDevSettingsFirst = new System.Windows.Forms.Label();
      this.lblRelcmbErr = new System.Windows.Forms.Label();
      this.lblRelcmbRhi = new System.Windows.Forms.Label();
      this.lblRelcmbYhi = new System.Windows.Forms.Label();
      this.lblRelcmbGr = new System.Windows.Forms.Label();
      this.lblRelcmbRlo = new System.Windows.Forms.Label();
      this.lblRelcmbYlo = new System.Windows.Forms.Label();
      this.lblColcmbErr = new System.Windows.Forms.Label();
      this.lblColcmbRhi = new System.Windows.Forms.Label();
      this.lblColcmbYhi = new System.Windows.Forms.Label();
      this.lblColcmbGr = new System.Windows.Forms.Label();
      this.lblColcmbRlo = new System.Windows.Forms.Label();
      this.lblColcmbYlo = new System.Windows.Forms.Label();
      this.btnDelSensor = new System.Windows.Forms.Button();
      this.btnAddSensor = new System.Windows.Forms.Button();
      this.btnSaveSensor = new System.Windows.Forms.Button();
      this.lblCmbRhi = new System.Windows.Forms.Label();
      this.cmbRhi = new System.Windows.Forms.ComboBox();
      this.lblCmbYhi = new System.Windows.Forms.Label();
      this.cmbYhi = new System.Windows.Forms.ComboBox();
      this.lblCmbErr = new System.Windows.Forms.Label();
      this.cmbErr = new System.Windows.Forms.ComboBox();
      this.lblCmbRlo = new System.Windows.Forms.Label();
      this.cmbRlo = new System.Windows.Forms.ComboBox();
      this.lblCmbYlo = new System.Windows.Forms.Label();
      this.cmbYlo = new System.Windows.Forms.ComboBox();
      this.lblCmbGr = new System.Windows.Forms.Label();
      this.cmbGr = new System.Windows.Forms.ComboBox();
      this.lblSensLabel = new System.Windows.Forms.Label();
      this.cmbSensLabel = new System.Windows.Forms.ComboBox();
      this.grpGraphTower = new System.Windows.Forms.GroupBox();
      this.lblSaveDevSettingsFirst2 = new System.Windows.Forms.Label();
      this.grpTwr = new System.Windows.Forms.GroupBox();
      this.btnSaveTwr = new System.Windows.Forms.Button();
      this.lblTwrComment = new System.Windows.Forms.Label();
      this.btnDelTwr = new System.Windows.Forms.Button();
      this.btnAddTwr = new System.Windows.Forms.Button();
      this.cmbTwrLabel = new System.Windows.Forms.ComboBox();
      this.lblTwrName = new System.Windows.Forms.Label();
      this.grpInformation = new System.Windows.Forms.GroupBox();
      this.lblTgInterval = new System.Windows.Forms.Label();
      this.lblLblTgInterval = new System.Windows.Forms.Label();
      this.lblTgPath = new System.Windows.Forms.Label();
      this.lblLblTgPath = new System.Windows.Forms.Label();
      this.grpSvc = new System.Windows.Forms.GroupBox();
      this.lblSaveDevSettingsFirst3 = new System.Windows.Forms.Label();
      this.lblSvcStatus = new System.Windows.Forms.Label();
      this.lblLblSvcStatus = new System.Windows.Forms.Label();
      this.btnSvcRESTART = new System.Windows.Forms.Button();
      this.btnSvcSTOP = new System.Windows.Forms.Button();
      this.btnSvcSTART = new System.Windows.Forms.Button();
      this.tim1 = new System.Windows.Forms.Timer(this.components);
      this.grpVIRTUALMODE = new System.Windows.Forms.GroupBox();
      this.btnSaveVIRTUALMODE = new System.Windows.Forms.Button();
      this.chkVIRTUALMODE = new System.Windows.Forms.CheckBox();
      this.grpCfgDev.SuspendLayout();
      this.grpRelays.SuspendLayout();
      this.grpDev.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbNotInUse)).BeginInit();
      this.grpCfgSens.SuspendLayout();
      this.grpGraphTower.SuspendLayout();
      this.grpTwr.SuspendLayout();
      this.grpInformation.SuspendLayout();
      this.grpSvc.SuspendLayout();
      this.grpVIRTUALMODE.SuspendLayout();
      this.SuspendLayout();
      // 
      // btnLaunchTwrMon
      // 
      this.btnLaunchTwrMon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnLaunchTwrMon.Location = new System.Drawing.Point(145, 724);
      this.btnLaunchTwrMon.Margin = new System.Windows.Forms.Padding(4);
      this.btnLaunchTwrMon.Name = "btnLaunchTwrMon";
      this.btnLaunchTwrMon.Size = new System.Drawing.Size(292, 48);
      this.btnLaunchTwrMon.TabIndex = 8;
      this.btnLaunchTwrMon.Tag = "keepEnabled";
      this.btnLaunchTwrMon.Text = "Start T&ower Monitor";
      this.btnLaunchTwrMon.UseVisualStyleBackColor = true;
      this.btnLaunchTwrMon.Click += new System.EventHandler(this.btnLaunchTwrMon_Click);
      // 
      // txtTwrComment
      // 
      this.txtTwrComment.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtTwrComment.ForeColor = System.Drawing.Color.Navy;
      this.txtTwrComment.Location = new System.Drawing.Point(14, 58);
      this.txtTwrComment.Margin = new System.Windows.Forms.Padding(4);
      this.txtTwrComment.MaxLength = 30;
      this.txtTwrComment.Name = "txtTwrComment";
      this.txtTwrComment.Size = new System.Drawing.Size(422, 28);
      this.txtTwrComment.TabIndex = 4;
      // 
      // txtCol
      // 
      this.txtCol.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtCol.Location = new System.Drawing.Point(576, 36);
      this.txtCol.Margin = new System.Windows.Forms.Padding(4);
      this.txtCol.Name = "txtCol";
      this.txtCol.Size = new System.Drawing.Size(198, 28);
      this.txtCol.TabIndex = 15;
      this.txtCol.Text = "Green";
      // 
      // grpCfgDev
      // 
      this.grpCfgDev.BackColor = System.Drawing.SystemColors.Control;
      this.grpCfgDev.Controls.Add(this.grpRelays);
      this.grpCfgDev.Controls.Add(this.grpDev);
      this.grpCfgDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpCfgDev.Location = new System.Drawing.Point(4, 122);
      this.grpCfgDev.Margin = new System.Windows.Forms.Padding(0);
      this.grpCfgDev.Name = "grpCfgDev";
      this.grpCfgDev.Padding = new System.Windows.Forms.Padding(4);
      this.grpCfgDev.Size = new System.Drawing.Size(1618, 666);
      this.grpCfgDev.TabIndex = 2;
      this.grpCfgDev.TabStop = false;
      this.grpCfgDev.Text = "Configure Devices";
      // 
      // grpRelays
      // 
      this.grpRelays.Controls.Add(this.lblStopSvcFirst);
      this.grpRelays.Controls.Add(this.btnFlash);
      this.grpRelays.Controls.Add(this.lblRel);
      this.grpRelays.Controls.Add(this.lblRelLEDCol);
      this.grpRelays.Controls.Add(this.lblRelDescr);
      this.grpRelays.Controls.Add(this.lblRelVerbName);
      this.grpRelays.Controls.Add(this.lblRelGroupPrio);
      this.grpRelays.Controls.Add(this.lblGroupName);
      this.grpRelays.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpRelays.Location = new System.Drawing.Point(16, 206);
      this.grpRelays.Margin = new System.Windows.Forms.Padding(6);
      this.grpRelays.Name = "grpRelays";
      this.grpRelays.Padding = new System.Windows.Forms.Padding(6);
      this.grpRelays.Size = new System.Drawing.Size(1592, 442);
      this.grpRelays.TabIndex = 1;
      this.grpRelays.TabStop = false;
      // 
      // lblStopSvcFirst
      // 
      this.lblStopSvcFirst.AutoSize = true;
      this.lblStopSvcFirst.BackColor = System.Drawing.Color.White;
      this.lblStopSvcFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblStopSvcFirst.ForeColor = System.Drawing.Color.Red;
      this.lblStopSvcFirst.Location = new System.Drawing.Point(472, 133);
      this.lblStopSvcFirst.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblStopSvcFirst.Name = "lblStopSvcFirst";
      this.lblStopSvcFirst.Size = new System.Drawing.Size(682, 37);
      this.lblStopSvcFirst.TabIndex = 5;
      this.lblStopSvcFirst.Text = "  Stop service to enable configuration changes ";
      this.lblStopSvcFirst.Visible = false;
      // 
      // btnFlash
      // 
      this.btnFlash.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnFlash.Location = new System.Drawing.Point(480, 16);
      this.btnFlash.Margin = new System.Windows.Forms.Padding(4);
      this.btnFlash.Name = "btnFlash";
      this.btnFlash.Size = new System.Drawing.Size(138, 44);
      this.btnFlash.TabIndex = 0;
      this.btnFlash.Text = "&Flash:";
      this.btnFlash.UseVisualStyleBackColor = true;
      this.btnFlash.Click += new System.EventHandler(this.btnFlash_Click);
      // 
      // lblRel
      // 
      this.lblRel.AutoSize = true;
      this.lblRel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRel.Location = new System.Drawing.Point(12, 24);
      this.lblRel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRel.Name = "lblRel";
      this.lblRel.Size = new System.Drawing.Size(73, 25);
      this.lblRel.TabIndex = 0;
      this.lblRel.Text = "Relay:";
      // 
      // lblRelLEDCol
      // 
      this.lblRelLEDCol.AutoSize = true;
      this.lblRelLEDCol.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelLEDCol.Location = new System.Drawing.Point(114, 24);
      this.lblRelLEDCol.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelLEDCol.Name = "lblRelLEDCol";
      this.lblRelLEDCol.Size = new System.Drawing.Size(116, 25);
      this.lblRelLEDCol.TabIndex = 1;
      this.lblRelLEDCol.Text = "LED Color:";
      // 
      // lblRelDescr
      // 
      this.lblRelDescr.AutoSize = true;
      this.lblRelDescr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelDescr.Location = new System.Drawing.Point(802, 24);
      this.lblRelDescr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelDescr.Name = "lblRelDescr";
      this.lblRelDescr.Size = new System.Drawing.Size(126, 25);
      this.lblRelDescr.TabIndex = 6;
      this.lblRelDescr.Text = "Description:";
      // 
      // lblRelVerbName
      // 
      this.lblRelVerbName.AutoSize = true;
      this.lblRelVerbName.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelVerbName.Location = new System.Drawing.Point(304, 24);
      this.lblRelVerbName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelVerbName.Name = "lblRelVerbName";
      this.lblRelVerbName.Size = new System.Drawing.Size(145, 25);
      this.lblRelVerbName.TabIndex = 2;
      this.lblRelVerbName.Text = "Unique Label:";
      // 
      // lblRelGroupPrio
      // 
      this.lblRelGroupPrio.AutoSize = true;
      this.lblRelGroupPrio.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelGroupPrio.Location = new System.Drawing.Point(744, 24);
      this.lblRelGroupPrio.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelGroupPrio.Name = "lblRelGroupPrio";
      this.lblRelGroupPrio.Size = new System.Drawing.Size(56, 25);
      this.lblRelGroupPrio.TabIndex = 5;
      this.lblRelGroupPrio.Text = "Prio:";
      // 
      // lblGroupName
      // 
      this.lblGroupName.AutoSize = true;
      this.lblGroupName.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblGroupName.Location = new System.Drawing.Point(622, 24);
      this.lblGroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblGroupName.Name = "lblGroupName";
      this.lblGroupName.Size = new System.Drawing.Size(77, 25);
      this.lblGroupName.TabIndex = 4;
      this.lblGroupName.Text = "Group:";
      // 
      // grpDev
      // 
      this.grpDev.Controls.Add(this.pbNotInUse);
      this.grpDev.Controls.Add(this.lblDevUDPLst1);
      this.grpDev.Controls.Add(this.btnAddDev);
      this.grpDev.Controls.Add(this.lblDevComment);
      this.grpDev.Controls.Add(this.btnDelDev);
      this.grpDev.Controls.Add(this.txtDevComment);
      this.grpDev.Controls.Add(this.btnSaveSettings);
      this.grpDev.Controls.Add(this.btnLaunchMon);
      this.grpDev.Controls.Add(this.lblDevUsr);
      this.grpDev.Controls.Add(this.cmbDevNo);
      this.grpDev.Controls.Add(this.txtDevIP);
      this.grpDev.Controls.Add(this.lblDevNo);
      this.grpDev.Controls.Add(this.lblDevIP);
      this.grpDev.Controls.Add(this.txtDevUDPSnd);
      this.grpDev.Controls.Add(this.lblDevUDPLst2);
      this.grpDev.Controls.Add(this.txtDevUDPLst);
      this.grpDev.Controls.Add(this.lblDevUDPSnd2);
      this.grpDev.Controls.Add(this.txtDevUsr);
      this.grpDev.Controls.Add(this.lblDevUDPSnd1);
      this.grpDev.Controls.Add(this.txtDevPwd);
      this.grpDev.Controls.Add(this.lblDevPwd);
      this.grpDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
      this.grpDev.Location = new System.Drawing.Point(16, 28);
      this.grpDev.Margin = new System.Windows.Forms.Padding(6);
      this.grpDev.Name = "grpDev";
      this.grpDev.Padding = new System.Windows.Forms.Padding(6);
      this.grpDev.Size = new System.Drawing.Size(1592, 178);
      this.grpDev.TabIndex = 0;
      this.grpDev.TabStop = false;
      // 
      // pbNotInUse
      // 
      this.pbNotInUse.Image = ((System.Drawing.Image)(resources.GetObject("pbNotInUse.Image")));
      this.pbNotInUse.Location = new System.Drawing.Point(1106, 48);
      this.pbNotInUse.Name = "pbNotInUse";
      this.pbNotInUse.Size = new System.Drawing.Size(47, 29);
      this.pbNotInUse.TabIndex = 29;
      this.pbNotInUse.TabStop = false;
      this.pbNotInUse.Visible = false;
      // 
      // lblDevUDPLst1
      // 
      this.lblDevUDPLst1.AutoSize = true;
      this.lblDevUDPLst1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevUDPLst1.Location = new System.Drawing.Point(456, 22);
      this.lblDevUDPLst1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevUDPLst1.Name = "lblDevUDPLst1";
      this.lblDevUDPLst1.Size = new System.Drawing.Size(102, 25);
      this.lblDevUDPLst1.TabIndex = 147;
      this.lblDevUDPLst1.Text = "UDP-Port";
      // 
      // btnAddDev
      // 
      this.btnAddDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnAddDev.Location = new System.Drawing.Point(924, 34);
      this.btnAddDev.Margin = new System.Windows.Forms.Padding(4);
      this.btnAddDev.Name = "btnAddDev";
      this.btnAddDev.Size = new System.Drawing.Size(120, 50);
      this.btnAddDev.TabIndex = 8;
      this.btnAddDev.Text = "Add";
      this.btnAddDev.UseVisualStyleBackColor = true;
      this.btnAddDev.Click += new System.EventHandler(this.btnAddDev_Click);
      // 
      // lblDevComment
      // 
      this.lblDevComment.AutoSize = true;
      this.lblDevComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevComment.Location = new System.Drawing.Point(12, 128);
      this.lblDevComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevComment.Name = "lblDevComment";
      this.lblDevComment.Size = new System.Drawing.Size(109, 25);
      this.lblDevComment.TabIndex = 146;
      this.lblDevComment.Text = "Comment:";
      // 
      // btnDelDev
      // 
      this.btnDelDev.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnDelDev.Location = new System.Drawing.Point(924, 104);
      this.btnDelDev.Margin = new System.Windows.Forms.Padding(4);
      this.btnDelDev.Name = "btnDelDev";
      this.btnDelDev.Size = new System.Drawing.Size(120, 50);
      this.btnDelDev.TabIndex = 9;
      this.btnDelDev.Text = "Delete";
      this.btnDelDev.UseVisualStyleBackColor = true;
      this.btnDelDev.Click += new System.EventHandler(this.btnDelDev_Click);
      // 
      // txtDevComment
      // 
      this.txtDevComment.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDevComment.ForeColor = System.Drawing.Color.Navy;
      this.txtDevComment.Location = new System.Drawing.Point(128, 124);
      this.txtDevComment.Margin = new System.Windows.Forms.Padding(0);
      this.txtDevComment.Name = "txtDevComment";
      this.txtDevComment.Size = new System.Drawing.Size(780, 28);
      this.txtDevComment.TabIndex = 7;
      // 
      // btnSaveSettings
      // 
      this.btnSaveSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSaveSettings.Location = new System.Drawing.Point(1222, 34);
      this.btnSaveSettings.Margin = new System.Windows.Forms.Padding(4);
      this.btnSaveSettings.Name = "btnSaveSettings";
      this.btnSaveSettings.Size = new System.Drawing.Size(354, 50);
      this.btnSaveSettings.TabIndex = 10;
      this.btnSaveSettings.Text = "Save Settings for Device #888";
      this.btnSaveSettings.UseVisualStyleBackColor = true;
      this.btnSaveSettings.Click += new System.EventHandler(this.btnSaveSettings_Click);
      // 
      // btnLaunchMon
      // 
      this.btnLaunchMon.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnLaunchMon.Location = new System.Drawing.Point(1222, 104);
      this.btnLaunchMon.Margin = new System.Windows.Forms.Padding(4);
      this.btnLaunchMon.Name = "btnLaunchMon";
      this.btnLaunchMon.Size = new System.Drawing.Size(354, 50);
      this.btnLaunchMon.TabIndex = 11;
      this.btnLaunchMon.Tag = "keepEnabled";
      this.btnLaunchMon.Text = "Start &Monitor for Device #888";
      this.btnLaunchMon.UseVisualStyleBackColor = true;
      this.btnLaunchMon.Click += new System.EventHandler(this.btnLaunchMon_Click);
      // 
      // lblDevUsr
      // 
      this.lblDevUsr.AutoSize = true;
      this.lblDevUsr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevUsr.Location = new System.Drawing.Point(576, 52);
      this.lblDevUsr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevUsr.Name = "lblDevUsr";
      this.lblDevUsr.Size = new System.Drawing.Size(63, 25);
      this.lblDevUsr.TabIndex = 34;
      this.lblDevUsr.Text = "User:";
      // 
      // cmbDevNo
      // 
      this.cmbDevNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbDevNo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbDevNo.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbDevNo.ForeColor = System.Drawing.Color.Navy;
      this.cmbDevNo.FormattingEnabled = true;
      this.cmbDevNo.Location = new System.Drawing.Point(14, 82);
      this.cmbDevNo.Margin = new System.Windows.Forms.Padding(4);
      this.cmbDevNo.Name = "cmbDevNo";
      this.cmbDevNo.Size = new System.Drawing.Size(102, 29);
      this.cmbDevNo.TabIndex = 1;
      this.cmbDevNo.Tag = "keepEnabled";
      this.cmbDevNo.SelectedIndexChanged += new System.EventHandler(this.cmbDevNo_SelectedIndexChanged);
      this.cmbDevNo.SelectedValueChanged += new System.EventHandler(this.cmbDevNo_SelectedValueChanged);
      // 
      // txtDevIP
      // 
      this.txtDevIP.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDevIP.ForeColor = System.Drawing.Color.Navy;
      this.txtDevIP.Location = new System.Drawing.Point(128, 82);
      this.txtDevIP.Margin = new System.Windows.Forms.Padding(0);
      this.txtDevIP.MaxLength = 15;
      this.txtDevIP.Name = "txtDevIP";
      this.txtDevIP.Size = new System.Drawing.Size(216, 28);
      this.txtDevIP.TabIndex = 2;
      this.txtDevIP.Leave += new System.EventHandler(this.txtDevIP_Leave);
      // 
      // lblDevNo
      // 
      this.lblDevNo.AutoSize = true;
      this.lblDevNo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevNo.Location = new System.Drawing.Point(12, 52);
      this.lblDevNo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevNo.Name = "lblDevNo";
      this.lblDevNo.Size = new System.Drawing.Size(102, 25);
      this.lblDevNo.TabIndex = 0;
      this.lblDevNo.Tag = "keepEnabled";
      this.lblDevNo.Text = "&Device #:";
      // 
      // lblDevIP
      // 
      this.lblDevIP.AutoSize = true;
      this.lblDevIP.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevIP.Location = new System.Drawing.Point(124, 52);
      this.lblDevIP.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevIP.Name = "lblDevIP";
      this.lblDevIP.Size = new System.Drawing.Size(37, 25);
      this.lblDevIP.TabIndex = 2;
      this.lblDevIP.Text = "IP:";
      // 
      // txtDevUDPSnd
      // 
      this.txtDevUDPSnd.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDevUDPSnd.ForeColor = System.Drawing.Color.Navy;
      this.txtDevUDPSnd.Location = new System.Drawing.Point(356, 82);
      this.txtDevUDPSnd.Margin = new System.Windows.Forms.Padding(0);
      this.txtDevUDPSnd.Name = "txtDevUDPSnd";
      this.txtDevUDPSnd.Size = new System.Drawing.Size(90, 28);
      this.txtDevUDPSnd.TabIndex = 3;
      this.txtDevUDPSnd.Leave += new System.EventHandler(this.txtIntField_Leave);
      // 
      // lblDevUDPLst2
      // 
      this.lblDevUDPLst2.AutoSize = true;
      this.lblDevUDPLst2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevUDPLst2.Location = new System.Drawing.Point(458, 52);
      this.lblDevUDPLst2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevUDPLst2.Name = "lblDevUDPLst2";
      this.lblDevUDPLst2.Size = new System.Drawing.Size(76, 25);
      this.lblDevUDPLst2.TabIndex = 39;
      this.lblDevUDPLst2.Text = "Listen:";
      // 
      // txtDevUDPLst
      // 
      this.txtDevUDPLst.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDevUDPLst.ForeColor = System.Drawing.Color.Navy;
      this.txtDevUDPLst.Location = new System.Drawing.Point(462, 82);
      this.txtDevUDPLst.Margin = new System.Windows.Forms.Padding(0);
      this.txtDevUDPLst.Name = "txtDevUDPLst";
      this.txtDevUDPLst.Size = new System.Drawing.Size(90, 28);
      this.txtDevUDPLst.TabIndex = 4;
      this.txtDevUDPLst.Leave += new System.EventHandler(this.txtIntField_Leave);
      // 
      // lblDevUDPSnd2
      // 
      this.lblDevUDPSnd2.AutoSize = true;
      this.lblDevUDPSnd2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevUDPSnd2.Location = new System.Drawing.Point(352, 52);
      this.lblDevUDPSnd2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevUDPSnd2.Name = "lblDevUDPSnd2";
      this.lblDevUDPSnd2.Size = new System.Drawing.Size(68, 25);
      this.lblDevUDPSnd2.TabIndex = 38;
      this.lblDevUDPSnd2.Text = "Send:";
      // 
      // txtDevUsr
      // 
      this.txtDevUsr.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDevUsr.ForeColor = System.Drawing.Color.Navy;
      this.txtDevUsr.Location = new System.Drawing.Point(580, 82);
      this.txtDevUsr.Margin = new System.Windows.Forms.Padding(0);
      this.txtDevUsr.Name = "txtDevUsr";
      this.txtDevUsr.Size = new System.Drawing.Size(156, 28);
      this.txtDevUsr.TabIndex = 5;
      // 
      // lblDevUDPSnd1
      // 
      this.lblDevUDPSnd1.AutoSize = true;
      this.lblDevUDPSnd1.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevUDPSnd1.Location = new System.Drawing.Point(352, 22);
      this.lblDevUDPSnd1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevUDPSnd1.Name = "lblDevUDPSnd1";
      this.lblDevUDPSnd1.Size = new System.Drawing.Size(102, 25);
      this.lblDevUDPSnd1.TabIndex = 36;
      this.lblDevUDPSnd1.Text = "UDP-Port";
      // 
      // txtDevPwd
      // 
      this.txtDevPwd.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.txtDevPwd.ForeColor = System.Drawing.Color.Navy;
      this.txtDevPwd.Location = new System.Drawing.Point(752, 82);
      this.txtDevPwd.Margin = new System.Windows.Forms.Padding(0);
      this.txtDevPwd.Name = "txtDevPwd";
      this.txtDevPwd.PasswordChar = '*';
      this.txtDevPwd.Size = new System.Drawing.Size(156, 28);
      this.txtDevPwd.TabIndex = 6;
      // 
      // lblDevPwd
      // 
      this.lblDevPwd.AutoSize = true;
      this.lblDevPwd.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblDevPwd.Location = new System.Drawing.Point(746, 52);
      this.lblDevPwd.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblDevPwd.Name = "lblDevPwd";
      this.lblDevPwd.Size = new System.Drawing.Size(59, 25);
      this.lblDevPwd.TabIndex = 35;
      this.lblDevPwd.Text = "Pwd:";
      // 
      // grpCfgSens
      // 
      this.grpCfgSens.BackColor = System.Drawing.SystemColors.Control;
      this.grpCfgSens.Controls.Add(this.btnLastSensStat);
      this.grpCfgSens.Controls.Add(this.btnCheckVsSCX);
      this.grpCfgSens.Controls.Add(this.lblSensLoc);
      this.grpCfgSens.Controls.Add(this.lblSaveDevSettingsFirst);
      this.grpCfgSens.Controls.Add(this.lblRelcmbErr);
      this.grpCfgSens.Controls.Add(this.lblRelcmbRhi);
      this.grpCfgSens.Controls.Add(this.lblRelcmbYhi);
      this.grpCfgSens.Controls.Add(this.lblRelcmbGr);
      this.grpCfgSens.Controls.Add(this.lblRelcmbRlo);
      this.grpCfgSens.Controls.Add(this.lblRelcmbYlo);
      this.grpCfgSens.Controls.Add(this.lblColcmbErr);
      this.grpCfgSens.Controls.Add(this.lblColcmbRhi);
      this.grpCfgSens.Controls.Add(this.lblColcmbYhi);
      this.grpCfgSens.Controls.Add(this.lblColcmbGr);
      this.grpCfgSens.Controls.Add(this.lblColcmbRlo);
      this.grpCfgSens.Controls.Add(this.lblColcmbYlo);
      this.grpCfgSens.Controls.Add(this.btnDelSensor);
      this.grpCfgSens.Controls.Add(this.btnAddSensor);
      this.grpCfgSens.Controls.Add(this.btnSaveSensor);
      this.grpCfgSens.Controls.Add(this.lblCmbRhi);
      this.grpCfgSens.Controls.Add(this.cmbRhi);
      this.grpCfgSens.Controls.Add(this.lblCmbYhi);
      this.grpCfgSens.Controls.Add(this.cmbYhi);
      this.grpCfgSens.Controls.Add(this.lblCmbErr);
      this.grpCfgSens.Controls.Add(this.cmbErr);
      this.grpCfgSens.Controls.Add(this.lblCmbRlo);
      this.grpCfgSens.Controls.Add(this.cmbRlo);
      this.grpCfgSens.Controls.Add(this.lblCmbYlo);
      this.grpCfgSens.Controls.Add(this.cmbYlo);
      this.grpCfgSens.Controls.Add(this.lblCmbGr);
      this.grpCfgSens.Controls.Add(this.cmbGr);
      this.grpCfgSens.Controls.Add(this.lblSensLabel);
      this.grpCfgSens.Controls.Add(this.cmbSensLabel);
      this.grpCfgSens.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpCfgSens.ForeColor = System.Drawing.SystemColors.ControlText;
      this.grpCfgSens.Location = new System.Drawing.Point(4, 792);
      this.grpCfgSens.Margin = new System.Windows.Forms.Padding(4);
      this.grpCfgSens.Name = "grpCfgSens";
      this.grpCfgSens.Padding = new System.Windows.Forms.Padding(4);
      this.grpCfgSens.Size = new System.Drawing.Size(1618, 204);
      this.grpCfgSens.TabIndex = 3;
      this.grpCfgSens.TabStop = false;
      this.grpCfgSens.Text = "Configure Sensors (Assign relays to be switched depending on sensor's value)";
      this.grpCfgSens.Leave += new System.EventHandler(this.grpCfgSens_Leave);
      // 
      // btnLastSensStat
      // 
      this.btnLastSensStat.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnLastSensStat.Location = new System.Drawing.Point(597, 145);
      this.btnLastSensStat.Margin = new System.Windows.Forms.Padding(4);
      this.btnLastSensStat.Name = "btnLastSensStat";
      this.btnLastSensStat.Size = new System.Drawing.Size(120, 50);
      this.btnLastSensStat.TabIndex = 29;
      this.btnLastSensStat.Tag = "keepEnabled";
      this.btnLastSensStat.Text = "Status";
      this.btnLastSensStat.UseVisualStyleBackColor = true;
      this.btnLastSensStat.Click += new System.EventHandler(this.btnLastSensStat_Click);
      // 
      // btnCheckVsSCX
      // 
      this.btnCheckVsSCX.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnCheckVsSCX.Location = new System.Drawing.Point(456, 145);
      this.btnCheckVsSCX.Margin = new System.Windows.Forms.Padding(4);
      this.btnCheckVsSCX.Name = "btnCheckVsSCX";
      this.btnCheckVsSCX.Size = new System.Drawing.Size(120, 50);
      this.btnCheckVsSCX.TabIndex = 28;
      this.btnCheckVsSCX.Tag = "keepEnabled";
      this.btnCheckVsSCX.Text = "Check";
      this.btnCheckVsSCX.UseVisualStyleBackColor = true;
      this.btnCheckVsSCX.Click += new System.EventHandler(this.btnCheckVsSCX_Click);
      // 
      // lblSensLoc
      // 
      this.lblSensLoc.BackColor = System.Drawing.SystemColors.Control;
      this.lblSensLoc.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSensLoc.ForeColor = System.Drawing.Color.Navy;
      this.lblSensLoc.Location = new System.Drawing.Point(16, 109);
      this.lblSensLoc.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblSensLoc.Name = "lblSensLoc";
      this.lblSensLoc.Size = new System.Drawing.Size(433, 25);
      this.lblSensLoc.TabIndex = 29;
      this.lblSensLoc.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblSaveDevSettingsFirst
      // 
      this.lblSaveDevSettingsFirst.AutoSize = true;
      this.lblSaveDevSettingsFirst.BackColor = System.Drawing.Color.White;
      this.lblSaveDevSettingsFirst.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSaveDevSettingsFirst.ForeColor = System.Drawing.Color.Red;
      this.lblSaveDevSettingsFirst.Location = new System.Drawing.Point(1006, 0);
      this.lblSaveDevSettingsFirst.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblSaveDevSettingsFirst.Name = "lblSaveDevSettingsFirst";
      this.lblSaveDevSettingsFirst.Size = new System.Drawing.Size(353, 25);
      this.lblSaveDevSettingsFirst.TabIndex = 4;
      this.lblSaveDevSettingsFirst.Text = "Save Device Settings first to enable";
      this.lblSaveDevSettingsFirst.Visible = false;
      // 
      // lblRelcmbErr
      // 
      this.lblRelcmbErr.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelcmbErr.Location = new System.Drawing.Point(1416, 112);
      this.lblRelcmbErr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelcmbErr.Name = "lblRelcmbErr";
      this.lblRelcmbErr.Size = new System.Drawing.Size(94, 25);
      this.lblRelcmbErr.TabIndex = 28;
      // 
      // lblRelcmbRhi
      // 
      this.lblRelcmbRhi.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelcmbRhi.ForeColor = System.Drawing.Color.Navy;
      this.lblRelcmbRhi.Location = new System.Drawing.Point(1236, 112);
      this.lblRelcmbRhi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelcmbRhi.Name = "lblRelcmbRhi";
      this.lblRelcmbRhi.Size = new System.Drawing.Size(94, 25);
      this.lblRelcmbRhi.TabIndex = 21;
      // 
      // lblRelcmbYhi
      // 
      this.lblRelcmbYhi.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelcmbYhi.ForeColor = System.Drawing.Color.Navy;
      this.lblRelcmbYhi.Location = new System.Drawing.Point(1052, 112);
      this.lblRelcmbYhi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelcmbYhi.Name = "lblRelcmbYhi";
      this.lblRelcmbYhi.Size = new System.Drawing.Size(94, 25);
      this.lblRelcmbYhi.TabIndex = 17;
      // 
      // lblRelcmbGr
      // 
      this.lblRelcmbGr.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelcmbGr.ForeColor = System.Drawing.Color.Navy;
      this.lblRelcmbGr.Location = new System.Drawing.Point(872, 112);
      this.lblRelcmbGr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelcmbGr.Name = "lblRelcmbGr";
      this.lblRelcmbGr.Size = new System.Drawing.Size(94, 25);
      this.lblRelcmbGr.TabIndex = 13;
      // 
      // lblRelcmbRlo
      // 
      this.lblRelcmbRlo.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelcmbRlo.ForeColor = System.Drawing.Color.Navy;
      this.lblRelcmbRlo.Location = new System.Drawing.Point(508, 112);
      this.lblRelcmbRlo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelcmbRlo.Name = "lblRelcmbRlo";
      this.lblRelcmbRlo.Size = new System.Drawing.Size(94, 25);
      this.lblRelcmbRlo.TabIndex = 5;
      // 
      // lblRelcmbYlo
      // 
      this.lblRelcmbYlo.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblRelcmbYlo.ForeColor = System.Drawing.Color.Navy;
      this.lblRelcmbYlo.Location = new System.Drawing.Point(692, 112);
      this.lblRelcmbYlo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblRelcmbYlo.Name = "lblRelcmbYlo";
      this.lblRelcmbYlo.Size = new System.Drawing.Size(94, 25);
      this.lblRelcmbYlo.TabIndex = 9;
      // 
      // lblColcmbErr
      // 
      this.lblColcmbErr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblColcmbErr.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblColcmbErr.Location = new System.Drawing.Point(1368, 108);
      this.lblColcmbErr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblColcmbErr.Name = "lblColcmbErr";
      this.lblColcmbErr.Size = new System.Drawing.Size(44, 28);
      this.lblColcmbErr.TabIndex = 24;
      // 
      // lblColcmbRhi
      // 
      this.lblColcmbRhi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblColcmbRhi.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblColcmbRhi.Location = new System.Drawing.Point(1184, 108);
      this.lblColcmbRhi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblColcmbRhi.Name = "lblColcmbRhi";
      this.lblColcmbRhi.Size = new System.Drawing.Size(44, 28);
      this.lblColcmbRhi.TabIndex = 20;
      // 
      // lblColcmbYhi
      // 
      this.lblColcmbYhi.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblColcmbYhi.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblColcmbYhi.Location = new System.Drawing.Point(1004, 108);
      this.lblColcmbYhi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblColcmbYhi.Name = "lblColcmbYhi";
      this.lblColcmbYhi.Size = new System.Drawing.Size(44, 28);
      this.lblColcmbYhi.TabIndex = 16;
      // 
      // lblColcmbGr
      // 
      this.lblColcmbGr.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblColcmbGr.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblColcmbGr.Location = new System.Drawing.Point(820, 108);
      this.lblColcmbGr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblColcmbGr.Name = "lblColcmbGr";
      this.lblColcmbGr.Size = new System.Drawing.Size(44, 28);
      this.lblColcmbGr.TabIndex = 12;
      // 
      // lblColcmbRlo
      // 
      this.lblColcmbRlo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblColcmbRlo.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblColcmbRlo.Location = new System.Drawing.Point(456, 108);
      this.lblColcmbRlo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblColcmbRlo.Name = "lblColcmbRlo";
      this.lblColcmbRlo.Size = new System.Drawing.Size(44, 28);
      this.lblColcmbRlo.TabIndex = 4;
      // 
      // lblColcmbYlo
      // 
      this.lblColcmbYlo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblColcmbYlo.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblColcmbYlo.Location = new System.Drawing.Point(640, 108);
      this.lblColcmbYlo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblColcmbYlo.Name = "lblColcmbYlo";
      this.lblColcmbYlo.Size = new System.Drawing.Size(44, 28);
      this.lblColcmbYlo.TabIndex = 8;
      // 
      // btnDelSensor
      // 
      this.btnDelSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnDelSensor.Location = new System.Drawing.Point(144, 145);
      this.btnDelSensor.Margin = new System.Windows.Forms.Padding(4);
      this.btnDelSensor.Name = "btnDelSensor";
      this.btnDelSensor.Size = new System.Drawing.Size(120, 50);
      this.btnDelSensor.TabIndex = 26;
      this.btnDelSensor.Text = "D&elete";
      this.btnDelSensor.UseVisualStyleBackColor = true;
      this.btnDelSensor.Click += new System.EventHandler(this.btnDelSensor_Click);
      // 
      // btnAddSensor
      // 
      this.btnAddSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnAddSensor.Location = new System.Drawing.Point(16, 145);
      this.btnAddSensor.Margin = new System.Windows.Forms.Padding(4);
      this.btnAddSensor.Name = "btnAddSensor";
      this.btnAddSensor.Size = new System.Drawing.Size(120, 50);
      this.btnAddSensor.TabIndex = 25;
      this.btnAddSensor.Text = "&Add";
      this.btnAddSensor.UseVisualStyleBackColor = true;
      this.btnAddSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
      // 
      // btnSaveSensor
      // 
      this.btnSaveSensor.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSaveSensor.Location = new System.Drawing.Point(303, 145);
      this.btnSaveSensor.Margin = new System.Windows.Forms.Padding(4);
      this.btnSaveSensor.Name = "btnSaveSensor";
      this.btnSaveSensor.Size = new System.Drawing.Size(120, 50);
      this.btnSaveSensor.TabIndex = 27;
      this.btnSaveSensor.Text = "Sa&ve";
      this.btnSaveSensor.UseVisualStyleBackColor = true;
      this.btnSaveSensor.Click += new System.EventHandler(this.btnSaveSensor_Click);
      // 
      // lblCmbRhi
      // 
      this.lblCmbRhi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
      this.lblCmbRhi.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblCmbRhi.Location = new System.Drawing.Point(1184, 40);
      this.lblCmbRhi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblCmbRhi.Name = "lblCmbRhi";
      this.lblCmbRhi.Size = new System.Drawing.Size(174, 26);
      this.lblCmbRhi.TabIndex = 18;
      this.lblCmbRhi.Text = "for Alarm High:";
      // 
      // cmbRhi
      // 
      this.cmbRhi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbRhi.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbRhi.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbRhi.ForeColor = System.Drawing.Color.Navy;
      this.cmbRhi.FormattingEnabled = true;
      this.cmbRhi.Location = new System.Drawing.Point(1184, 72);
      this.cmbRhi.Margin = new System.Windows.Forms.Padding(4);
      this.cmbRhi.Name = "cmbRhi";
      this.cmbRhi.Size = new System.Drawing.Size(174, 29);
      this.cmbRhi.TabIndex = 19;
      this.cmbRhi.SelectedIndexChanged += new System.EventHandler(this.cmbSensor_SelectedIndexChanged);
      // 
      // lblCmbYhi
      // 
      this.lblCmbYhi.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(128)))));
      this.lblCmbYhi.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblCmbYhi.Location = new System.Drawing.Point(1004, 40);
      this.lblCmbYhi.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblCmbYhi.Name = "lblCmbYhi";
      this.lblCmbYhi.Size = new System.Drawing.Size(174, 26);
      this.lblCmbYhi.TabIndex = 14;
      this.lblCmbYhi.Text = "for Viol. High:";
      // 
      // cmbYhi
      // 
      this.cmbYhi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbYhi.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbYhi.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbYhi.ForeColor = System.Drawing.Color.Navy;
      this.cmbYhi.FormattingEnabled = true;
      this.cmbYhi.Location = new System.Drawing.Point(1004, 72);
      this.cmbYhi.Margin = new System.Windows.Forms.Padding(4);
      this.cmbYhi.Name = "cmbYhi";
      this.cmbYhi.Size = new System.Drawing.Size(174, 29);
      this.cmbYhi.TabIndex = 15;
      this.cmbYhi.SelectedIndexChanged += new System.EventHandler(this.cmbSensor_SelectedIndexChanged);
      // 
      // lblCmbErr
      // 
      this.lblCmbErr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblCmbErr.Location = new System.Drawing.Point(1368, 40);
      this.lblCmbErr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblCmbErr.Name = "lblCmbErr";
      this.lblCmbErr.Size = new System.Drawing.Size(174, 26);
      this.lblCmbErr.TabIndex = 22;
      this.lblCmbErr.Text = "for Error:";
      // 
      // cmbErr
      // 
      this.cmbErr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbErr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbErr.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbErr.ForeColor = System.Drawing.Color.Navy;
      this.cmbErr.FormattingEnabled = true;
      this.cmbErr.Location = new System.Drawing.Point(1368, 72);
      this.cmbErr.Margin = new System.Windows.Forms.Padding(4);
      this.cmbErr.Name = "cmbErr";
      this.cmbErr.Size = new System.Drawing.Size(174, 29);
      this.cmbErr.TabIndex = 23;
      this.cmbErr.SelectedIndexChanged += new System.EventHandler(this.cmbSensor_SelectedIndexChanged);
      // 
      // lblCmbRlo
      // 
      this.lblCmbRlo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(155)))), ((int)(((byte)(155)))));
      this.lblCmbRlo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblCmbRlo.Location = new System.Drawing.Point(456, 40);
      this.lblCmbRlo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblCmbRlo.Name = "lblCmbRlo";
      this.lblCmbRlo.Size = new System.Drawing.Size(174, 26);
      this.lblCmbRlo.TabIndex = 2;
      this.lblCmbRlo.Text = "for Alarm Low:";
      // 
      // cmbRlo
      // 
      this.cmbRlo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbRlo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbRlo.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbRlo.ForeColor = System.Drawing.Color.Navy;
      this.cmbRlo.FormattingEnabled = true;
      this.cmbRlo.Location = new System.Drawing.Point(456, 72);
      this.cmbRlo.Margin = new System.Windows.Forms.Padding(4);
      this.cmbRlo.Name = "cmbRlo";
      this.cmbRlo.Size = new System.Drawing.Size(174, 29);
      this.cmbRlo.TabIndex = 3;
      this.cmbRlo.SelectedIndexChanged += new System.EventHandler(this.cmbSensor_SelectedIndexChanged);
      // 
      // lblCmbYlo
      // 
      this.lblCmbYlo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(128)))));
      this.lblCmbYlo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblCmbYlo.Location = new System.Drawing.Point(640, 40);
      this.lblCmbYlo.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblCmbYlo.Name = "lblCmbYlo";
      this.lblCmbYlo.Size = new System.Drawing.Size(174, 26);
      this.lblCmbYlo.TabIndex = 6;
      this.lblCmbYlo.Text = "for Viol. Low:";
      // 
      // cmbYlo
      // 
      this.cmbYlo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbYlo.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbYlo.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbYlo.ForeColor = System.Drawing.Color.Navy;
      this.cmbYlo.FormattingEnabled = true;
      this.cmbYlo.Location = new System.Drawing.Point(640, 72);
      this.cmbYlo.Margin = new System.Windows.Forms.Padding(4);
      this.cmbYlo.Name = "cmbYlo";
      this.cmbYlo.Size = new System.Drawing.Size(174, 29);
      this.cmbYlo.TabIndex = 7;
      this.cmbYlo.SelectedIndexChanged += new System.EventHandler(this.cmbSensor_SelectedIndexChanged);
      // 
      // lblCmbGr
      // 
      this.lblCmbGr.BackColor = System.Drawing.Color.LightGreen;
      this.lblCmbGr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblCmbGr.Location = new System.Drawing.Point(820, 40);
      this.lblCmbGr.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblCmbGr.Name = "lblCmbGr";
      this.lblCmbGr.Size = new System.Drawing.Size(174, 26);
      this.lblCmbGr.TabIndex = 10;
      this.lblCmbGr.Text = "for \"Green\":";
      // 
      // cmbGr
      // 
      this.cmbGr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbGr.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbGr.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbGr.ForeColor = System.Drawing.Color.Navy;
      this.cmbGr.FormattingEnabled = true;
      this.cmbGr.Location = new System.Drawing.Point(820, 72);
      this.cmbGr.Margin = new System.Windows.Forms.Padding(4);
      this.cmbGr.Name = "cmbGr";
      this.cmbGr.Size = new System.Drawing.Size(174, 29);
      this.cmbGr.TabIndex = 11;
      this.cmbGr.SelectedIndexChanged += new System.EventHandler(this.cmbSensor_SelectedIndexChanged);
      // 
      // lblSensLabel
      // 
      this.lblSensLabel.AutoSize = true;
      this.lblSensLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSensLabel.Location = new System.Drawing.Point(12, 40);
      this.lblSensLabel.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblSensLabel.Name = "lblSensLabel";
      this.lblSensLabel.Size = new System.Drawing.Size(445, 25);
      this.lblSensLabel.TabIndex = 0;
      this.lblSensLabel.Tag = "keepEnabled";
      this.lblSensLabel.Text = "Sensor &label (use CTRL+c/v to copy settings)";
      // 
      // cmbSensLabel
      // 
      this.cmbSensLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbSensLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbSensLabel.Font = new System.Drawing.Font("Lucida Console", 7.875F);
      this.cmbSensLabel.ForeColor = System.Drawing.Color.Navy;
      this.cmbSensLabel.FormattingEnabled = true;
      this.cmbSensLabel.Location = new System.Drawing.Point(16, 72);
      this.cmbSensLabel.Margin = new System.Windows.Forms.Padding(4);
      this.cmbSensLabel.Name = "cmbSensLabel";
      this.cmbSensLabel.Size = new System.Drawing.Size(432, 29);
      this.cmbSensLabel.TabIndex = 1;
      this.cmbSensLabel.Tag = "keepEnabled";
      this.cmbSensLabel.SelectedIndexChanged += new System.EventHandler(this.cmbSensLabel_SelectedIndexChanged);
      this.cmbSensLabel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cmbSensLabel_KeyDown);
      // 
      // grpGraphTower
      // 
      this.grpGraphTower.BackColor = System.Drawing.SystemColors.Control;
      this.grpGraphTower.Controls.Add(this.lblSaveDevSettingsFirst2);
      this.grpGraphTower.Controls.Add(this.grpTwr);
      this.grpGraphTower.Controls.Add(this.cmbTwrLabel);
      this.grpGraphTower.Controls.Add(this.lblTwrName);
      this.grpGraphTower.Controls.Add(this.btnLaunchTwrMon);
      this.grpGraphTower.Controls.Add(this.txtCol);
      this.grpGraphTower.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpGraphTower.Location = new System.Drawing.Point(1630, 4);
      this.grpGraphTower.Margin = new System.Windows.Forms.Padding(4);
      this.grpGraphTower.Name = "grpGraphTower";
      this.grpGraphTower.Padding = new System.Windows.Forms.Padding(4);
      this.grpGraphTower.Size = new System.Drawing.Size(466, 784);
      this.grpGraphTower.TabIndex = 4;
      this.grpGraphTower.TabStop = false;
      this.grpGraphTower.Text = "Configure graphical Signal Tower";
      // 
      // lblSaveDevSettingsFirst2
      // 
      this.lblSaveDevSettingsFirst2.AutoSize = true;
      this.lblSaveDevSettingsFirst2.BackColor = System.Drawing.Color.White;
      this.lblSaveDevSettingsFirst2.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSaveDevSettingsFirst2.ForeColor = System.Drawing.Color.Red;
      this.lblSaveDevSettingsFirst2.Location = new System.Drawing.Point(7, 29);
      this.lblSaveDevSettingsFirst2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblSaveDevSettingsFirst2.Name = "lblSaveDevSettingsFirst2";
      this.lblSaveDevSettingsFirst2.Size = new System.Drawing.Size(353, 25);
      this.lblSaveDevSettingsFirst2.TabIndex = 16;
      this.lblSaveDevSettingsFirst2.Text = "Save Device Settings first to enable";
      this.lblSaveDevSettingsFirst2.Visible = false;
      // 
      // grpTwr
      // 
      this.grpTwr.Controls.Add(this.txtTwrComment);
      this.grpTwr.Controls.Add(this.btnSaveTwr);
      this.grpTwr.Controls.Add(this.lblTwrComment);
      this.grpTwr.Controls.Add(this.btnDelTwr);
      this.grpTwr.Controls.Add(this.btnAddTwr);
      this.grpTwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpTwr.Location = new System.Drawing.Point(8, 118);
      this.grpTwr.Name = "grpTwr";
      this.grpTwr.Size = new System.Drawing.Size(446, 596);
      this.grpTwr.TabIndex = 2;
      this.grpTwr.TabStop = false;
      this.grpTwr.Leave += new System.EventHandler(this.grpTwr_Leave);
      // 
      // btnSaveTwr
      // 
      this.btnSaveTwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSaveTwr.Location = new System.Drawing.Point(166, 531);
      this.btnSaveTwr.Margin = new System.Windows.Forms.Padding(4);
      this.btnSaveTwr.Name = "btnSaveTwr";
      this.btnSaveTwr.Size = new System.Drawing.Size(120, 50);
      this.btnSaveTwr.TabIndex = 5;
      this.btnSaveTwr.Text = "Save";
      this.btnSaveTwr.UseVisualStyleBackColor = true;
      this.btnSaveTwr.Click += new System.EventHandler(this.btnSaveTwr_Click);
      // 
      // lblTwrComment
      // 
      this.lblTwrComment.AutoSize = true;
      this.lblTwrComment.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTwrComment.Location = new System.Drawing.Point(12, 29);
      this.lblTwrComment.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblTwrComment.Name = "lblTwrComment";
      this.lblTwrComment.Size = new System.Drawing.Size(109, 25);
      this.lblTwrComment.TabIndex = 3;
      this.lblTwrComment.Text = "Comment:";
      // 
      // btnDelTwr
      // 
      this.btnDelTwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnDelTwr.Location = new System.Drawing.Point(310, 531);
      this.btnDelTwr.Margin = new System.Windows.Forms.Padding(4);
      this.btnDelTwr.Name = "btnDelTwr";
      this.btnDelTwr.Size = new System.Drawing.Size(120, 50);
      this.btnDelTwr.TabIndex = 6;
      this.btnDelTwr.Text = "Delete";
      this.btnDelTwr.UseVisualStyleBackColor = true;
      this.btnDelTwr.Click += new System.EventHandler(this.btnDelTwr_Click);
      // 
      // btnAddTwr
      // 
      this.btnAddTwr.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnAddTwr.Location = new System.Drawing.Point(20, 531);
      this.btnAddTwr.Margin = new System.Windows.Forms.Padding(4);
      this.btnAddTwr.Name = "btnAddTwr";
      this.btnAddTwr.Size = new System.Drawing.Size(120, 50);
      this.btnAddTwr.TabIndex = 4;
      this.btnAddTwr.Text = "Add";
      this.btnAddTwr.UseVisualStyleBackColor = true;
      this.btnAddTwr.Click += new System.EventHandler(this.btnAddTwr_Click);
      // 
      // cmbTwrLabel
      // 
      this.cmbTwrLabel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cmbTwrLabel.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
      this.cmbTwrLabel.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.cmbTwrLabel.ForeColor = System.Drawing.Color.Navy;
      this.cmbTwrLabel.FormattingEnabled = true;
      this.cmbTwrLabel.Location = new System.Drawing.Point(20, 87);
      this.cmbTwrLabel.Margin = new System.Windows.Forms.Padding(4);
      this.cmbTwrLabel.MaxLength = 20;
      this.cmbTwrLabel.Name = "cmbTwrLabel";
      this.cmbTwrLabel.Size = new System.Drawing.Size(344, 29);
      this.cmbTwrLabel.TabIndex = 1;
      this.cmbTwrLabel.Tag = "keepEnabled";
      this.cmbTwrLabel.SelectedIndexChanged += new System.EventHandler(this.cmbTwrLabel_SelectedIndexChanged);
      // 
      // lblTwrName
      // 
      this.lblTwrName.AutoSize = true;
      this.lblTwrName.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTwrName.Location = new System.Drawing.Point(18, 57);
      this.lblTwrName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblTwrName.Name = "lblTwrName";
      this.lblTwrName.Size = new System.Drawing.Size(136, 25);
      this.lblTwrName.TabIndex = 0;
      this.lblTwrName.Tag = "keepEnabled";
      this.lblTwrName.Text = "&Tower Label:";
      // 
      // grpInformation
      // 
      this.grpInformation.BackColor = System.Drawing.SystemColors.Control;
      this.grpInformation.Controls.Add(this.lblTgInterval);
      this.grpInformation.Controls.Add(this.lblLblTgInterval);
      this.grpInformation.Controls.Add(this.lblTgPath);
      this.grpInformation.Controls.Add(this.lblLblTgPath);
      this.grpInformation.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpInformation.Location = new System.Drawing.Point(4, 4);
      this.grpInformation.Margin = new System.Windows.Forms.Padding(4);
      this.grpInformation.Name = "grpInformation";
      this.grpInformation.Padding = new System.Windows.Forms.Padding(4);
      this.grpInformation.Size = new System.Drawing.Size(1161, 114);
      this.grpInformation.TabIndex = 0;
      this.grpInformation.TabStop = false;
      this.grpInformation.Text = "Information from TGuard.ini";
      // 
      // lblTgInterval
      // 
      this.lblTgInterval.AutoEllipsis = true;
      this.lblTgInterval.BackColor = System.Drawing.SystemColors.Control;
      this.lblTgInterval.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblTgInterval.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTgInterval.ForeColor = System.Drawing.Color.Navy;
      this.lblTgInterval.Location = new System.Drawing.Point(940, 66);
      this.lblTgInterval.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblTgInterval.Name = "lblTgInterval";
      this.lblTgInterval.Size = new System.Drawing.Size(203, 28);
      this.lblTgInterval.TabIndex = 3;
      this.lblTgInterval.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblLblTgInterval
      // 
      this.lblLblTgInterval.AutoSize = true;
      this.lblLblTgInterval.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLblTgInterval.Location = new System.Drawing.Point(936, 36);
      this.lblLblTgInterval.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLblTgInterval.Name = "lblLblTgInterval";
      this.lblLblTgInterval.Size = new System.Drawing.Size(130, 25);
      this.lblLblTgInterval.TabIndex = 2;
      this.lblLblTgInterval.Text = "Poll interval:";
      // 
      // lblTgPath
      // 
      this.lblTgPath.AutoEllipsis = true;
      this.lblTgPath.BackColor = System.Drawing.SystemColors.Control;
      this.lblTgPath.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.lblTgPath.Font = new System.Drawing.Font("Lucida Console", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblTgPath.ForeColor = System.Drawing.Color.Navy;
      this.lblTgPath.Location = new System.Drawing.Point(30, 66);
      this.lblTgPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblTgPath.Name = "lblTgPath";
      this.lblTgPath.Size = new System.Drawing.Size(894, 28);
      this.lblTgPath.TabIndex = 1;
      this.lblTgPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblLblTgPath
      // 
      this.lblLblTgPath.AutoSize = true;
      this.lblLblTgPath.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLblTgPath.Location = new System.Drawing.Point(28, 36);
      this.lblLblTgPath.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblLblTgPath.Name = "lblLblTgPath";
      this.lblLblTgPath.Size = new System.Drawing.Size(109, 25);
      this.lblLblTgPath.TabIndex = 0;
      this.lblLblTgPath.Text = "*.tgc path:";
      // 
      // grpSvc
      // 
      this.grpSvc.BackColor = System.Drawing.SystemColors.Control;
      this.grpSvc.Controls.Add(this.lblSaveDevSettingsFirst3);
      this.grpSvc.Controls.Add(this.lblSvcStatus);
      this.grpSvc.Controls.Add(this.lblLblSvcStatus);
      this.grpSvc.Controls.Add(this.btnSvcRESTART);
      this.grpSvc.Controls.Add(this.btnSvcSTOP);
      this.grpSvc.Controls.Add(this.btnSvcSTART);
      this.grpSvc.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.grpSvc.ForeColor = System.Drawing.SystemColors.ControlText;
      this.grpSvc.Location = new System.Drawing.Point(1630, 792);
      this.grpSvc.Margin = new System.Windows.Forms.Padding(4);
      this.grpSvc.Name = "grpSvc";
      this.grpSvc.Padding = new System.Windows.Forms.Padding(4);
      this.grpSvc.Size = new System.Drawing.Size(466, 204);
      this.grpSvc.TabIndex = 5;
      this.grpSvc.TabStop = false;
      this.grpSvc.Text = "Service (requires admin. privileges)";
      // 
      // lblSaveDevSettingsFirst3
      // 
      this.lblSaveDevSettingsFirst3.AutoSize = true;
      this.lblSaveDevSettingsFirst3.BackColor = System.Drawing.Color.White;
      this.lblSaveDevSettingsFirst3.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSaveDevSettingsFirst3.ForeColor = System.Drawing.Color.Red;
      this.lblSaveDevSettingsFirst3.Location = new System.Drawing.Point(7, 35);
      this.lblSaveDevSettingsFirst3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblSaveDevSettingsFirst3.Name = "lblSaveDevSettingsFirst3";
      this.lblSaveDevSettingsFirst3.Size = new System.Drawing.Size(418, 25);
      this.lblSaveDevSettingsFirst3.TabIndex = 17;
      this.lblSaveDevSettingsFirst3.Text = "Save Device Settings first to enable \"Start\"";
      this.lblSaveDevSettingsFirst3.Visible = false;
      // 
      // lblSvcStatus
      // 
      this.lblSvcStatus.AutoSize = true;
      this.lblSvcStatus.BackColor = System.Drawing.Color.Transparent;
      this.lblSvcStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblSvcStatus.ForeColor = System.Drawing.Color.Navy;
      this.lblSvcStatus.Location = new System.Drawing.Point(178, 143);
      this.lblSvcStatus.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
      this.lblSvcStatus.Name = "lblSvcStatus";
      this.lblSvcStatus.Size = new System.Drawing.Size(104, 25);
      this.lblSvcStatus.TabIndex = 8;
      this.lblSvcStatus.Text = "@runtime";
      this.lblSvcStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // lblLblSvcStatus
      // 
      this.lblLblSvcStatus.AutoSize = true;
      this.lblLblSvcStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.lblLblSvcStatus.Location = new System.Drawing.Point(12, 143);
      this.lblLblSvcStatus.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
      this.lblLblSvcStatus.Name = "lblLblSvcStatus";
      this.lblLblSvcStatus.Size = new System.Drawing.Size(157, 25);
      this.lblLblSvcStatus.TabIndex = 7;
      this.lblLblSvcStatus.Text = "Service Status:";
      this.lblLblSvcStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      // 
      // btnSvcRESTART
      // 
      this.btnSvcRESTART.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSvcRESTART.Image = ((System.Drawing.Image)(resources.GetObject("btnSvcRESTART.Image")));
      this.btnSvcRESTART.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSvcRESTART.Location = new System.Drawing.Point(292, 77);
      this.btnSvcRESTART.Margin = new System.Windows.Forms.Padding(4);
      this.btnSvcRESTART.Name = "btnSvcRESTART";
      this.btnSvcRESTART.Size = new System.Drawing.Size(161, 50);
      this.btnSvcRESTART.TabIndex = 6;
      this.btnSvcRESTART.Text = "       Restart";
      this.btnSvcRESTART.UseVisualStyleBackColor = true;
      this.btnSvcRESTART.Click += new System.EventHandler(this.btnSvcRESTART_Click);
      // 
      // btnSvcSTOP
      // 
      this.btnSvcSTOP.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSvcSTOP.Image = ((System.Drawing.Image)(resources.GetObject("btnSvcSTOP.Image")));
      this.btnSvcSTOP.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSvcSTOP.Location = new System.Drawing.Point(152, 77);
      this.btnSvcSTOP.Margin = new System.Windows.Forms.Padding(4);
      this.btnSvcSTOP.Name = "btnSvcSTOP";
      this.btnSvcSTOP.Size = new System.Drawing.Size(128, 50);
      this.btnSvcSTOP.TabIndex = 5;
      this.btnSvcSTOP.Text = "       Stop";
      this.btnSvcSTOP.UseVisualStyleBackColor = true;
      this.btnSvcSTOP.Click += new System.EventHandler(this.btnSvcSTOP_Click);
      // 
      // btnSvcSTART
      // 
      this.btnSvcSTART.BackColor = System.Drawing.SystemColors.Control;
      this.btnSvcSTART.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSvcSTART.Image = ((System.Drawing.Image)(resources.GetObject("btnSvcSTART.Image")));
      this.btnSvcSTART.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnSvcSTART.Location = new System.Drawing.Point(12, 77);
      this.btnSvcSTART.Margin = new System.Windows.Forms.Padding(4);
      this.btnSvcSTART.Name = "btnSvcSTART";
      this.btnSvcSTART.Size = new System.Drawing.Size(128, 50);
      this.btnSvcSTART.TabIndex = 4;
      this.btnSvcSTART.Text = "    Start";
      this.btnSvcSTART.UseVisualStyleBackColor = true;
      this.btnSvcSTART.Click += new System.EventHandler(this.btnSvcSTART_Click);
      // 
      // tim1
      // 
      this.tim1.Interval = 333;
      this.tim1.Tick += new System.EventHandler(this.tim1_Tick);
      // 
      // grpVIRTUALMODE
      // 
      this.grpVIRTUALMODE.BackColor = System.Drawing.SystemColors.Control;
      this.grpVIRTUALMODE.Controls.Add(this.btnSaveVIRTUALMODE);
      this.grpVIRTUALMODE.Controls.Add(this.chkVIRTUALMODE);
      this.grpVIRTUALMODE.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Bold);
      this.grpVIRTUALMODE.Location = new System.Drawing.Point(1172, 4);
      this.grpVIRTUALMODE.Name = "grpVIRTUALMODE";
      this.grpVIRTUALMODE.Size = new System.Drawing.Size(450, 114);
      this.grpVIRTUALMODE.TabIndex = 1;
      this.grpVIRTUALMODE.TabStop = false;
      this.grpVIRTUALMODE.Text = "Operation without hardware";
      // 
      // btnSaveVIRTUALMODE
      // 
      this.btnSaveVIRTUALMODE.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.btnSaveVIRTUALMODE.Location = new System.Drawing.Point(304, 36);
      this.btnSaveVIRTUALMODE.Margin = new System.Windows.Forms.Padding(4);
      this.btnSaveVIRTUALMODE.Name = "btnSaveVIRTUALMODE";
      this.btnSaveVIRTUALMODE.Size = new System.Drawing.Size(120, 50);
      this.btnSaveVIRTUALMODE.TabIndex = 1;
      this.btnSaveVIRTUALMODE.Text = "Save";
      this.btnSaveVIRTUALMODE.UseVisualStyleBackColor = true;
      this.btnSaveVIRTUALMODE.Click += new System.EventHandler(this.btnSaveVIRTUALMODE_Click);
      // 
      // chkVIRTUALMODE
      // 
      this.chkVIRTUALMODE.AutoSize = true;
      this.chkVIRTUALMODE.Font = new System.Drawing.Font("Microsoft Sans Serif", 7.875F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
      this.chkVIRTUALMODE.Location = new System.Drawing.Point(21, 50);
      this.chkVIRTUALMODE.Name = "chkVIRTUALMODE";
      this.chkVIRTUALMODE.Size = new System.Drawing.Size(165, 29);
      this.chkVIRTUALMODE.TabIndex = 0;
      this.chkVIRTUALMODE.Text = "Virtual Mode";
      this.chkVIRTUALMODE.UseVisualStyleBackColor = true;
      // 
      // frmDash
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
      this.AutoSize = true;
      this.BackColor = System.Drawing.Color.LightGray;
      this.ClientSize = new System.Drawing.Size(2104, 1002);
      this.Controls.Add(this.grpVIRTUALMODE);
      this.Controls.Add(this.grpSvc);
      this.Controls.Add(this.grpInformation);
      this.Controls.Add(this.grpCfgSens);
      this.Controls.Add(this.grpCfgDev);
      this.Controls.Add(this.grpGraphTower);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
      this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
      this.Margin = new System.Windows.Forms.Padding(4);
      this.MaximizeBox = false;
      this.Name = "frmDash";
      this.Text = "frmDash";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmDash_FormClosing);
      this.Load += new System.EventHandler(this.frmDash_Load);
      this.Shown += new System.EventHandler(this.frmDash_Shown);
      this.grpCfgDev.ResumeLayout(false);
      this.grpRelays.ResumeLayout(false);
      this.grpRelays.PerformLayout();
      this.grpDev.ResumeLayout(false);
      this.grpDev.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pbNotInUse)).EndInit();
      this.grpCfgSens.ResumeLayout(false);
      this.grpCfgSens.PerformLayout();
      this.grpGraphTower.ResumeLayout(false);
      this.grpGraphTower.PerformLayout();
      this.grpTwr.ResumeLayout(false);
      this.grpTwr.PerformLayout();
      this.grpInformation.ResumeLayout(false);
      this.grpInformation.PerformLayout();
      this.grpSvc.ResumeLayout(false);
      this.grpSvc.PerformLayout();
      this.grpVIRTUALMODE.ResumeLayout(false);
      this.grpVIRTUALMODE.PerformLayout();
      this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.Button btnLaunchTwrMon;
    private System.Windows.Forms.TextBox txtTwrComment;
    private System.Windows.Forms.TextBox txtCol;
    private System.Windows.Forms.GroupBox grpCfgDev;
    private System.Windows.Forms.Button btnSaveSettings;
    private System.Windows.Forms.GroupBox grpCfgSens;
    private System.Windows.Forms.GroupBox grpGraphTower;
    private System.Windows.Forms.Label lblDevUsr;
    private System.Windows.Forms.TextBox txtDevPwd;
    private System.Windows.Forms.TextBox txtDevUsr;
    private System.Windows.Forms.TextBox txtDevUDPLst;
    private System.Windows.Forms.TextBox txtDevUDPSnd;
    private System.Windows.Forms.Label lblDevIP;
    private System.Windows.Forms.Label lblDevNo;
    private System.Windows.Forms.TextBox txtDevIP;
    private System.Windows.Forms.Button btnDelDev;
    private System.Windows.Forms.Button btnAddDev;
    private System.Windows.Forms.ComboBox cmbDevNo;
    private System.Windows.Forms.Label lblDevUDPLst2;
    private System.Windows.Forms.Label lblDevUDPSnd2;
    private System.Windows.Forms.Label lblDevUDPSnd1;
    private System.Windows.Forms.Label lblDevPwd;
    private System.Windows.Forms.Label lblRelVerbName;
    private System.Windows.Forms.Label lblRelLEDCol;
    private System.Windows.Forms.Label lblRel;
    private System.Windows.Forms.Label lblRelGroupPrio;
    private System.Windows.Forms.Label lblGroupName;
    private System.Windows.Forms.Label lblRelDescr;
    private System.Windows.Forms.Button btnLaunchMon;
    private System.Windows.Forms.Button btnFlash;
    private System.Windows.Forms.Label lblDevComment;
    private System.Windows.Forms.TextBox txtDevComment;
    private System.Windows.Forms.GroupBox grpDev;
    private System.Windows.Forms.GroupBox grpRelays;
    private System.Windows.Forms.Label lblDevUDPLst1;
    private System.Windows.Forms.GroupBox grpInformation;
    private System.Windows.Forms.ComboBox cmbGr;
    private System.Windows.Forms.Label lblSensLabel;
    private System.Windows.Forms.ComboBox cmbSensLabel;
    private System.Windows.Forms.Label lblCmbGr;
    private System.Windows.Forms.Label lblCmbRhi;
    private System.Windows.Forms.ComboBox cmbRhi;
    private System.Windows.Forms.Label lblCmbYhi;
    private System.Windows.Forms.ComboBox cmbYhi;
    private System.Windows.Forms.Label lblCmbErr;
    private System.Windows.Forms.ComboBox cmbErr;
    private System.Windows.Forms.Label lblCmbRlo;
    private System.Windows.Forms.ComboBox cmbRlo;
    private System.Windows.Forms.Label lblCmbYlo;
    private System.Windows.Forms.ComboBox cmbYlo;
    private System.Windows.Forms.Button btnSaveSensor;
    private System.Windows.Forms.Button btnDelSensor;
    private System.Windows.Forms.Button btnAddSensor;
    private System.Windows.Forms.Label lblColcmbYlo;
    private System.Windows.Forms.Label lblColcmbErr;
    private System.Windows.Forms.Label lblColcmbRhi;
    private System.Windows.Forms.Label lblColcmbYhi;
    private System.Windows.Forms.Label lblColcmbGr;
    private System.Windows.Forms.Label lblColcmbRlo;
    private System.Windows.Forms.Label lblRelcmbYlo;
    private System.Windows.Forms.Label lblRelcmbErr;
    private System.Windows.Forms.Label lblRelcmbRhi;
    private System.Windows.Forms.Label lblRelcmbYhi;
    private System.Windows.Forms.Label lblRelcmbGr;
    private System.Windows.Forms.Label lblRelcmbRlo;
    private System.Windows.Forms.Label lblSaveDevSettingsFirst;
    private System.Windows.Forms.GroupBox grpSvc;
    private System.Windows.Forms.Label lblSvcStatus;
    private System.Windows.Forms.Label lblLblSvcStatus;
    private System.Windows.Forms.Button btnSvcRESTART;
    private System.Windows.Forms.Button btnSvcSTOP;
    private System.Windows.Forms.Button btnSvcSTART;
    private System.Windows.Forms.Timer tim1;
    private System.Windows.Forms.Label lblStopSvcFirst;
    private System.Windows.Forms.ComboBox cmbTwrLabel;
    private System.Windows.Forms.Label lblTwrName;
    private System.Windows.Forms.Button btnSaveTwr;
    private System.Windows.Forms.Button btnDelTwr;
    private System.Windows.Forms.Button btnAddTwr;
    private System.Windows.Forms.Label lblTwrComment;
    private System.Windows.Forms.GroupBox grpTwr;
    private System.Windows.Forms.PictureBox pbNotInUse;
    private System.Windows.Forms.Label lblSaveDevSettingsFirst2;
    private System.Windows.Forms.Label lblSaveDevSettingsFirst3;
    private System.Windows.Forms.Label lblSensLoc;
    private System.Windows.Forms.Label lblLblTgPath;
    private System.Windows.Forms.Label lblTgPath;
    private System.Windows.Forms.Label lblTgInterval;
    private System.Windows.Forms.Label lblLblTgInterval;
    private System.Windows.Forms.GroupBox grpVIRTUALMODE;
    private System.Windows.Forms.Button btnSaveVIRTUALMODE;
    private System.Windows.Forms.CheckBox chkVIRTUALMODE;
    private System.Windows.Forms.Button btnCheckVsSCX;
    private System.Windows.Forms.Button btnLastSensStat;
  }
}
