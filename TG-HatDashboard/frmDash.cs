/*
 * Edits the configuration in TG-Hat.ini: devices with eight relays each, sensors that map six
 * value states to relay labels, and signal towers with ten LEDs that each show a relay label. Load
 * reads the ini through lanrorexHat and lanrorexST, builds the relay and LED rows at runtime and
 * fills the combo boxes. Shown then selects the last-used device, sensor and tower and starts a
 * 333 ms timer that polls the service and disables editing while it runs. Device edits live only
 * in the controls until SaveSettingsForIdx copies them into lanrorexHat.dDevices, writes the ini
 * and carries label renames into sensors and towers. bLoading, the previous-selection fields and
 * onCheckError coordinate the event handlers. Devices, relays and LEDs are numbered from 1, and
 * the device loops run from 1 to dDevices.Count - 1.
 */
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using System;
using System.Linq;
using System.Text;
using System.Runtime.InteropServices;
using System.Text.RegularExpressions;

namespace TG_Hat
{
  public partial class frmDash : Form
  {
    /// <summary>
    /// Looks up a top-level window by its title; btnLastSensStat_Click treats a result of 0 as "no
    /// such window open".
    /// </summary>
    [DllImport("User32.dll")]
    private static extern int FindWindow(string lpClassName, string lpWindowName);
    /// <summary>
    /// Used together with SetForegroundWindow to restore an already open status window and bring it
    /// to the front.
    /// </summary>
    [DllImport("user32.dll")]
    static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
    [DllImport("user32.dll")]
    static extern bool SetForegroundWindow(IntPtr hWnd);
    private const int SW_SHOWNORMAL = 1;       //When the window is restored or is displayed for the first time, the window is activated and displayed in its original size and position.
    private const int SW_SHOWMAXIMIZED = 3;
    private const int SW_RESTORE = 9;
    /// <summary>
    /// Central model shared by every handler: devices, sensors, colour and flash-mode lists, the
    /// relay label list and the ini writer all come from here.
    /// </summary>
    private GSThat lanrorexHat = new GSThat("");
    /// <summary>
    /// Created in Load once devices and sensors are read, and built on lanrorexHat; holds the tower
    /// definitions in dTowerDefs.
    /// </summary>
    private LANROREX_ST lanrorexST;
    /// <summary>
    /// True from the constructor until frmDash_Shown. The selection handlers return at once while
    /// it is set, so filling combos during Load neither prompts nor looks up relays.
    /// </summary>
    private bool bLoading;
    /// <summary>
    /// 1-based number of the device whose values the controls show; -1 until the first selection,
    /// which makes askSaveChanges return without checking.
    /// </summary>
    private int previousSelectedDevIdx = -1;
    /// <summary>
    /// Key names in the dashboard section of the ini, written on close and read in Load to restore
    /// the three selections.
    /// </summary>
    private const string cLastDevIdx = "LastDevIdx";
    private const string cLastSensIdx = "LastSensIdx";
    private const string cLastTwrIdx = "LastTwrIdx";
    /// <summary>
    /// 1-based positions read from the ini; Load resets any value outside 1..count to 1.
    /// </summary>
    private int lastDevIdx;
    private int lastSensIdx;
    private int lastTwrIdx;
    /// <summary>
    /// Sensor whose relay choices are shown and may still be unsaved. Empty means no prompt is due;
    /// saveSensorCore and btnDelSensor_Click clear it.
    /// </summary>
    private string previousSelectedSensLabel = String.Empty;
    /// <summary>
    /// Group text captured when a group box gets focus, so that txtGroup_Leave recolours groups
    /// only after a real change.
    /// </summary>
    private string savField;
    /// <summary>
    /// Set by the field validators when they reject input and reset when input passes;
    /// frmDash_FormClosing cancels closing while it is true.
    /// </summary>
    private bool onCheckError;
    /// <summary>
    /// Set while ShowDevSettings fills all eight rows, so that each colour change does not run
    /// MarkGroups; it runs once afterwards.
    /// </summary>
    private bool noMarkGroups;
    /// <summary>
    /// Set by btnDelDev_Click so that the next device selection skips the duplicate check and the
    /// save prompt for a device that no longer exists; reset by that selection.
    /// </summary>
    private bool noChecksAfterDelete;

    /// <summary>
    /// Controls for one relay row, all children of relPnl; every control's Tag holds the relay
    /// number 1..8.
    /// </summary>
    class clsRelCtls
    {
      public Panel relPnl = new Panel();
      public Label lblRelNo = new Label();
      public Label lblCol = new Label();
      public ComboBox cmbCol = new ComboBox();
      public TextBox txtVerbName = new TextBox();
      public ComboBox cmbFlash = new ComboBox();
      public TextBox txtGroup = new TextBox();
      public TextBox txtPrio = new TextBox();
      public TextBox txtDescr = new TextBox();
    }
    /// <summary>
    /// Controls for one tower LED: the relay label choice, a colour swatch and the relay name.
    /// </summary>
    class clsTwrCtls
    {
      public ComboBox cmbRelLbl = new ComboBox();
      public Label lblCol = new Label();
      public Label lblRel = new Label();
    }
    /// <summary>
    /// Slot 0 of each array stays null so that relay and LED numbers index them directly.
    /// </summary>
    clsRelCtls[] relCtls = new clsRelCtls[9];   //[1..8]
    clsTwrCtls[] twrCtls = new clsTwrCtls[11];   //[1..10]
    /// <summary>
    /// Palette for groups with two or more in-use members; MarkGroups cycles through it, so with
    /// eight colours the ninth group gets the first colour again.
    /// </summary>
    Color[] grColors = new Color[] { Color.LightBlue, Color.FromArgb(255, 225, 225), Color.FromArgb(255, 255, 225), Color.FromArgb(200, 255, 200), Color.Bisque, Color.FromArgb(210, 210, 210), Color.PaleTurquoise, Color.LightGoldenrodYellow };

    /// <summary>
    /// Per-group data for MarkGroups: how many in-use relays share the name, and the colour given
    /// to the group.
    /// </summary>
    class grpRecord
    {
      public Color grpCol;
      public int memberCount;
    }
    /// <summary>
    /// Rebuilt on each MarkGroups call, keyed by group name as typed.
    /// </summary>
    Dictionary<string, grpRecord> dGroups = new Dictionary<string, grpRecord>();
    /// <summary>
    /// Old label to new label for the displayed device. CheckColOrLabelChanges fills it,
    /// ReplaceSensorLabelsIfAnyLabelChanges applies it on save, and ShowDevSettings clears it.
    /// </summary>
    Dictionary<string, string> dLabelChanges = new Dictionary<string, string>();

    /// <summary>
    /// bLoading is set after InitializeComponent so that it already holds when Load fills the
    /// controls.
    /// </summary>
    public frmDash()
    {
      InitializeComponent();
      bLoading = true;
    }

    /// <summary>
    /// conditional debug create
    /// </summary>
    /// <param name="s">info line</param>
    [System.Diagnostics.Conditional("DEBUG")]
    private void dbgi(string s)
    {
    }

    /// <summary>
    /// Copies one stored device into the device fields and the eight relay rows; stored data is not
    /// changed. Each colour set here fires cmbCol_SelectedIndexChanged for its row, which updates
    /// visibility and the swatch.
    /// </summary>
    private void ShowDevSettings(int devNo)
    {
      GSThat.clsDevice device = lanrorexHat.dDevices[devNo];
      dLabelChanges.Clear();    //renames of the device left were saved or discarded
      txtDevIP.Text = device.IP;
      txtDevUDPSnd.Text = device.UDPPortSend.ToString();
      txtDevUDPLst.Text = device.UDPPortListen.ToString();
      txtDevUsr.Text = device.usr;
      txtDevPwd.Text = device.pwd;
      txtDevComment.Text = device.comment;

      noMarkGroups = true;
      for (int i = 1; i <= 8; i++)
      {
        // On these DropDownList combos, setting Text selects the item with that text.
        relCtls[i].cmbCol.Text = device.arrRelays[i].relCol.colName;
        relCtls[i].txtVerbName.Text = device.arrRelays[i].relVerbName;
        relCtls[i].cmbFlash.Text = device.arrRelays[i].relFlashmode.name;
        relCtls[i].txtGroup.Text = device.arrRelays[i].relGroupName;
        relCtls[i].txtPrio.Text = device.arrRelays[i].relGroupPrio.ToString();
        relCtls[i].txtDescr.Text = device.arrRelays[i].relDescription;
      }
      noMarkGroups = false;
      // Runs once, after all rows hold the new device, because group colours depend on every row.
      MarkGroups();
    }

    /// <summary>
    /// Builds the eight relay rows in grpRelays. It must run after the ini is read, since the
    /// colour and flash lists come from lanrorexHat. Every coordinate passes through GSTgraph.cp,
    /// as the window position read in Load does.
    /// </summary>
    private void CreateRelControls()
    {
      Font fnt = new Font("Lucida Console", 7.875f);

      // Row pitch: pnlTop starts at cp(32) and grows by cp(23) per row, so row 2 sits at cp(55)
      // and row 8 at cp(193).
      int tp = GSTgraph.cp(this, 23);
      int lt1 = GSTgraph.cp(this, 2);
      int pnlTop = GSTgraph.cp(this, 32);
      int sn;
      // Tab order continues right after the Flash button, one number per panel, so tabbing goes
      // through the rows from 1 to 8.
      int tabIdx = btnFlash.TabIndex + 1;
      for (int i = 1; i <= 8; i++)
      {
        // Restarts for each panel, because tab order inside a panel is local to it.
        sn = 0;
        string sTag = i.ToString();

        relCtls[i] = new clsRelCtls();
        relCtls[i].relPnl.Name = "relPnl" + sTag;
        relCtls[i].relPnl.Parent = grpRelays;
        relCtls[i].relPnl.Location = new Point(GSTgraph.cp(this, 4), pnlTop);
        relCtls[i].relPnl.Size = new Size(GSTgraph.cp(this, 788), GSTgraph.cp(this, 23));
        // Handlers cast Tag back to int to find their row in relCtls.
        relCtls[i].relPnl.Tag = i;
        relCtls[i].relPnl.TabIndex = tabIdx++;


        relCtls[i].lblRelNo.Name = "lblRelNo" + sTag;
        relCtls[i].lblRelNo.Parent = relCtls[i].relPnl;
        relCtls[i].lblRelNo.Location = new Point(GSTgraph.cp(this, 2), lt1 + GSTgraph.cp(this, 1));
        relCtls[i].lblRelNo.AutoSize = false;
        relCtls[i].lblRelNo.Size = new Size(GSTgraph.cp(this, 24), GSTgraph.cp(this, 14));
        relCtls[i].lblRelNo.BackColor = System.Drawing.Color.White;
        relCtls[i].lblRelNo.Font = fnt;
        relCtls[i].lblRelNo.Margin = relCtls[i].lblRelNo.Padding;
        relCtls[i].lblRelNo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
        relCtls[i].lblRelNo.Text = "#" + i.ToString();
        relCtls[i].lblRelNo.Tag = i;
        relCtls[i].lblRelNo.TabIndex = sn++;

        relCtls[i].lblCol.Name = "lblCol" + sTag;
        relCtls[i].lblCol.Parent = relCtls[i].relPnl;
        relCtls[i].lblCol.Location = new Point(GSTgraph.cp(this, 28), lt1 + GSTgraph.cp(this, 1));
        relCtls[i].lblCol.Size = new Size(GSTgraph.cp(this, 22), GSTgraph.cp(this, 14));
        relCtls[i].lblCol.BorderStyle = BorderStyle.FixedSingle;
        relCtls[i].lblCol.Tag = i;
        relCtls[i].lblCol.TabIndex = sn++;

        relCtls[i].cmbCol.Name = "cmbCol" + sTag;
        relCtls[i].cmbCol.Parent = relCtls[i].relPnl;
        relCtls[i].cmbCol.FlatStyle = FlatStyle.Popup;
        relCtls[i].cmbCol.Location = new Point(GSTgraph.cp(this, 53), lt1);
        relCtls[i].cmbCol.Size = new Size(GSTgraph.cp(this, 95), 0);
        relCtls[i].cmbCol.DropDownStyle = ComboBoxStyle.DropDownList;
        relCtls[i].cmbCol.Font = fnt;
        relCtls[i].cmbCol.ForeColor = Color.Navy;
        relCtls[i].cmbCol.Tag = i;

        foreach (KeyValuePair<string, GSThat.clsAcolor> kvp in lanrorexHat.dColors)
        {
          relCtls[i].cmbCol.Items.Add(kvp.Value.colName);
        }
        // All eight colour combos share these handlers and tell the rows apart by Tag.
        relCtls[i].cmbCol.SelectedIndexChanged += new System.EventHandler(this.cmbCol_SelectedIndexChanged);
        relCtls[i].cmbCol.Leave += new System.EventHandler(this.cmbCol_Leave);
        relCtls[i].cmbCol.TabIndex = sn++;

        relCtls[i].txtVerbName.Name = "txtVerbName" + sTag;
        relCtls[i].txtVerbName.Parent = relCtls[i].relPnl;
        relCtls[i].txtVerbName.Location = new Point(GSTgraph.cp(this, 151), lt1);
        relCtls[i].txtVerbName.Size = new Size(GSTgraph.cp(this, 80), 0);
        relCtls[i].txtVerbName.Font = fnt;
        relCtls[i].txtVerbName.ForeColor = Color.Navy;
        // Length limits come from GSThat and so match what the model and ini accept.
        relCtls[i].txtVerbName.MaxLength = GSThat.maxLengthRelVerbName;
        relCtls[i].txtVerbName.Tag = i;
        relCtls[i].txtVerbName.TabIndex = sn++;
        relCtls[i].txtVerbName.Leave += new System.EventHandler(this.txtVerbName_Leave);
        // txtField_KeyPress blocks ':', '|' and ';', the characters that saveSensorCore uses as
        // separators in a sensor's ini line.
        relCtls[i].txtVerbName.KeyPress += new KeyPressEventHandler(txtField_KeyPress);

        relCtls[i].cmbFlash.Name = "cmbFlash" + sTag;
        relCtls[i].cmbFlash.Parent = relCtls[i].relPnl;
        relCtls[i].cmbFlash.FlatStyle = FlatStyle.Popup;
        relCtls[i].cmbFlash.Location = new Point(GSTgraph.cp(this, 236), lt1);
        relCtls[i].cmbFlash.Size = new Size(GSTgraph.cp(this, 68), 0);
        relCtls[i].cmbFlash.DropDownStyle = ComboBoxStyle.DropDownList;
        relCtls[i].cmbFlash.Font = fnt;
        relCtls[i].cmbFlash.ForeColor = Color.Navy;
        relCtls[i].cmbFlash.Tag = i;
        // The flash combo has no change handler; its text is read only by anyChanges and
        // IDEtostruct.
        foreach (KeyValuePair<string, GSThat.aFlashMode> kvp in lanrorexHat.dFlashmodes)
        {
          relCtls[i].cmbFlash.Items.Add(kvp.Value.name);
        }

        relCtls[i].cmbFlash.TabIndex = sn++;

        relCtls[i].txtGroup.Name = "txtGroup" + sTag;
        relCtls[i].txtGroup.Parent = relCtls[i].relPnl;
        relCtls[i].txtGroup.Location = new Point(GSTgraph.cp(this, 310), lt1);
        relCtls[i].txtGroup.Size = new Size(GSTgraph.cp(this, 58), 0);
        relCtls[i].txtGroup.Font = fnt;
        relCtls[i].txtGroup.ForeColor = Color.Navy;
        relCtls[i].txtGroup.MaxLength = GSThat.maxLengthRelGroupName;
        relCtls[i].txtGroup.Tag = i;
        relCtls[i].txtGroup.TabIndex = sn++;
        // Enter records the old group text and Leave compares against it, so both handlers are
        // needed.
        relCtls[i].txtGroup.Enter += new System.EventHandler(this.txtGroup_Enter);
        relCtls[i].txtGroup.Leave += new System.EventHandler(this.txtGroup_Leave);
        relCtls[i].txtGroup.KeyPress += new KeyPressEventHandler(txtField_KeyPress);
        relCtls[i].txtPrio.Name = "txtPrio" + sTag;
        relCtls[i].txtPrio.Parent = relCtls[i].relPnl;
        relCtls[i].txtPrio.Location = new Point(GSTgraph.cp(this, 370), lt1);
        relCtls[i].txtPrio.Size = new Size(GSTgraph.cp(this, 21), 0);
        relCtls[i].txtPrio.Font = fnt;
        relCtls[i].txtPrio.ForeColor = Color.Navy;
        relCtls[i].txtPrio.MaxLength = GSThat.maxLengthRelGroupPrio;
        relCtls[i].txtPrio.Tag = i;
        relCtls[i].txtPrio.TabIndex = sn++;
        // Priority must pass the non-negative integer check, because IDEtostruct converts it with
        // Convert.ToInt32.
        relCtls[i].txtPrio.Leave += txtIntField_Leave;

        relCtls[i].txtDescr.Name = "txtDescr" + sTag;
        relCtls[i].txtDescr.Parent = relCtls[i].relPnl;
        relCtls[i].txtDescr.Location = new Point(GSTgraph.cp(this, 400), lt1);
        relCtls[i].txtDescr.Size = new Size(GSTgraph.cp(this, 386), 0);
        relCtls[i].txtDescr.Font = fnt;
        relCtls[i].txtDescr.ForeColor = Color.Navy;
        relCtls[i].txtDescr.MaxLength = GSThat.maxLengthRelDescr;
        relCtls[i].txtDescr.Tag = i;
        relCtls[i].txtDescr.TabIndex = sn++;
        relCtls[i].txtDescr.KeyPress += new KeyPressEventHandler(txtField_KeyPress);
        pnlTop += tp;
      }

    }

    /// <summary>
    /// Builds the ten LED rows in grpTwr. The names "lblTwrLED&lt;i&gt;" and "lblTwrRel&lt;i&gt;"
    /// are what twrCtls_SelectedIndexChanged uses to find a row's labels, so renaming them breaks
    /// that lookup.
    /// </summary>
    private void CreateTwrControls()
    {
      Font fnt = new Font("Lucida Console", 7.875f);

      int dy = GSTgraph.cp(this, 20);   //=20     LED distance
      // First LED row at cp(54); each later row is cp(20) lower.
      int tp = GSTgraph.cp(this, 54);
      // Three tab stops per LED follow the tower comment box, and the Add, Save and Delete buttons
      // take the next three numbers.
      int initTab = txtTwrComment.TabIndex + 1;

      for (int i = 1; i <= 10; i++)
      {
        string sTag = i.ToString();

        twrCtls[i] = new clsTwrCtls();
        twrCtls[i].cmbRelLbl.Name = "cmbTwrLED" + sTag;
        twrCtls[i].cmbRelLbl.Parent = grpTwr;
        twrCtls[i].cmbRelLbl.FlatStyle = FlatStyle.Popup;
        twrCtls[i].cmbRelLbl.Location = new Point(GSTgraph.cp(this, 8), tp);
        twrCtls[i].cmbRelLbl.AutoSize = false;
        twrCtls[i].cmbRelLbl.Size = new System.Drawing.Size(GSTgraph.cp(this, 87), GSTgraph.cp(this, 15));
        twrCtls[i].cmbRelLbl.DropDownStyle = ComboBoxStyle.DropDownList;
        twrCtls[i].cmbRelLbl.Font = fnt;
        twrCtls[i].cmbRelLbl.ForeColor = Color.Navy;
        twrCtls[i].cmbRelLbl.Tag = i;
        twrCtls[i].cmbRelLbl.TabIndex = initTab++;
        twrCtls[i].cmbRelLbl.SelectedIndexChanged += new System.EventHandler(this.twrCtls_SelectedIndexChanged);

        twrCtls[i].lblCol.Name = "lblTwrLED" + sTag;
        twrCtls[i].lblCol.Parent = grpTwr;
        twrCtls[i].lblCol.Location = new Point(GSTgraph.cp(this, 106), tp);
        twrCtls[i].lblCol.Size = new System.Drawing.Size(GSTgraph.cp(this, 22), GSTgraph.cp(this, 14));
        twrCtls[i].lblCol.BorderStyle = BorderStyle.FixedSingle;
        twrCtls[i].lblCol.Tag = i;
        twrCtls[i].lblCol.TabIndex = initTab++;

        twrCtls[i].lblRel.Name = "lblTwrRel" + sTag;
        twrCtls[i].lblRel.Parent = grpTwr;
        twrCtls[i].lblRel.Location = new Point(GSTgraph.cp(this, 132), tp + GSTgraph.cp(this, 2));
        twrCtls[i].lblRel.Font = fnt;
        twrCtls[i].lblRel.ForeColor = Color.Navy;
        // Borrows the size of a sensor relay-name label so both panels show relay names the same
        // way.
        twrCtls[i].lblRel.Size = lblRelcmbYlo.Size;
        twrCtls[i].lblRel.Tag = i;
        twrCtls[i].lblRel.TabIndex = initTab++;

        tp += dy;
      }
      //NOTE: label contents are set in tower configuration section
      btnAddTwr.TabIndex = initTab++;
      btnSaveTwr.TabIndex = initTab++;
      btnDelTwr.TabIndex = initTab++;
    }

    /// <summary>
    /// Reloads all six sensor relay selectors from the current label list. Each keeps its choice
    /// when that label still exists and shows "-" otherwise, so removed or renamed labels drop out
    /// after saves and deletes.
    /// </summary>
    private void RefreshSensCmbUniqueLabels()
    {
      // One snapshot of the list is used for all six combos.
      string[] items = lanrorexHat.lstAllRelayVerbNames.ToArray();
      string savText;

      //-----ylo
      savText = cmbYlo.Text;
      cmbYlo.Items.Clear();
      cmbYlo.Items.AddRange(items);
      // Contains is case-sensitive, so a label that differs only in case counts as gone.
      if (lanrorexHat.lstAllRelayVerbNames.Contains(savText)) cmbYlo.Text = savText; else cmbYlo.Text = "-";
      //-----yhi
      savText = cmbYhi.Text;
      cmbYhi.Items.Clear();
      cmbYhi.Items.AddRange(items);
      if (lanrorexHat.lstAllRelayVerbNames.Contains(savText)) cmbYhi.Text = savText; else cmbYhi.Text = "-";
      //-----g
      savText = cmbGr.Text;
      cmbGr.Items.Clear();
      cmbGr.Items.AddRange(items);
      if (lanrorexHat.lstAllRelayVerbNames.Contains(savText)) cmbGr.Text = savText; else cmbGr.Text = "-";
      //-----rlo
      savText = cmbRlo.Text;
      cmbRlo.Items.Clear();
      cmbRlo.Items.AddRange(items);
      if (lanrorexHat.lstAllRelayVerbNames.Contains(savText)) cmbRlo.Text = savText; else cmbRlo.Text = "-";
      //-----rhi
      savText = cmbRhi.Text;
      cmbRhi.Items.Clear();
      cmbRhi.Items.AddRange(items);
      if (lanrorexHat.lstAllRelayVerbNames.Contains(savText)) cmbRhi.Text = savText; else cmbRhi.Text = "-";
      //-----e
      savText = cmbErr.Text;
      cmbErr.Items.Clear();
      cmbErr.Items.AddRange(items);
      if (lanrorexHat.lstAllRelayVerbNames.Contains(savText)) cmbErr.Text = savText; else cmbErr.Text = "-";

    }

    /// <summary>
    /// Same rebuild as the sensor version, for the ten LED combos; called after device saves and
    /// deletes.
    /// </summary>
    private void RefreshTwrCmbUniqueLabels()
    {
      string[] items = lanrorexHat.lstAllRelayVerbNames.ToArray();
      string savText;

      for (int i = 1; i <= 10; i++)
      {
        savText = twrCtls[i].cmbRelLbl.Text;
        twrCtls[i].cmbRelLbl.Items.Clear();
        twrCtls[i].cmbRelLbl.Items.AddRange(items);
        if (lanrorexHat.lstAllRelayVerbNames.Contains(savText)) twrCtls[i].cmbRelLbl.Text = savText;
        else twrCtls[i].cmbRelLbl.Text = "-";
      }
    }

    /// <summary>
    /// Same body as RefreshTwrCmbUniqueLabels; Load calls it once the LED rows exist.
    /// </summary>
    private void RefreshTwrLEDs()
    {
      string[] items = lanrorexHat.lstAllRelayVerbNames.ToArray();
      string savText;

      for (int i = 1; i <= 10; i++)
      {
        savText = twrCtls[i].cmbRelLbl.Text;
        twrCtls[i].cmbRelLbl.Items.Clear();
        twrCtls[i].cmbRelLbl.Items.AddRange(items);
        if (lanrorexHat.lstAllRelayVerbNames.Contains(savText)) twrCtls[i].cmbRelLbl.Text = savText;
        else twrCtls[i].cmbRelLbl.Text = "-";
      }
    }

    /// <summary>
    /// Startup order matters: the ini checks, then devices, then sensors, then the relay rows
    /// (which need the colour lists), the device list, the sensor list, the LED rows and the
    /// towers. Any read error shows a message and ends the process with exit code -1.
    /// </summary>
    private void frmDash_Load(object sender, EventArgs e)
    {
      AutoScaleMode = AutoScaleMode.Dpi;
      // The three service button images are resized to fit the DPI.
      btnSvcSTART.Image = GSTgraph.Resize48pxImageDpiDependent(this, btnSvcSTART.Image);
      btnSvcSTOP.Image = GSTgraph.Resize48pxImageDpiDependent(this, btnSvcSTOP.Image);
      btnSvcRESTART.Image = GSTgraph.Resize48pxImageDpiDependent(this, btnSvcRESTART.Image);

      Text = new LANROREX().ShowVersion(false, false, false, false);
      lblSaveDevSettingsFirst.Visible = false;
      lblSaveDevSettingsFirst2.Visible = false;
      lblSaveDevSettingsFirst3.Visible = false;
      // These warnings are moved onto the form itself so that they stay outside grpCfgSens and
      // grpGraphTower, which CheckColOrLabelChanges disables.
      lblSaveDevSettingsFirst.Parent = this;
      lblSaveDevSettingsFirst2.Parent = this;
      lblSaveDevSettingsFirst.Top = grpCfgSens.Top;
      // Placed one label height below the top of the tower group and aligned with the "Tower
      // Label" caption.
      lblSaveDevSettingsFirst2.Top = grpGraphTower.Top + lblSaveDevSettingsFirst2.Height;
      lblSaveDevSettingsFirst2.Left = grpGraphTower.Left + lblTwrName.Left;
      lblSaveDevSettingsFirst.BringToFront();
      lblSaveDevSettingsFirst2.BringToFront();
      lblSaveDevSettingsFirst.Top = grpCfgSens.Top;
      lblSaveDevSettingsFirst.BringToFront();

      lblStopSvcFirst.Visible = false;
      // Moved to the form as well. Its top adds the offsets of the nested groups to land just
      // under the device Delete button in form coordinates, and EnDisGrps shows it while editing
      // is locked.
      lblStopSvcFirst.Parent = this;
      lblStopSvcFirst.Top = grpCfgDev.Top + grpDev.Top + btnDelDev.Top + btnDelDev.Height;
      lblStopSvcFirst.BringToFront();
      //----------read ini-------------
      lanrorexHat.initLogging();
      string err2 = lanrorexHat.CheckTGHatIni();
      if (string.IsNullOrEmpty(err2))
        err2 = lanrorexHat.CheckTGconfiguration("DASH");
      if (!string.IsNullOrEmpty(err2))
      {
        err2 = "!Err checking TG-Hat.ini or TG configuration:\r\n" + err2;
        MessageBox.Show(err2, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        lanrorexHat.dbgErr(err2);
        // Environment.Exit ends the process at once, so FormClosing does not run and nothing is
        // written back.
        Environment.Exit(-1);
      }

      // Without admin rights the user chooses whether to go on; the default button is No.
      if (!LANROREX.isAdmin())
      {
        if (MessageBox.Show("Application was not run as administrator. You will not be able to save any configuration settings to TG-Hat.ini. Continue?",
             "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == System.Windows.Forms.DialogResult.No)
        {
          Environment.Exit(-1);
        }
      }

      chkVIRTUALMODE.Checked = lanrorexHat.VIRTUALMODE;

      lblTgPath.Text = lanrorexHat.tgcPath;
      // -1 marks an unknown interval and is shown as "n/a".
      if (lanrorexHat.TGuardIntervalMin == -1)
        lblTgInterval.Text = "n/a";
      else lblTgInterval.Text = LANROREX.add1s(lanrorexHat.TGuardIntervalMin, "minute");
      //----------devices--------------
      err2 = lanrorexHat.ini_readDevices();
      if (!string.IsNullOrEmpty(err2))
      {
        err2 = "!Err in ini_readDevices:\r\n" + err2;
        lanrorexHat.dbgErr(err2);
        MessageBox.Show(err2, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        Environment.Exit(-1);
      }
      // A missing or non-numeric entry leaves lastDevIdx at 0, and the range check below turns 0
      // into 1.
      try
      {
        lastDevIdx = Convert.ToInt32(lanrorexHat.ini.ReadStr(GSThat.secDashBoard, cLastDevIdx, null, 255));
      }
      catch (Exception)
      {
      }
      // For example, a stored 5 with only three devices falls back to device 1.
      if (lastDevIdx > lanrorexHat.devCount() || lastDevIdx < 1)
        lastDevIdx = 1;

      // At least one device must remain; the same rule is applied again after every add and
      // delete.
      btnDelDev.Enabled = (lanrorexHat.devCount() > 1);

      //--------------sensors----------
      err2 = lanrorexHat.ini_readSensors();
      if (!string.IsNullOrEmpty(err2))
      {
        err2 = "!Err in ini_readSensors:\r\n" + err2;
        lanrorexHat.dbgErr(err2);
        MessageBox.Show(err2, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        Environment.Exit(-1);
      }
      lanrorexHat.dbgInf(lanrorexHat.dSensors.Count.ToString() + " sensors read from ini");

      // Relay controls are built only after the ini is read, because their colour and flash lists
      // come from lanrorexHat.
      CreateRelControls();
      int i;

      // Items read "1" to "N", so combo index + 1 is the device number, a mapping used throughout
      // as SelectedIndex + 1.
      if (lanrorexHat.devCount() > 0)
      {
        for (i = 1; i < lanrorexHat.dDevices.Count; i++)
        {
          cmbDevNo.Items.Add(i.ToString());
        }
      }
      //----------locate last pos-----------
      try
      {
        // "DashWin" holds "top,left" as written by FormClosing through cpTo96; a missing or bad
        // entry keeps the default position.
        var topLeft = lanrorexHat.ini.ReadStr(GSThat.secDashBoard, "DashWin", null, 255).Split(',');
        this.Top = GSTgraph.cp(this,Convert.ToInt32(topLeft[0]));
        this.Left = GSTgraph.cp(this, Convert.ToInt32(topLeft[1]));
      }
      catch (Exception)
      {
      }
      //-----------fill the lists------------------
      cmbSensLabel.Items.Clear();
      // Items follow dSensors' enumeration order, and lastSensIdx is a position in that order, not
      // a label.
      foreach (KeyValuePair<string, GSThat.aSensor> kvp in lanrorexHat.dSensors)
      {
        cmbSensLabel.Items.Add(kvp.Key);
      }
      lastSensIdx = 1;
      try
      {
        lastSensIdx = Convert.ToInt32(lanrorexHat.ini.ReadStr(GSThat.secDashBoard, cLastSensIdx, null, 255));
      }
      catch (Exception)
      {
      }
      if (lastSensIdx > lanrorexHat.dSensors.Count || lastSensIdx < 1) lastSensIdx = 1;
      btnDelSensor.Enabled = (lanrorexHat.dSensors.Count > 1);

      // Fills the six selectors before any sensor is chosen; frmDash_Shown selects one later.
      RefreshSensCmbUniqueLabels();
      CreateTwrControls();
      lanrorexST = new LANROREX_ST(lanrorexHat);
      err2 = lanrorexST.ini_readTowerDefs();
      if (!string.IsNullOrEmpty(err2))
      {
        err2 = "!Err in ini_readTwrs:\r\n" + err2;
        lanrorexHat.dbgErr(err2);
        MessageBox.Show(err2, "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        Environment.Exit(-1);
      }
      // Towers with an empty label are left out of the list; the other tower loops skip them as
      // well.
      foreach (KeyValuePair<string, LANROREX_ST.aTower> kvp in lanrorexST.dTowerDefs)
      {
        if (!string.IsNullOrEmpty(kvp.Key))
          cmbTwrLabel.Items.Add(kvp.Key);
      }
      try
      {
        lastTwrIdx = Convert.ToInt32(lanrorexHat.ini.ReadStr(GSThat.secDashBoard, cLastTwrIdx, null, 255));
      }
      catch (Exception)
      {
      }
      int twrCount = lanrorexST.twrCount();
      if (lastTwrIdx > twrCount || lastTwrIdx < 1) lastTwrIdx = 1;
      // Like devices and sensors, the last tower cannot be deleted.
      btnDelTwr.Enabled = (twrCount > 1);

      RefreshTwrLEDs();
    }

    /// <summary>
    /// Compares every device field and relay field in the controls with the stored device as text,
    /// so "05" in a port box differs from the stored 5 (which prints as "5") and counts as a
    /// change.
    /// </summary>
    private bool anyChanges(int prevIdx)
    {
      GSThat.clsDevice objBak = lanrorexHat.dDevices[prevIdx];

      if (!txtDevIP.Text.Equals(objBak.IP)) return true;
      if (!txtDevUDPSnd.Text.Equals(objBak.UDPPortSend.ToString())) return true;
      if (!txtDevUDPLst.Text.Equals(objBak.UDPPortListen.ToString())) return true;
      if (!txtDevUsr.Text.Equals(objBak.usr)) return true;
      if (!txtDevPwd.Text.Equals(objBak.pwd)) return true;
      if (!txtDevComment.Text.Equals(objBak.comment)) return true;

      for (int i = 1; i <= 8; i++)
      {
        if (!relCtls[i].cmbCol.Text.Equals(objBak.arrRelays[i].relCol.colName)) return true;
        if (!relCtls[i].txtVerbName.Text.Equals(objBak.arrRelays[i].relVerbName)) return true;
        if (!relCtls[i].cmbFlash.Text.Equals(objBak.arrRelays[i].relFlashmode.name)) return true;
        if (!relCtls[i].txtGroup.Text.Equals(objBak.arrRelays[i].relGroupName)) return true;
        if (!relCtls[i].txtPrio.Text.Equals(objBak.arrRelays[i].relGroupPrio.ToString())) return true;
        if (!relCtls[i].txtDescr.Text.Equals(objBak.arrRelays[i].relDescription)) return true;
      }
      return false;
    }

    /// <summary>
    /// Asks only when the controls differ from the stored device. Yes saves through
    /// SaveSettingsForIdx. No leaves the edits in the controls, where the next ShowDevSettings
    /// overwrites them.
    /// </summary>
    private void askSaveChanges(int devNo)
    {
      if (devNo == -1) return;    //on creation of first dev during ini read
      if (!anyChanges(devNo)) return;
      if (MessageBox.Show("Save settings for device #" + devNo.ToString() + "?", "Confirm",
           MessageBoxButtons.YesNo, MessageBoxIcon.Warning).Equals(System.Windows.Forms.DialogResult.Yes)) { LANROREX.ptrWait(); SaveSettingsForIdx(devNo); }
    }

    /// <summary>
    /// Before leaving a device, its Group-Prio pairs must be unique; if not, the selection jumps
    /// back. Otherwise the user may save the old device before the new one is shown.
    /// </summary>
    private void cmbDevNo_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (bLoading) return;
      if (noChecksAfterDelete == false)
      {
        // Reverting SelectedIndex fires this handler again; that call sees the same device as
        // before and returns at the next check without prompting.
        if (previousSelectedDevIdx > -1 && previousSelectedDevIdx != cmbDevNo.SelectedIndex + 1 && !string.IsNullOrEmpty(DuplicateGroupDashPrio(previousSelectedDevIdx)))
        {
          cmbDevNo.SelectedIndex = previousSelectedDevIdx - 1;
          return;
        }
        //cancel confirmation of savings, in case not leaving former control by tab (-> txtDevIP DuplicateIP check will trigger)
        if (previousSelectedDevIdx > -1 && previousSelectedDevIdx == cmbDevNo.SelectedIndex + 1) return;

        askSaveChanges(previousSelectedDevIdx);
      }
      // Shows the new device before recording it as the previous one, so the next change compares
      // against these values.
      ShowDevSettings(cmbDevNo.SelectedIndex + 1);
      previousSelectedDevIdx = cmbDevNo.SelectedIndex + 1;
      noChecksAfterDelete = false;
    }

    /// <summary>
    /// Updates one relay row after its colour changes. "Not in use" hides the other fields and
    /// shows the not-in-use image; any other colour shows its colIDE in the swatch. Groups are then
    /// recoloured, because only in-use relays count as members.
    /// </summary>
    private void cmbCol_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (bLoading) return;
      ComboBox cmb = sender as ComboBox;
      int tag = (int)cmb.Tag;

      bool inUse = !relCtls[tag].cmbCol.Text.Equals(GSThat.cNotInUse);
      relCtls[tag].txtVerbName.Visible = inUse;
      relCtls[tag].cmbFlash.Visible = inUse;
      relCtls[tag].txtGroup.Visible = inUse;
      relCtls[tag].txtPrio.Visible = inUse;
      relCtls[tag].txtDescr.Visible = inUse;
      if (!inUse)
      {
        relCtls[tag].lblCol.Image = pbNotInUse.Image;
        relCtls[tag].relPnl.BackColor = grpRelays.BackColor;
      }
      else
      {
        relCtls[tag].lblCol.Image = null;
        relCtls[tag].lblCol.BackColor = lanrorexHat.GetAcolFromName(cmb.Text).colIDE;
      }
      if (!noMarkGroups) MarkGroups();
    }

    private void cmbCol_Leave(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// bLoading is cleared first so that the three selections below run their handlers and fill the
    /// device, sensor and tower views.
    /// </summary>
    private void frmDash_Shown(object sender, EventArgs e)
    {
      bLoading = false;
      if (cmbDevNo.Items.Count > 0)
        cmbDevNo.SelectedIndex = lastDevIdx - 1;
      if (cmbSensLabel.Items.Count > 0)
        cmbSensLabel.SelectedIndex = lastSensIdx - 1;
      if (cmbTwrLabel.Items.Count > 0)
        cmbTwrLabel.SelectedIndex = lastTwrIdx - 1;
      cmbDevNo.Focus();
      tim1.Interval = 333;      //redundant, for safety only
      // The timer keeps the service status and the enabled controls current; calling the tick once
      // here sets them before the first 333 ms pass.
      tim1.Enabled = true;
      tim1_Tick(null, null);    //refresh once immediately
    }

    /// <summary>
    /// Returns the number of the first other device whose IP LANROREX.IPsAreIdentical matches, or
    /// 0; 0 is safe as "none" because device numbers start at 1.
    /// </summary>
    private int DuplicateIP(string sIP, int devNoDisplayed)
    {   //return 0=unique else devNo
      for (int i = 1; i < lanrorexHat.dDevices.Count; i++)
      {
        if (i == devNoDisplayed) continue;  //ignore current display
        if (LANROREX.IPsAreIdentical(sIP, lanrorexHat.dDevices[i].IP)) return i;
      }
      return 0;
    }

    /// <summary>
    /// Keys every relay of every device by "group-prio", taking the displayed device's pairs from
    /// the controls. For example, if D1R3 and D2R5 both have group "A" and prio "1", key "A-1"
    /// lists both and the warning is shown. Relays marked not in use are counted too.
    /// </summary>
    private string DuplicateGroupDashPrio(int devNoDisplayed)
    {
      //check for uniqueness of \"Group-Prio\", builds dictionary with combinations and associated relay names.
      //If duplicates exist, returns error msg "fail", shows complete msg box 
      Dictionary<string, List<string>> dict = new Dictionary<string, List<string>>();

      for (int devx = 1; devx < lanrorexHat.dDevices.Count; devx++)
      {
        GSThat.clsDevice device = lanrorexHat.dDevices[devx];
        for (int relx = 1; relx <= 8; relx++)
        {
          string sCombi;
          if (devx == devNoDisplayed)
            sCombi = relCtls[relx].txtGroup.Text + "-" + relCtls[relx].txtPrio.Text;   //that one displayed
          else
            sCombi = device.arrRelays[relx].relGroupName + "-" + device.arrRelays[relx].relGroupPrio;
          // Builds the relay name, such as "D2R5", for the message.
          string sRelName = LANROREX.quot("D" + devx.ToString() + "R" + relx.ToString());
          if (dict.TryGetValue(sCombi, out List<string> lst))
          {
            dict[sCombi].Add(sRelName);
          }
          else
          {
            List<string> myList = new List<string>() { sRelName };
            dict.Add(sCombi, myList);
          }
        }
      }
      string sErr = string.Empty;
      foreach (KeyValuePair<string, List<string>> kvp in dict)
      {
        if (kvp.Value.Count > 1)
          sErr += "Group-Prio " + LANROREX.quot(kvp.Key) + " Relay list: " + string.Join(", ", kvp.Value.ToArray()) + Environment.NewLine;
      }
      if (!string.IsNullOrEmpty(sErr))
      {
        sErr = "Group-Prio must be unique for each relay. Please correct the following duplicates before proceeding:" + Environment.NewLine + Environment.NewLine + sErr;
        MessageBox.Show(sErr, "Please correct before proceeding", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        // Callers only test for empty versus non-empty, so any non-empty text means failure.
        return "fail";
      }
      return string.Empty;
    }

    /// <summary>
    /// Counts in-use relays per group name over all devices, again using the controls for the
    /// displayed device. Groups with a single member are dropped, each remaining group gets the
    /// next palette colour, and the displayed rows are tinted with their group's colour.
    /// </summary>
    private void MarkGroups()
    {
      int devNoDisplayed = cmbDevNo.SelectedIndex + 1;
      dGroups.Clear();
      for (int devx = 1; devx < lanrorexHat.dDevices.Count; devx++)
      {
        GSThat.clsDevice device = lanrorexHat.dDevices[devx];
        for (int relx = 1; relx <= 8; relx++)
        {
          string sCol;
          if (devx == devNoDisplayed)
            sCol = relCtls[relx].cmbCol.Text;   //that one displayed
          else
            sCol = device.arrRelays[relx].relCol.colName;
          if (sCol == GSThat.cNotInUse) continue;

          string sGrp;
          if (devx == devNoDisplayed)
            sGrp = relCtls[relx].txtGroup.Text;   //that one displayed
          else
            sGrp = device.arrRelays[relx].relGroupName;
          if (dGroups.TryGetValue(sGrp, out grpRecord record))
          {
            record.memberCount++;
          }
          else
          {
            record = new grpRecord();
            record.memberCount = 1;
            dGroups.Add(sGrp, record);
          }
        }
      }
      List<string> delItems = new List<string>();
      foreach (KeyValuePair<string, grpRecord> kvp in dGroups)
      {
        // Names are collected first and removed afterwards, because a Dictionary cannot change
        // while it is being enumerated.
        if (kvp.Value.memberCount <= 1) { delItems.Add(kvp.Key); }
      }
      foreach (string s in delItems) dGroups.Remove(s);

      int initGrIdx = 0;
      foreach (KeyValuePair<string, grpRecord> kvp in dGroups)
      {
        // Only the record objects change, not the dictionary, so this is allowed inside the
        // foreach.
        kvp.Value.grpCol = grColors[initGrIdx++];
        if (initGrIdx >= grColors.Length) initGrIdx = 0;
      }

      //--------assign colors-------------edit of dev displayed
      for (int relx = 1; relx <= 8; relx++)
      {
        // Matched exactly as typed; txtGroup_Leave uppercases and trims, so rows that have lost
        // focus match their stored names.
        string s1 = relCtls[relx].txtGroup.Text;
        if (dGroups.TryGetValue(s1, out grpRecord record))
        {
          // A not-in-use row never takes a group colour, even when its group name is shared.
          if (!relCtls[relx].cmbCol.Text.Equals(GSThat.cNotInUse)) relCtls[relx].relPnl.BackColor = record.grpCol;
          else relCtls[relx].relPnl.BackColor = grpRelays.BackColor;
        }
        else relCtls[relx].relPnl.BackColor = grpRelays.BackColor;
      }
    }

    //------------------------------------------------------------
    //------------------------------------------------------------
    //-------------------device functions-------------------------
    //------------------------------------------------------------
    //------------------------------------------------------------

    private void btnAddDev_Click(object sender, EventArgs e)
    {
      // Offers to save the current device, then creates device devCount()+1, selects it and saves
      // it at once, so its section exists in the ini.
      askSaveChanges(cmbDevNo.SelectedIndex + 1);

      GSThat.clsDevice objNew = new GSThat.clsDevice();
      int devNoNew = lanrorexHat.devCount() + 1;
      objNew.comment = "My comment for device #" + devNoNew.ToString();
      objNew.IP = "127.0.0." + devNoNew.ToString();
      // AdjustDevNos renumbers only the section headers, so a device moved down by a delete may
      // still use the default names of its former number: the new names take the first number n
      // for which no relay's label or group contains "D<n>R".
      int nameNo = devNoNew;
      // For example, after device 2 of 3 is deleted, the old device 3 becomes device 2 but still
      // has labels like "D3R1"; a new third device then gets nameNo 4 and labels "D4R1" to "D4R8".
      // Skip(1) passes over relay slot 0.
      while (lanrorexHat.dDevices.Values.Any(dev => dev != null && dev.arrRelays.Skip(1).Any(r =>
        (r.relVerbName + " " + r.relGroupName).ToUpper().Contains("D" + nameNo.ToString() + "R")))) nameNo++;
      for (int i = 1; i <= 8; i++)
      {
        // New relays get "D<n>R<relay>", e.g. D3R5, as group and label, and "D<dev>R<relay>" as
        // name. Each therefore starts as a unique label in its own group, and with prio 0 gives
        // a unique Group-Prio such as "D3R5-0".
        string rn = "D" + nameNo.ToString() + "R" + i.ToString();
        GSThat.aRelay relAry = new GSThat.aRelay()
        {
          relName = "D" + devNoNew.ToString() + "R" + i.ToString(),
          relCol = lanrorexHat.dColors["-"],
          relFlashmode = lanrorexHat.dFlashmodes["-"],
          relGroupName = rn,
          relGroupPrio = 0,
          relVerbName = rn,
          relDescription = string.Empty,
          relComment = string.Empty,
          ONrequestBy = string.Empty,
          statusNew = 0
        };
        objNew.arrRelays[i] = relAry;
      }
      //--------new device created, add device-------------
      lanrorexHat.dDevices.Add(devNoNew, objNew);
      cmbDevNo.Items.Add(devNoNew.ToString());
      cmbDevNo.SelectedIndex = devNoNew - 1;
      // SaveSettingsForIdx reads the controls, so it has to run after the selection has loaded the
      // new device's values into them.
      SaveSettingsForIdx(devNoNew);
      btnDelDev.Enabled = (lanrorexHat.devCount() > 1);
    }

    /// <summary>
    /// Deleting a device takes two confirmations when sensors or towers refer to its relay labels.
    /// Then its ini section is removed, later sections are renumbered, devices are re-read,
    /// affected sensor choices are reset to "-", and affected tower LEDs are reset to "-" and
    /// saved.
    /// </summary>
    private void btnDelDev_Click(object sender, EventArgs e)
    {
      if (lanrorexHat.devCount() < 2) return;
      int devNo = cmbDevNo.SelectedIndex + 1;   //device #1...#N   (.ini and combobox)
      DialogResult rslt = MessageBox.Show("Are you really sure you want to delete device #" + devNo.ToString()  + "?",
         "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
      if (!rslt.Equals(DialogResult.Yes)) return;

      // Must be read while dDevices still holds the device.
      List<string> lstDeleting = new List<string>(); //must be done before removing the device
      string sDeleting = string.Empty;
      for (int i = 1; i <= 8; i++)      //list of relays of the device to be deleted
      {
        string s = lanrorexHat.dDevices[devNo].arrRelays[i].relVerbName;
        lstDeleting.Add(s);
        sDeleting += s + Environment.NewLine;
      }

      //--------scan for configured sensors that will be changed if proceed---------
      Dictionary<string, GSThat.aSensor> dChanges = new Dictionary<string, GSThat.aSensor>(StringComparer.OrdinalIgnoreCase);
      int changedSensCompCount = 0;     //for non-unique assignments (e.g. Ylo and Rlo="D1R2" therefore Ylo++ and Rlo++)
      int changedSensCount = 0;         //for a total number of changed sensors
      foreach (KeyValuePair<string, GSThat.aSensor> kvp in lanrorexHat.dSensors)
      {
        GSThat.clsRelayDefs relDefOld = kvp.Value.relDefs;

        GSThat.aSensor senNew = new GSThat.aSensor();
        GSThat.clsRelayDefs relDefNew = senNew.relDefs;
        // Comparing with the count before this sensor shows whether any of its six slots pointed
        // at a deleted label.
        int prevChgCount = changedSensCompCount;

        if (lstDeleting.Contains(kvp.Value.relDefs.RelYlo)) { relDefNew.RelYlo = "-"; changedSensCompCount++; }
        else relDefNew.RelYlo = relDefOld.RelYlo;

        if (lstDeleting.Contains(kvp.Value.relDefs.RelYhi)) { senNew.relDefs.RelYhi = "-"; changedSensCompCount++; }
        else relDefNew.RelYhi = relDefOld.RelYhi;

        if (lstDeleting.Contains(kvp.Value.relDefs.RelG)) { senNew.relDefs.RelG = "-"; changedSensCompCount++; }
        else relDefNew.RelG = relDefOld.RelG;

        if (lstDeleting.Contains(kvp.Value.relDefs.RelRlo)) { senNew.relDefs.RelRlo = "-"; changedSensCompCount++; }
        else relDefNew.RelRlo = relDefOld.RelRlo;

        if (lstDeleting.Contains(kvp.Value.relDefs.RelRhi)) { senNew.relDefs.RelRhi = "-"; changedSensCompCount++; }
        else relDefNew.RelRhi = relDefOld.RelRhi;

        if (lstDeleting.Contains(kvp.Value.relDefs.RelE)) { senNew.relDefs.RelE = "-"; changedSensCompCount++; }
        else relDefNew.RelE = relDefOld.RelE;

        if (changedSensCompCount > prevChgCount)
        {
          senNew.changed = true;
          changedSensCount++;
        }
        dChanges.Add(kvp.Key, senNew);
      }

      //--------scan for configured towers that will be changed if proceed---------
      int changedTwrsCount = 0;     //for a total number of changed towers
      foreach (KeyValuePair<string, LANROREX_ST.aTower> kvp in lanrorexST.dTowerDefs)
      {
        if (string.IsNullOrEmpty(kvp.Key)) continue;    //(can not hit through cmbTwrs, but through ini only)
        LANROREX_ST.aTower twr = kvp.Value;
        for (int i = 1; i <= 10; i++)
        {
          // A tower counts once, however many of its LEDs hit.
          if (lstDeleting.Contains(twr.LEDs[i].twrRelay.relVerbName))
          {
            changedTwrsCount++;
            break;
          }
        }
      }

      //--------(deleting one or more relays?) If so, checked by user vs risk of losing sensor/tower defs-------
      string sMsg = string.Empty;
      if (changedSensCompCount > 0)
      {
        // %1 and %2 are replaced below with singular or plural wording depending on how many
        // sensors change.
        sMsg += "%1 configured to use one or more of the relay definitions configured in device #" + devNo.ToString() +
          " (" + changedSensCompCount.ToString() + " times). If you delete this device, the respective relay configurations of %2 will be replaced by \"-\" (=unused). Do you still want to continue?";
        if (changedSensCount == 1) sMsg = sMsg.Replace("%1", "One sensor is").Replace("%2", "this sensor");
        else sMsg = sMsg.Replace("%1", changedSensCount.ToString() + " sensors are").Replace("%2", "these sensors");
      }
      if (changedTwrsCount > 0)
      {
        string sAdd = "\r\n%1 at least one of the relay names to be deleted.";
        if (changedTwrsCount == 1) sAdd = sAdd.Replace("%1", "One graphical Signal Tower configuration uses");
        else sAdd = sAdd.Replace("%1", changedTwrsCount.ToString() + " graphical Signal Tower configurations use");
        sMsg += sAdd;
        // The closing question is added only when no sensor text already asks it.
        if (changedSensCompCount < 1)
          sMsg += " If you delete this device, the respective relays in a tower configuration will be replaced by \"-\" (=unused). Do you still want to continue?";
      }
      if (changedSensCompCount > 0 || changedTwrsCount > 0)
      {
        rslt = MessageBox.Show(sMsg, "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);
        if (!rslt.Equals(DialogResult.Yes)) return;
      }
      //------------so far, so good----------proceed--------------------
      string secName = GSThat.secDev + devNo.ToString();
      lanrorexHat.ini.DeleteSection(secName);
      lanrorexHat.dDevices.Remove(devNo);
      cmbDevNo.Items.Clear();
      // Rebuilt with one item fewer, so the remaining devices are numbered 1..N-1 as after
      // renumbering.
      for (int i = 1; i < lanrorexHat.dDevices.Count; i++)
      {
        cmbDevNo.Items.Add(i.ToString());
      }

      // Selects the device before the deleted one: deleting #3 gives index 1 (device #2), and
      // deleting #1 gives -1, raised to 0 (the new #1).
      int savDevNo = devNo - 2;
      if (savDevNo == -1) savDevNo = 0;
      //-----------adapt sections that have been saved before---------        
      noChecksAfterDelete = true;
      // The ini headers are renumbered before ini_readDevices reloads dDevices, so the selection
      // below shows the renumbered data.
      AdjustDevNos(devNo);
      lanrorexHat.ini_readDevices();
      cmbDevNo.SelectedIndex = savDevNo;

      // Each changed sensor is written with its new relay choices; saveSensorCore also replaces
      // its relDefs in memory.
      foreach (KeyValuePair<string, GSThat.aSensor> kvp in dChanges)      //save sensor shifts
      {
        if (kvp.Value.changed)
        {
          //----------edit conf text file----------
          saveSensorCore(kvp.Key, kvp.Value.relDefs);
        }
      }

      // Sensors are re-read from the ini, then the selectors are rebuilt and the current sensor is
      // shown again.
      lanrorexHat.ini_readSensors();
      RefreshSensCmbUniqueLabels();
      cmbSensLabel_SelectedIndexChanged(this, null);

      if (changedTwrsCount > 0)
      {       //configurations changed, save any set relDef=-
        foreach (KeyValuePair<string, LANROREX_ST.aTower> kvp in lanrorexST.dTowerDefs)
        {
          bool hit = false;
          if (string.IsNullOrEmpty(kvp.Key)) continue;    //(can not hit through cmbTwrs, but through ini only)
          LANROREX_ST.aTower twr = kvp.Value;
          for (int i = 1; i <= 10; i++)
          {
            if (lstDeleting.Contains(twr.LEDs[i].twrRelay.relVerbName))
            {
              // The tower is changed in memory and then written by ini_saveTowerDef.
              twr.LEDs[i].twrRelay.relVerbName = "-";
              hit = true;
            }
          }
          if (hit) lanrorexST.ini_saveTowerDef(twr.label);
        }
        RefreshTwrCmbUniqueLabels();
        cmbTwrLabel_SelectedIndexChanged(this, null);
      }

      btnDelDev.Enabled = (lanrorexHat.devCount() > 1);
    }

    /// <summary>
    /// Renames ini section headers as plain text. With four devices before the delete and device 2
    /// removed, dDevices.Count is 4, so the loop runs i = 2 and 3: "[DEVICE3]" becomes "[DEVICE2]",
    /// then "[DEVICE4]" becomes "[DEVICE3]". The ascending order always renames into a number that
    /// was just freed.
    /// </summary>
    private void AdjustDevNos(int devNoToDel)
    {   //adapt ini: DEVICE3 > DEVICE2, DEVICE4 > DEVICE3 etc
      string sOld = LANROREX.FileToStr(lanrorexHat.fnHatIni, Encoding.Default);
      for (int i = devNoToDel; i < lanrorexHat.dDevices.Count; i++)
      {
        string sLineNew = "[DEVICE" + (i + 1).ToString() + "]";
        string sLineOld = "[DEVICE" + i.ToString() + "]";
        sOld = sOld.Replace(sLineNew, sLineOld);
      }
      // Collapses the triple line break left where the deleted section was into a double one.
      sOld = sOld.Replace(Environment.NewLine + Environment.NewLine + Environment.NewLine, Environment.NewLine + Environment.NewLine);
      LANROREX.StrToFile(sOld, lanrorexHat.fnHatIni, Encoding.Default);
    }

    //------------------------------------------------------------
    //------------------------------------------------------------
    //-------------------relays functions-------------------------
    //------------------------------------------------------------
    //------------------------------------------------------------

    private void txtGroup_Enter(object sender, EventArgs e)
    {
      // Trimmed, so that whitespace alone does not count as a change on Leave.
      TextBox txt = sender as TextBox;
      savField = txt.Text.Trim();
    }

    /// <summary>
    /// Normalises the group to trimmed uppercase. An empty group becomes
    /// "D&lt;device&gt;R&lt;relay&gt;", for example "D2R5" for relay 5 of device 2, so every relay
    /// keeps a group name. Groups are recoloured only when the text changed.
    /// </summary>
    private void txtGroup_Leave(object sender, EventArgs e)
    {
      TextBox txt = sender as TextBox;
      txt.Text = txt.Text.ToUpper().Trim();
      if (string.IsNullOrEmpty(txt.Text)) txt.Text = "D" + (cmbDevNo.SelectedIndex + 1).ToString() + "R" + ((int)txt.Tag).ToString();

      if (!txt.Text.Equals(savField)) MarkGroups();

    }

    /// <summary>
    /// Searches every other relay for the same label, ignoring case, and reads the displayed device
    /// from its controls. Returns "Device #i/Relay #j" for the first clash, or an empty string.
    /// </summary>
    private string RelNameExists(string s, int srcDevNo, int srcRelNo)
    {   //For given device read from lanrorexHat, for given relay in panel, for the relay in the device edited
      for (int i = 1; i < lanrorexHat.dDevices.Count; i++)
      {
        GSThat.clsDevice device = lanrorexHat.dDevices[i];
        for (int j = 1; j <= 8; j++)
        {
          if (i != srcDevNo || j != srcRelNo)
          {
            string sTmp;
            if (i == cmbDevNo.SelectedIndex + 1)
              sTmp = relCtls[j].txtVerbName.Text;   //that one displayed
            else
              sTmp = device.arrRelays[j].relVerbName;
            if (sTmp.ToUpper().Equals(s.ToUpper()))
              return "Device #" + i.ToString() + "/Relay #" + j.ToString();
          }
        }
      }
      //(freshly) added device will not occur
      return string.Empty;
    }

    /// <summary>
    /// Compares the displayed colours and labels with the stored device. Any difference disables
    /// the sensor and tower panels and shows the "save first" notices, since their selectors list
    /// only stored labels. It also records each rename for ReplaceSensorLabelsIfAnyLabelChanges.
    /// </summary>
    private void CheckColOrLabelChanges()
    {
      bool needNewSenAssignment = false;
      dLabelChanges.Clear();

      for (int i = 1; i <= 8; i++)      //color selection changes ?    
      {
        if (!lanrorexHat.dDevices[cmbDevNo.SelectedIndex + 1].arrRelays[i].relCol.colName.Equals(relCtls[i].cmbCol.Text))
        {
          needNewSenAssignment = true;
        }
      }
      for (int i = 1; i <= 8; i++)      //label changes ?    
      {
        string sOld = lanrorexHat.dDevices[cmbDevNo.SelectedIndex + 1].arrRelays[i].relVerbName;
        string sNew = relCtls[i].txtVerbName.Text;
        if (!sOld.Equals(sNew))
        {
          needNewSenAssignment = true;
          dLabelChanges.Add(sOld, sNew);    //add anyway, even if no sensors exist which use this label
        }
      }
      // EnDisButtons also reads lblSaveDevSettingsFirst.Visible, so a pending change keeps the
      // service Start button disabled.
      grpCfgSens.Enabled = !needNewSenAssignment;
      grpGraphTower.Enabled = !needNewSenAssignment;
      lblSaveDevSettingsFirst.Visible = needNewSenAssignment;
      lblSaveDevSettingsFirst2.Visible = needNewSenAssignment;
      lblSaveDevSettingsFirst3.Visible = needNewSenAssignment;
    }

    /// <summary>
    /// Rejects an empty label or one already used by another relay: it shows an error, puts the
    /// focus back and sets onCheckError. Only a label that passes goes on to
    /// CheckColOrLabelChanges.
    /// </summary>
    private void txtVerbName_Leave(object sender, EventArgs e)
    {   //check for unique names of the visual objects
      TextBox txt = sender as TextBox;
      string sEdit = txt.Text.Trim();
      if (sEdit.Equals(String.Empty))
      {
        MessageBox.Show("Relay label must contain a unique name.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        txt.Focus();
        onCheckError = true;
        return;
      }
      string sDup = RelNameExists(sEdit, cmbDevNo.SelectedIndex + 1, (int)txt.Tag);
      if (!sDup.Equals(String.Empty))
      {
        MessageBox.Show("A relay label must be unique (case insensitive!).\r\n[" + sDup + "] is already named " + LANROREX.quot(sEdit) + ".", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        txt.Focus();
        onCheckError = true;
        return;
      }
      CheckColOrLabelChanges();
      onCheckError = false;
    }

    /// <summary>
    /// Marking the key as handled drops it, so these separator characters never reach the text.
    /// </summary>
    private void txtField_KeyPress(object sender, KeyPressEventArgs e)
    {
      e.Handled = (e.KeyChar.Equals(':') || e.KeyChar.Equals('|') || e.KeyChar.Equals(';'));
    }

    /// <summary>
    /// Opens the flash-mode dialog modally, with the shared model.
    /// </summary>
    private void btnFlash_Click(object sender, EventArgs e)
    {
      frmCfgFlash frm = new frmCfgFlash(lanrorexHat);
      frm.ShowDialog();
    }

    /// <summary>
    /// Writes the controls into the stored device object itself. The integer fields rely on the
    /// integer checks having passed, and the flash text must be a key of dFlashmodes, which holds
    /// because the combo offers only those names.
    /// </summary>
    private void IDEtostruct(int devNo)
    {
      GSThat.clsDevice ins = lanrorexHat.dDevices[devNo];
      ins.IP = txtDevIP.Text;
      ins.UDPPortSend = Convert.ToInt32(txtDevUDPSnd.Text);
      ins.UDPPortListen = Convert.ToInt32(txtDevUDPLst.Text);
      ins.usr = txtDevUsr.Text;
      ins.pwd = txtDevPwd.Text;
      ins.comment = txtDevComment.Text;

      for (int i = 1; i <= 8; i++)
      {

        ins.arrRelays[i].relCol = lanrorexHat.GetAcolFromName(relCtls[i].cmbCol.Text);
        ins.arrRelays[i].relVerbName = relCtls[i].txtVerbName.Text;
        ins.arrRelays[i].relFlashmode = lanrorexHat.dFlashmodes[relCtls[i].cmbFlash.Text];
        ins.arrRelays[i].relGroupName = relCtls[i].txtGroup.Text;
        ins.arrRelays[i].relGroupPrio = Convert.ToInt32(relCtls[i].txtPrio.Text);
        ins.arrRelays[i].relDescription = relCtls[i].txtDescr.Text;
      }
    }

    /// <summary>
    /// Applies each recorded rename to every sensor slot and tower LED that used the old label,
    /// matching case exactly, and saves each sensor and tower it changed.
    /// </summary>
    private void ReplaceSensorLabelsIfAnyLabelChanges()
    {
      if (dLabelChanges.Count == 0) return;

      foreach (KeyValuePair<string, string> kvp in dLabelChanges)
      {
        string sOld = kvp.Key;
        string sNew = kvp.Value;        //labels had been checked unique before also internally in TG-Hat, not only by configuration

        foreach (KeyValuePair<string, GSThat.aSensor> kvpx in lanrorexHat.dSensors)
        {
          bool hitFound = false;
          GSThat.clsRelayDefs rd = kvpx.Value.relDefs;
          if (kvpx.Value.relDefs.RelG.Equals(sOld)) { rd.RelG = sNew; hitFound = true; }
          if (kvpx.Value.relDefs.RelYlo.Equals(sOld)) { rd.RelYlo = sNew; hitFound = true; }
          if (kvpx.Value.relDefs.RelYhi.Equals(sOld)) { rd.RelYhi = sNew; hitFound = true; }
          if (kvpx.Value.relDefs.RelRlo.Equals(sOld)) { rd.RelRlo = sNew; hitFound = true; }
          if (kvpx.Value.relDefs.RelRhi.Equals(sOld)) { rd.RelRhi = sNew; hitFound = true; }
          if (kvpx.Value.relDefs.RelE.Equals(sOld)) { rd.RelE = sNew; hitFound = true; }
          // Written at once through saveSensorCore, so the sensor's ini line follows the rename.
          if (hitFound) saveSensorCore(kvpx.Key, rd);
        }
        foreach (KeyValuePair<string, LANROREX_ST.aTower> kvpx in lanrorexST.dTowerDefs)
        {
          bool hitFound = false;
          if (string.IsNullOrEmpty(kvpx.Key)) continue;   //(can not hit through cmbTwrs, but through ini only)
          LANROREX_ST.aTower twr = kvpx.Value;
          for (int i = 1; i <= 10; i++)
          {
            if (twr.LEDs[i].twrRelay.relVerbName.Equals(sOld))
            {
              twr.LEDs[i].twrRelay.relVerbName = sNew;
              hitFound = true;
            }
          }
          if (hitFound)
          {
            lanrorexST.ini_saveTowerDef(twr.label);
          }

        }
      }
    }
    /// <summary>
    /// Order of a device save: apply renames to sensors and towers, copy the controls into the
    /// model, write the ini, rebuild the label list, refresh the selectors and redisplay the
    /// current sensor and tower, then unlock the panels that CheckColOrLabelChanges locked.
    /// </summary>
    private void SaveSettingsForIdx(int devNo)
    {
      LANROREX.ptrWait();
      ReplaceSensorLabelsIfAnyLabelChanges();
      IDEtostruct(devNo);
      lanrorexHat.savDevSettingsToIni(devNo);
      // The refreshes below read lstAllRelayVerbNames, so the list must be rebuilt first.
      lanrorexHat.RefreshVerbNameList();
      RefreshSensCmbUniqueLabels();
      // Redisplaying the sensor also updates its swatches when relay colours changed.
      cmbSensLabel_SelectedIndexChanged(this, null);
      RefreshTwrCmbUniqueLabels();
      cmbTwrLabel_SelectedIndexChanged(this, null);
      grpCfgSens.Enabled = true;
      grpGraphTower.Enabled = true;
      lblSaveDevSettingsFirst.Visible = false;
      lblSaveDevSettingsFirst2.Visible = false;
      lblSaveDevSettingsFirst3.Visible = false;
      LANROREX.ptrNorm();
    }

    /// <summary>
    /// Saves only when the Group-Prio pairs are unique; otherwise DuplicateGroupDashPrio has
    /// already shown the list of clashes.
    /// </summary>
    private void btnSaveSettings_Click(object sender, EventArgs e)
    {
      if (string.IsNullOrEmpty(DuplicateGroupDashPrio(cmbDevNo.SelectedIndex + 1)))
        SaveSettingsForIdx(cmbDevNo.SelectedIndex + 1);
    }

    /// <summary>
    /// Shared by both UDP port boxes and every priority box. Any integer from 0 up passes; "-3" or
    /// "abc" shows an error, puts the focus back and sets onCheckError.
    /// </summary>
    private void txtIntField_Leave(object sender, EventArgs e)
    {
      TextBox txt = sender as TextBox;
      string sEdit = txt.Text;
      try
      {
        if (Convert.ToInt32(sEdit) >= 0)
        {
          onCheckError = false;
          return;
        }
      }
      catch (Exception) { }
      MessageBox.Show("Could not convert " + LANROREX.quot(sEdit) + "to integer >=0. Please correct input.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
      txt.Focus();
      onCheckError = true;
    }

    /// <summary>
    /// Closing is cancelled on duplicate Group-Prio pairs or a failed field check. Otherwise it
    /// offers to save the device and the sensor, saves the virtual mode and writes the window
    /// position and the three selections.
    /// </summary>
    private void frmDash_FormClosing(object sender, FormClosingEventArgs e)
    {
      //"minimized" to "normal" version, if minimized
      if (WindowState == FormWindowState.Minimized)
        WindowState = FormWindowState.Normal;

      //Duplicates?
      if (!string.IsNullOrEmpty(DuplicateGroupDashPrio(cmbDevNo.SelectedIndex + 1))) { e.Cancel = true; return; }

      btnAddDev.Focus();        //enforce a new check, even if device tab is skipped
      if (onCheckError) { e.Cancel = true; return; }

      askSaveChanges(cmbDevNo.SelectedIndex + 1);
      askSaveSensorChanges(previousSelectedSensLabel);
      // The virtual-mode checkbox is saved on every close, even when its Save button was not
      // pressed.
      btnSaveVIRTUALMODE_Click(this, e);
      // Converted with cpTo96 so that Load's GSTgraph.cp call reverses it.
      lanrorexHat.ini.WriteStr(GSThat.secDashBoard, "DashWin", GSTgraph.cpTo96(this,this.Top).ToString() + "," + GSTgraph.cpTo96(this, this.Left).ToString());
      // With no selection SelectedIndex is -1, which writes 0, and Load turns 0 into 1.
      lanrorexHat.ini.WriteStr(GSThat.secDashBoard, cLastDevIdx, (cmbDevNo.SelectedIndex + 1).ToString());
      lanrorexHat.ini.WriteStr(GSThat.secDashBoard, cLastSensIdx, (cmbSensLabel.SelectedIndex + 1).ToString());
      lanrorexHat.ini.WriteStr(GSThat.secDashBoard, cLastTwrIdx, (cmbTwrLabel.SelectedIndex + 1).ToString());
      lanrorexHat.frmeMessage("END");
    }

    /// <summary>
    /// Rejects an address that LANROREX.isValidIPV4 does not accept, or one that another device
    /// already uses. On every path the box then shows the string the check returned through s.
    /// </summary>
    private void txtDevIP_Leave(object sender, EventArgs e)
    {
      string s = string.Empty;
      if (!LANROREX.isValidIPV4(txtDevIP.Text, ref s))
      {
        MessageBox.Show(txtDevIP.Text + " is no valid IPv4 address", "Please correct error", MessageBoxButtons.OK, MessageBoxIcon.Error);
        txtDevIP.Text = s;
        txtDevIP.Focus();
        onCheckError = true;
        return;
      }
      int dupNo = DuplicateIP(txtDevIP.Text, cmbDevNo.SelectedIndex + 1);
      if (dupNo != 0)
      {
        MessageBox.Show(txtDevIP.Text + " is already configured for device #" + dupNo.ToString(), "Please correct", MessageBoxButtons.OK, MessageBoxIcon.Error);
        txtDevIP.Text = s;
        txtDevIP.Focus();
        onCheckError = true;
        return;
      }
      txtDevIP.Text = s;
      onCheckError = false;
    }

    /// <summary>
    /// Offers to save first, so that the monitor started next can read the current ini. Its
    /// arguments are the quoted ini folder and the device number.
    /// </summary>
    private void btnLaunchMon_Click(object sender, EventArgs e)
    {
      askSaveChanges(cmbDevNo.SelectedIndex + 1);
      string sExe = Path.Combine(lanrorexHat.exePath, "TG-HatMon.exe");
      if (!File.Exists(sExe))
      {
        MessageBox.Show("File\r\n" + sExe + "\r\nnot found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return;
      }
      LANROREX.StartProgr(sExe, LANROREX.quot(Path.GetDirectoryName(lanrorexHat.fnHatIni)) + " " + (cmbDevNo.SelectedIndex + 1).ToString(), -2);
    }

    /// <summary>
    /// Keeps both captions in step with the selected device number, replacing the "#888" designer
    /// text.
    /// </summary>
    private void cmbDevNo_SelectedValueChanged(object sender, EventArgs e)
    {
      btnSaveSettings.Text = "&Save Settings for Device #" + cmbDevNo.Text;
      btnLaunchMon.Text = "Start &Monitor for Device #" + cmbDevNo.Text;
    }

    //---------------------------
    //-----SENSORS configuration-
    //---------------------------

    private void setCmbText(ComboBox cmb, string relDef)
    {
      // When the combo already shows "-", setting the text fires no change event, so the handler
      // is called directly to clear the previous sensor's swatch.
      if (relDef == "-")
      {
        cmb.Text = "-";
        cmbSensor_SelectedIndexChanged(cmb, null);  //prevent error in else path: no selection change -> no trigger
      }
      else
      {
        // A stored label that is no longer offered is shown as "-".
        if (!cmb.Items.Contains(relDef))
          cmb.Text = "-";
        else
          cmb.Text = relDef;
      }
    }

    /// <summary>
    /// Compares the six displayed choices with the stored ones for sensor s, as one concatenated
    /// string in the same G, Ylo, Yhi, Rlo, Rhi, E order on both sides. Yes saves the displayed
    /// choices; No restores them, but only when s is still the selected sensor.
    /// </summary>
    private void askSaveSensorChanges(string s)
    {   //s = sensorLabel
      if (string.IsNullOrEmpty(s)) return;

      string curState = cmbGr.Text + cmbYlo.Text + cmbYhi.Text + cmbRlo.Text + cmbRhi.Text + cmbErr.Text;
      GSThat.clsRelayDefs rd = lanrorexHat.dSensors[s].relDefs;
      string prevState = rd.RelG + rd.RelYlo + rd.RelYhi + rd.RelRlo + rd.RelRhi + rd.RelE;
      if (curState.Equals(prevState)) return;

      if (MessageBox.Show("Save settings for sensor " + LANROREX.quot(s) + "?", "Confirm",
           MessageBoxButtons.YesNo, MessageBoxIcon.Warning).Equals(System.Windows.Forms.DialogResult.Yes)) { saveSensorCore(s); }
      else
      {   //if no save, recover table to db content
        if (s.Equals(cmbSensLabel.Text))      //if save was triggered by another sensorLabel, no action here
        {
          cmbYlo.Text = rd.RelYlo;
          cmbYhi.Text = rd.RelYhi;
          cmbGr.Text = rd.RelG;
          cmbRlo.Text = rd.RelRlo;
          cmbRhi.Text = rd.RelRhi;
          cmbErr.Text = rd.RelE;
        }
      }
    }

    /// <summary>
    /// Offers to save the sensor being left, then loads the new sensor's location and six relay
    /// choices and records it as the one shown.
    /// </summary>
    private void cmbSensLabel_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Mono fires this with no selection when the selected item is removed (delete).
      if (bLoading || cmbSensLabel.SelectedIndex < 0) return;

      // Delete clears previousSelectedSensLabel, so the selection change during a delete skips
      // the prompt for the label being removed.
      if (!btnDelSensor.Focused)                                //maybe triggered by device/relay name change -> option for save
        askSaveSensorChanges(previousSelectedSensLabel);        //shows yes/no invitation, coming from this function -> no action on no!
      //--------------table relay definitions ---------
      GSThat.clsRelayDefs rel = lanrorexHat.dSensors[cmbSensLabel.Text].relDefs;
      lblSensLoc.Text = lanrorexHat.dSensors[cmbSensLabel.Text].location;
      //--------------combo boxes----------------------
      setCmbText(cmbGr, rel.RelG);
      setCmbText(cmbYlo, rel.RelYlo);
      setCmbText(cmbYhi, rel.RelYhi);
      setCmbText(cmbRlo, rel.RelRlo);
      setCmbText(cmbRhi, rel.RelRhi);
      setCmbText(cmbErr, rel.RelE);

      previousSelectedSensLabel = cmbSensLabel.Text;
    }

    /// <summary>
    /// Writes one sensor's line to the ini, using the displayed choices when none are passed.
    /// Leading spaces equal to maxLengthSensorNameTG minus the label length align the lines; for
    /// example, a limit of 20 and a 6-character label give 14 spaces. A label longer than the limit
    /// makes the count negative, and new string throws.
    /// </summary>
    private void saveSensorCore(string sLabel, GSThat.clsRelayDefs newRelDef = null)
    {
      if (newRelDef == null) newRelDef = new GSThat.clsRelayDefs() { RelG = cmbGr.Text, RelYlo = cmbYlo.Text, RelYhi = cmbYhi.Text, RelRlo = cmbRlo.Text, RelRhi = cmbRhi.Text, RelE = cmbErr.Text };

      int padSi = GSThat.maxLengthRelVerbName;   //gets trimmed later, user shall get a bit more space
      string iniLine = new string(' ', GSThat.maxLengthSensorNameTG - sLabel.Length) + "G:" + newRelDef.RelG.PadRight(padSi) + " | Ylo:" + newRelDef.RelYlo.PadRight(padSi) + " | Yhi:" + newRelDef.RelYhi.PadRight(padSi) + " | Rlo:" + newRelDef.RelRlo.PadRight(padSi) + " | Rhi:" + newRelDef.RelRhi.PadRight(padSi)
        + " | E:" + newRelDef.RelE.PadRight(padSi) + " ;" + lanrorexHat.dSensors[sLabel].location;
      // Trailing padding is trimmed before writing.
      lanrorexHat.ini.WriteStr(GSThat.secSens, sLabel, iniLine.TrimEnd());
      lanrorexHat.dSensors[sLabel].relDefs = newRelDef;
      // Cleared so that no save prompt follows for changes that were just written.
      previousSelectedSensLabel = string.Empty;
    }

    private void btnSaveSensor_Click(object sender, EventArgs e)
    {
      saveSensorCore(cmbSensLabel.Text);
    }
    /// <summary>
    /// Shared by all six relay selectors. The swatch and relay-name labels are found by name, for
    /// example "lblColcmbYlo" and "lblRelcmbYlo" for cmbYlo, so the designer names must keep this
    /// pattern.
    /// </summary>
    private void cmbSensor_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (bLoading) return;
      ComboBox cmb = sender as ComboBox;
      Label lblCol = (grpCfgSens.Controls["lblCol" + cmb.Name]) as Label;
      Label lblRel = (grpCfgSens.Controls["lblRel" + cmb.Name]) as Label;
      string sLbl = cmb.Text;

      //--------------determine color from driving relay----------------
      if (sLbl == "-")
      {   //undefined relay
        lblCol.Image = pbNotInUse.Image;
        lblRel.Text = string.Empty;
        return;
      }
      GSThat.aRelay rly = lanrorexHat.GetDevRelayFromLabel(sLbl); //rly != null: combobox list not programmable by user
      // Shows the relay's internal name as formatted by LANROREX.brr; a relay whose colour is "-"
      // gets the not-in-use image.
      lblRel.Text = LANROREX.brr(rly.relName);
      if (rly.relCol.colID == "-")
      {
        lblCol.Image = pbNotInUse.Image;
      }
      else
      {
        lblCol.Image = null;
        lblCol.BackColor = rly.relCol.colIDE;
      }
    }

    /// <summary>
    /// Removes the selected sensor from the ini, the list and the model, then selects the one above
    /// it; at least one sensor always remains.
    /// </summary>
    private void btnDelSensor_Click(object sender, EventArgs e)
    {
      if (lanrorexHat.dSensors.Count < 2) return;
      //---------delete visual object on Dashboard---------
      int selIdx = cmbSensLabel.SelectedIndex;                          //internal property of combo box
      string label = cmbSensLabel.Text;
      // Writing a null value removes the sensor's entry.
      lanrorexHat.ini.WriteStr(GSThat.secSens, label, null);
      // Cleared as saveSensorCore does, so that the selection handler does not prompt for the
      // sensor removed here, whatever has the focus.
      previousSelectedSensLabel = string.Empty;
      cmbSensLabel.Items.Remove(label);
      lanrorexHat.dSensors.Remove(label);
      //---------adapt selected item-----------------------
      selIdx--;
      // For example, deleting the item at index 3 selects index 2; deleting index 0 selects the
      // new index 0, the former second sensor.
      if (selIdx >= 0) cmbSensLabel.SelectedIndex = selIdx; else cmbSensLabel.SelectedIndex = 0;
      btnDelSensor.Enabled = (lanrorexHat.dSensors.Count > 1);
    }

    /// <summary>
    /// Adds the sensors chosen in frmTGsens, each with all six relay choices set to "-". Each is
    /// written at once as a padded line in the layout saveSensorCore uses, and labels already
    /// configured are skipped and counted.
    /// </summary>
    private void btnAddSensor_Click(object sender, EventArgs e)
    {
      frmTGsens frm = new frmTGsens(lanrorexHat);
      if (frm.ShowDialog() != DialogResult.OK)
      {
        return;
      }

      LANROREX.ptrWait();

      List<string> lstSkipped = new List<string>();
      cmbSensLabel.BeginUpdate();
      foreach (KeyValuePair<string, string> kvpSens in frm.dSensSelected)
      {
        if (lanrorexHat.dSensors.ContainsKey(kvpSens.Key))
        {   //sensor has been added meanwhile (sensor selection form is shown several secs)
          lstSkipped.Add(kvpSens.Key);
          continue;
        }
        GSThat.aSensor sensor = new GSThat.aSensor()
        {
          label = kvpSens.Key,
          location = kvpSens.Value
        };
        sensor.relDefs.RelG = "-";
        sensor.relDefs.RelYlo = "-";
        sensor.relDefs.RelYhi = "-";
        sensor.relDefs.RelRlo = "-";
        sensor.relDefs.RelRhi = "-";
        sensor.relDefs.RelE = "-";

        //-----------new config record--save new-------------
        lanrorexHat.dSensors.Add(sensor.label, sensor);
        cmbSensLabel.Items.Add(sensor.label);
        string padSi = "-".PadRight(GSThat.maxLengthRelVerbName);
        string iniLine = new string(' ', GSThat.maxLengthSensorNameTG - sensor.label.Length) + "G:" + padSi + " | Ylo:" + padSi + " | Yhi:" + padSi +
          " | Rlo:" + padSi + " | Rhi:" + padSi + " | E:" + padSi + " ;" + sensor.location;
        lanrorexHat.ini.WriteStr(GSThat.secSens, sensor.label, iniLine);
        // Selecting each new sensor runs the selection handler, so the last one added ends up
        // displayed.
        cmbSensLabel.SelectedIndex = cmbSensLabel.Items.Count - 1;
      }
      cmbSensLabel.EndUpdate();

      int cntSelected = frm.dSensSelected.Count;
      int cntSkipped = lstSkipped.Count;
      if (cntSkipped > 0)
      {
        // For example, 5 selected with 2 already present reports 3 added and 2 not added.
        int cntAdded = cntSelected - cntSkipped;
        MessageBox.Show(cntAdded.ToString() + " sensors added.\r\n" + cntSkipped.ToString() + " of " + cntSelected.ToString() + " selected sensors not added, because already configured.",
          "Note", MessageBoxButtons.OK, MessageBoxIcon.Warning);
      }
      else
      {
        MessageBox.Show(cntSelected.ToString() + " sensors added.", "Information", MessageBoxButtons.OK, MessageBoxIcon.Information);
      }
      btnDelSensor.Enabled = (lanrorexHat.dSensors.Count > 1);

      LANROREX.ptrNorm();

    }
    /// <summary>
    /// Label copied with Ctrl+C; it stays until the next copy and may refer to a sensor deleted
    /// since then.
    /// </summary>
    string sensLabelSrc;
    private void cmbSensLabel_KeyDown(object sender, KeyEventArgs e)
    { // ctrl+c/v: copy / paste relay definitions
      // Only Ctrl on its own counts; Ctrl+Shift+C is ignored.
      if (ModifierKeys != Keys.Control) return;
      switch (e.KeyCode)
      {
        case Keys.C:
          sensLabelSrc = cmbSensLabel.Text;
          break;
        case Keys.V:
          //0.----------------get ready------------
          if (string.IsNullOrEmpty(sensLabelSrc))
          {
            MessageBox.Show("Please use CTRL+C first.", "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
            break;
          }
          // Pasting a sensor onto itself does nothing.
          if (sensLabelSrc.Equals(cmbSensLabel.Text)) break;
          //1.----------------check that src still exists------------
          if (!lanrorexHat.dSensors.TryGetValue(sensLabelSrc, out GSThat.aSensor sns))
          {       //scanned from lanrorexHat.dSensors
            MessageBox.Show("Can not paste relay definitions of sensor " + LANROREX.quot(sensLabelSrc) + ", because it has been deleted.",
              "Error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            break;
          }

          //---------paste---------
          cmbYlo.Text = lanrorexHat.dSensors[sensLabelSrc].relDefs.RelYlo;
          cmbYhi.Text = lanrorexHat.dSensors[sensLabelSrc].relDefs.RelYhi;
          cmbGr.Text = lanrorexHat.dSensors[sensLabelSrc].relDefs.RelG;
          cmbRlo.Text = lanrorexHat.dSensors[sensLabelSrc].relDefs.RelRlo;
          cmbRhi.Text = lanrorexHat.dSensors[sensLabelSrc].relDefs.RelRhi;
          cmbErr.Text = lanrorexHat.dSensors[sensLabelSrc].relDefs.RelE;
          saveSensorCore(cmbSensLabel.Text);    //present combo text, not sensLabelSrc (which may be not selected anymore)
          break;
      }
    }

    /// <summary>
    /// Offers to save the shown sensor when the focus leaves the sensor panel.
    /// </summary>
    private void grpCfgSens_Leave(object sender, EventArgs e)
    {
      askSaveSensorChanges(cmbSensLabel.Text);
    }

    /// <summary>
    /// Shows a tower's comment and puts each stored LED label into its combo; every change of a
    /// combo runs twrCtls_SelectedIndexChanged for that LED.
    /// </summary>
    private void cmbTwrLabel_SelectedIndexChanged(object sender, EventArgs e)
    {
      // Mono fires this with no selection when the selected item is removed (delete).
      if (bLoading || cmbTwrLabel.SelectedIndex < 0) return;
      lanrorexST.dTowerDefs.TryGetValue(cmbTwrLabel.Text, out LANROREX_ST.aTower twr);
      txtTwrComment.Text = twr.comment;
      //-------fill cmb----------
      for (int idx = 1; idx <= 10; idx++)
      {
        twrCtls[idx].cmbRelLbl.Text = twr.LEDs[idx].twrRelay.relVerbName;
      }
    }

    /// <summary>
    /// Unlike the sensor handler, there is no "-" test: any label that GetDevRelayFromLabel does
    /// not resolve to a relay shows the not-in-use image with an empty relay name.
    /// </summary>
    private void twrCtls_SelectedIndexChanged(object sender, EventArgs e)
    {   //call by frmLoad, combobox, delete; object either called with i or with cmbLED.Tag
      ComboBox cmb = sender as ComboBox;
      Label lblCol = (grpTwr.Controls["lblTwrLED" + cmb.Tag.ToString()]) as Label;
      Label lblRel = (grpTwr.Controls["lblTwrRel" + cmb.Tag.ToString()]) as Label;
      string sLbl = cmb.Text;
      lblRel.Text = string.Empty;

      //--------------determine color from driving relay----------------
      GSThat.aRelay rly = lanrorexHat.GetDevRelayFromLabel(sLbl); //can be null: combobox list not programmable by user
      if (rly == null)
      {
        lblCol.Image = pbNotInUse.Image;
        return;
      }
      lblRel.Text = LANROREX.brr(rly.relName);
      if (rly.relCol.colID == "-")
      {
        lblCol.Image = pbNotInUse.Image;
      }
      else
      {
        lblCol.Image = null;
        lblCol.BackColor = rly.relCol.colIDE;
      }
    }

    /// <summary>
    /// Only asks the service to start; the timer tick shows the new status and updates the buttons.
    /// </summary>
    private void btnSvcSTART_Click(object sender, EventArgs e)
    {
      lanrorexHat.dbgInf("User clicked START service.");
      try
      {
        ServiceController svc = new ServiceController(GSThat.cSvcName);
        svc.Start();
      }
      catch (Exception ex)
      {
        string err3 = "!Err starting service TG-HatService:\r\n" + LANROREX.msgEx(ex);
        MessageBox.Show(err3, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        lanrorexHat.dbgErr(err3);
      }
    }

    /// <summary>
    /// Like Start, this only requests a stop; the lock state follows on the next timer tick.
    /// </summary>
    private void btnSvcSTOP_Click(object sender, EventArgs e)
    {
      lanrorexHat.dbgInf("User clicked STOP service.");
      try
      {
        ServiceController svc = new ServiceController(GSThat.cSvcName);
        svc.Stop();
      }
      catch (Exception ex)
      {
        string err3 = "!Err stopping service TG-HatService:\r\n" + LANROREX.msgEx(ex);
        MessageBox.Show(err3, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        lanrorexHat.dbgErr(err3);
      }
    }

    /// <summary>
    /// Stop and start share one 20 s budget. For example, if the stop takes 3000 ms, the wait for
    /// Running gets the remaining 17000 ms. A timeout or failure lands in the catch and is shown
    /// and logged.
    /// </summary>
    private void btnSvcRESTART_Click(object sender, EventArgs e)
    {
      lanrorexHat.dbgInf("User clicked RESTART service.");
      double TimeOutMilliSec = 20000;     //20 secs assumed
      ServiceController svc = new ServiceController(GSThat.cSvcName);
      try
      {
        int ms1 = Environment.TickCount;
        TimeSpan tsRemaining = TimeSpan.FromMilliseconds(TimeOutMilliSec);
        svc.Stop();
        Application.DoEvents();              //exit from thread and save control to form (otherwise infinite loop, app hangs)
        svc.WaitForStatus(ServiceControllerStatus.Stopped, tsRemaining);      //in fact not waiting here on success
        int ms2 = Environment.TickCount;
        // Subtracts the time the stop took from the budget.
        tsRemaining = TimeSpan.FromMilliseconds(TimeOutMilliSec - (ms2 - ms1));
        Application.DoEvents();              //exit from thread and save control to form
        svc.Start();
        svc.WaitForStatus(ServiceControllerStatus.Running, tsRemaining);      //in fact not waiting here on success
      }
      catch (Exception ex)
      {
        string err3 = "!Err restarting service TG-HatService:\r\n" + LANROREX.msgEx(ex);
        MessageBox.Show(err3, "Fehler", MessageBoxButtons.OK, MessageBoxIcon.Error);
        lanrorexHat.dbgErr(err3);
      }
    }

    private void EnDisOneButton(Button btn, bool enable)
    {   //this sub is launched via timer during startup of host, a non-visible form/object can therefore not call his buttons
      if (!this.Visible) return;
      btn.Enabled = enable;
    }

    /// <summary>
    /// Controls tagged "keepEnabled" stay usable while editing is locked: the device, sensor and
    /// tower selectors with their captions, both monitor launch buttons, Check and Status. The user
    /// can browse and launch but not edit while the service runs.
    /// </summary>
    private void EnDisGrpCtrlsExcept(GroupBox grp, bool OnOff)
    {   //loops all controls in the group
      foreach (Control ctrlItem in grp.Controls)
      {
        if (!Equals(ctrlItem.Tag, "keepEnabled"))
          ctrlItem.Enabled = OnOff;
      }
    }

    /// <summary>
    /// grpRelays and the virtual-mode group are switched as a whole; the other three switch their
    /// children one by one, so their keepEnabled controls stay active.
    /// </summary>
    private void EnDisGrps(bool OnOff)
    {
      EnDisGrpCtrlsExcept(grpDev, OnOff);
      grpVIRTUALMODE.Enabled = OnOff;
      grpRelays.Enabled = OnOff;
      EnDisGrpCtrlsExcept(grpCfgSens, OnOff);
      EnDisGrpCtrlsExcept(grpGraphTower, OnOff);
      lblStopSvcFirst.Visible = !OnOff;
    }

    /// <summary>
    /// Last status the timer read, used by EnDisButtons.
    /// </summary>
    private ServiceControllerStatus svcStat;

    /// <summary>
    /// Maps the service state to the controls. When the service is not installed, editing is
    /// allowed and all service buttons are off. Running allows Stop and Restart, pending or unknown
    /// states lock everything, and Stopped allows editing and Start, unless device changes are
    /// still unsaved.
    /// </summary>
    private void EnDisButtons(string sSvcStat)
    {
      if (sSvcStat.Equals(svcHlp.cSvcStatNotInstalledEn) || sSvcStat.Equals(svcHlp.cSvcStatNotInstalledDe))
      {
        //--> no start and kill options
        EnDisGrps(true);
        EnDisOneButton(btnSvcSTART, false);
        EnDisOneButton(btnSvcSTOP, false);
        EnDisOneButton(btnSvcRESTART, false);
        return;
      }
      switch (svcStat)
      {
        case ServiceControllerStatus.StartPending:
          EnDisGrps(false);
          EnDisOneButton(btnSvcSTART, false);
          EnDisOneButton(btnSvcSTOP, false);
          EnDisOneButton(btnSvcRESTART, false);
          break;
        case ServiceControllerStatus.Running:
          EnDisGrps(false);                     //while running any edit changes can not be saved
          EnDisOneButton(btnSvcSTART, false);
          EnDisOneButton(btnSvcSTOP, true);
          EnDisOneButton(btnSvcRESTART, true);
          break;
        case ServiceControllerStatus.StopPending:
          EnDisGrps(false);
          EnDisOneButton(btnSvcSTART, false);
          EnDisOneButton(btnSvcSTOP, false);
          EnDisOneButton(btnSvcRESTART, false);
          break;
        case ServiceControllerStatus.Stopped:
          EnDisGrps(true);
          EnDisOneButton(btnSvcSTART, !lblSaveDevSettingsFirst.Visible);    //either dev config not stored, or relay configured remain untouched
          EnDisOneButton(btnSvcSTOP, false);
          EnDisOneButton(btnSvcRESTART, false);
          break;
        default:
          EnDisGrps(false);
          EnDisOneButton(btnSvcSTART, false);
          EnDisOneButton(btnSvcSTOP, false);
          EnDisOneButton(btnSvcRESTART, false);
          break;
      }
    }

    /// <summary>
    /// Queries the service named GSThat.cSvcName for the timer.
    /// </summary>
    clsSvcHlp svcHlp = new clsSvcHlp(GSThat.cSvcName);

    /// <summary>
    /// Every 333 ms: reads the service status with English text, shows it and reapplies the enable
    /// rules, so a service started or stopped elsewhere is reflected within one tick.
    /// </summary>
    private void tim1_Tick(object sender, EventArgs e)
    {
      string sSvcStat = string.Empty;
      svcStat = svcHlp.SvcStatus("en", ref sSvcStat);
      lblSvcStatus.Text = sSvcStat;
      EnDisButtons(sSvcStat);
    }

    /// <summary>
    /// Offers to save the current tower, then asks for a new label and comment and creates a tower
    /// whose ten LEDs hold empty relay objects. It is added to dTowerDefs before being selected,
    /// because the selection handler reads it from there, and is saved at once.
    /// </summary>
    private void btnAddTwr_Click(object sender, EventArgs e)
    {
      grpTwr_Leave(this, null);   //maybe changes not yet saved
      frmAddTwr frmA = new frmAddTwr(lanrorexST);
      if (frmA.ShowDialog() != DialogResult.OK) return;
      string newLabel = frmA.aLabel;
      string comment = frmA.aComment;

      LANROREX_ST.aTower newTower = new LANROREX_ST.aTower();
      for (int i = 1; i <= 10; i++)
      {
        newTower.LEDs[i] = new LANROREX_ST.aTwrLED { twrRelay = new GSThat.aRelay() };
      }
      newTower.label = newLabel;
      newTower.comment = comment;

      //-------add new to dictionary----------
      lanrorexST.dTowerDefs.Add(newLabel, newTower);
      txtTwrComment.Text = comment;
      cmbTwrLabel.Items.Add(newLabel);
      //----------select newly added---------
      cmbTwrLabel.SelectedIndex = cmbTwrLabel.Items.Count - 1;
      //----------save--new-tower------------
      lanrorexST.ini_saveTowerDef(newLabel);
      btnDelTwr.Enabled = (lanrorexST.twrCount() > 1);
    }

    /// <summary>
    /// Copies the comment and the ten LED labels from the controls into the stored tower, then
    /// writes it to the ini.
    /// </summary>
    private void btnSaveTwr_Click(object sender, EventArgs e)
    {   //---fill values in structs from controls---and save
      string lbl = cmbTwrLabel.Text;
      LANROREX_ST.aTower twr = lanrorexST.dTowerDefs[lbl];
      twr.comment = txtTwrComment.Text;
      for (int j = 1; j <= 10; j++)
      {
        twr.LEDs[j].twrRelay.relVerbName = twrCtls[j].cmbRelLbl.Text;
      }
      lanrorexST.ini_saveTowerDef(lbl);
    }

    /// <summary>
    /// After confirmation (default No), removes the tower from memory and from the list, selects
    /// the one above it, and last removes its ini entry by writing null.
    /// </summary>
    private void btnDelTwr_Click(object sender, EventArgs e)
    {
      if (!MessageBox.Show("Are you sure you want to delete Tower named " + LANROREX.quot(cmbTwrLabel.Text)  + "?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2).Equals(System.Windows.Forms.DialogResult.Yes))
      {
        return;
      }
      int selIdx = cmbTwrLabel.SelectedIndex;                         //internal property of combo box
      string label = cmbTwrLabel.Text;
      lanrorexST.dTowerDefs.Remove(label);
      cmbTwrLabel.Items.Remove(label);
      //---------adapt selected item-----------------------
      selIdx--;
      // Same index rule as for sensors: the previous item, or the first item when the first one
      // was deleted.
      if (selIdx >= 0) cmbTwrLabel.SelectedIndex = selIdx; else cmbTwrLabel.SelectedIndex = 0;
      btnDelTwr.Enabled = (lanrorexST.twrCount() > 1);
      lanrorexHat.ini.WriteStr(LANROREX_ST.secTwrs, label, null);
    }

    /// <summary>
    /// Detects unsaved tower edits by comparing the comment, then the ten combo texts joined with
    /// commas against getTwrRelLabelsAsString, so both must use the same format. Yes saves; No
    /// reloads the stored tower into the controls.
    /// </summary>
    private void grpTwr_Leave(object sender, EventArgs e)
    {
      string lbl = cmbTwrLabel.Text;
      string commentNow = txtTwrComment.Text;
      lanrorexST.dTowerDefs.TryGetValue(lbl, out LANROREX_ST.aTower twr);
      bool changed = !commentNow.Equals(twr.comment);
      if (!changed)
      {
        string dispCmb = string.Empty;
        string dispIni;
        for (int i = 1; i <= 10; i++)
        {
          dispCmb += twrCtls[i].cmbRelLbl.Text;
          if (i < 10) dispCmb += ",";
        }
        dispIni = lanrorexST.getTwrRelLabelsAsString(twr);
        changed = !dispCmb.Equals(dispIni);
      }
      if (changed)
      {
        if (MessageBox.Show("Save LED Configuration for tower " + LANROREX.quot(lbl) + "?", "Confirm",
              MessageBoxButtons.YesNo, MessageBoxIcon.Warning).Equals(System.Windows.Forms.DialogResult.Yes)) { btnSaveTwr_Click(this, null); return; }
        cmbTwrLabel_SelectedIndexChanged(this, null);
      }
    }

    /// <summary>
    /// Starts the tower monitor with the quoted ini folder and the quoted tower label.
    /// </summary>
    private void btnLaunchTwrMon_Click(object sender, EventArgs e)
    {
      string sExe = Path.Combine(lanrorexHat.exePath, "TG-HatTowerMon.exe");
      if (!File.Exists(sExe))
      {
        MessageBox.Show("File\r\n" + sExe + "\r\nnot found.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Stop);
        return;
      }
      LANROREX.StartProgr(sExe, LANROREX.quot(Path.GetDirectoryName(lanrorexHat.fnHatIni)) + " " + LANROREX.quot(cmbTwrLabel.Text), -2);
    }

    /// <summary>
    /// Updates the model, then stores the flag in the dashboard section as produced by
    /// LANROREX.boolTo01.
    /// </summary>
    private void btnSaveVIRTUALMODE_Click(object sender, EventArgs e)
    {
      lanrorexHat.VIRTUALMODE = chkVIRTUALMODE.Checked;
      lanrorexHat.ini.WriteStr(GSThat.secDashBoard, GSThat.cEntryVIRTUALMODE, LANROREX.boolTo01(lanrorexHat.VIRTUALMODE));
    }

    /// <summary>
    /// Lists each configured sensor that is missing from the sensors read from lanrorexHat.fnSCX.
    /// The full list is written to SensorsNotInSCX.txt next to the ini, and the message shows at
    /// most 20; for example, 23 missing show 20 names plus "... and 3 more".
    /// </summary>
    private void btnCheckVsSCX_Click(object sender, EventArgs e)
    {
      clsSCX scx = new clsSCX(lanrorexHat.fnSCX);
      scx.ReadAll();
      string txtAll = string.Empty;
      string txtFew = string.Empty;
      int cntNotFound = 0;
      foreach (KeyValuePair<string, GSThat.aSensor> kvp in lanrorexHat.dSensors)
      {
        if (!scx.allSensors.ContainsKey(kvp.Key))
        {
          cntNotFound++;
          txtAll += kvp.Key + Environment.NewLine;
          if (cntNotFound <= 20)
            txtFew += kvp.Key + Environment.NewLine;
        }
      }
      if (cntNotFound == 0)
      {
        MessageBox.Show("OK, all sensors defined in TG-Hat are configured in Thermoguard as well.",
          "Info", MessageBoxButtons.OK, MessageBoxIcon.Information);
        return;
      }
      // The output path is the ini path with the file name "TG-Hat.ini" replaced.
      string fileOut = lanrorexHat.fnHatIni.Replace("TG-Hat.ini", "SensorsNotInSCX.txt");
      string beginMsg = (cntNotFound == 1 ? "sensor is" : cntNotFound.ToString() + " sensors are");
      string saveMsg = "This list was created " + LANROREX.myDTsOnAt() + "." + Environment.NewLine;
      string showMsg = beginMsg + " not configured in Thermoguard main program";
      saveMsg = saveMsg + showMsg;
      showMsg = showMsg + " (list saved to file " + LANROREX.quot(fileOut) + "):";
      saveMsg = saveMsg + ":" + Environment.NewLine + txtAll;
      showMsg = showMsg + Environment.NewLine + txtFew;
      if (cntNotFound > 20)
      {
        showMsg = showMsg + "... and " + (cntNotFound - 20).ToString() + " more ... (see file " + LANROREX.quot(fileOut) + ")";
      }
      LANROREX.StrToFile(saveMsg, fileOut, System.Text.Encoding.Default);
      MessageBox.Show(showMsg, "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// If a window titled GSThat.cLSSWinTitle is already open, it is restored and brought to the
    /// front; otherwise a new status form opens modelessly, so repeated clicks reuse one window.
    /// </summary>
    private void btnLastSensStat_Click(object sender, EventArgs e)
    {
      int hWnd = FindWindow(null, GSThat.cLSSWinTitle);
      if(hWnd == 0)
      {
        frmSensStat frm = new frmSensStat(lanrorexHat);
        frm.Show();
      }
      else
      {
        ShowWindow((IntPtr)hWnd, SW_SHOWNORMAL);
        SetForegroundWindow((IntPtr)hWnd);
      }
    }
  }
}
