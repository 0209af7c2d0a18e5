/*
 * Shows the eight relays of one device as buttons on a borderless window and lets the user switch
 * them. In normal mode the constructor subscribes to clsHat.myEvent, whose NewStat messages reach
 * the static RcvdNewStatus; it parses the status, ignores other IPs and redraws either fully
 * through RefreshUI or only the temperature and time. A 5-second ping timer marks the device
 * offline or sends clsHat.cWerda again when it comes back. In virtual mode a 500 ms timer builds a
 * status string from an ini entry and feeds it through the same RcvdNewStatus path. Button clicks
 * and the context menu send switch commands through the shared clsHat instance, and the window
 * position is saved per device in the current user's registry.
 */
namespace TG_Hat
{
    using log4net;
    using Microsoft.Win32;
    using System;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Threading;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Timer = System.Windows.Forms.Timer;

    /// <summary>
    /// Most state is static, so the static status handlers act on whichever instance the
    /// constructor stored last in fMain, and on its devNo.
    /// </summary>
    public class frmMain : Form
    {
        private const int SW_SHOWNORMAL = 1;
        /// <summary>
        /// Colour of a relay button whose relay is off. AllONOFF compares BackColor with it to tell
        /// whether a relay looks on or off.
        /// </summary>
        public Color defColON = Color.PaleGreen;
        private Color defColFont = Color.Black;
        private Color defColOFF = Color.FromArgb(0xe1, 0xe1, 0xe1);
        [DllImport("User32.dll")]
        private static extern int FindWindow(string lpClassName, string lpWindowName);
        private LANROREX lanrorex = new LANROREX();
        private static GSThat lanrorexHat;
        private const int HT_CAPTION = 2;
        /// <summary>
        /// Most recent parsed status, from any device. btn_Click, the context menu and noPass read
        /// it, so they depend on a status having arrived.
        /// </summary>
        private static clsHat.clsInvData currData;
        /// <summary>
        /// Last status that caused a full redraw. Null makes the next status redraw fully, and
        /// RefreshUI's error branch resets it for that reason.
        /// </summary>
        private static clsHat.clsInvData currDataOld = null;
        private static int devNo;
        private static frmMain fMain;
        private static Image img;
        private static clsHat hat = new clsHat();
        private IContainer components = null;
        private ContextMenuStrip contextMenuStrip1;
        /// <summary>
        /// Set on the first failed ping, so the offline display is drawn once per outage and the
        /// status query is sent again once, on recovery.
        /// </summary>
        private bool offlineState;
        private Panel pnl;
        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();
        private const int SW_RESTORE = 9;
        private const int SW_SHOWMAXIMIZED = 3;
        [DllImport("user32.dll")]
        private static extern int SendMessage(IntPtr hWnd, int Msg, int wParam, int lParam);
        [DllImport("user32.dll")]
        private static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);
        /// <summary>
        /// Ping timeout for timWatch_Tick, in milliseconds.
        /// </summary>
        private const int timeOutMsPing = 500;
        private Timer timVIRTUAL;
        private ToolTip toolTip;
        private const int WM_NCLBUTTONDOWN = 0xa1;

        /// <summary>
        /// Subscribes to device events only in normal mode; in virtual mode timVIRTUAL_Tick
        /// supplies all status data.
        /// </summary>
        public frmMain(GSThat _lanrorexHat, int _devNo)
        {
            fMain = this;
            lanrorexHat = _lanrorexHat;
            devNo = _devNo;
            if (!lanrorexHat.VIRTUALMODE)
            {
                clsHat.myEvent += new clsHat.MyEventHandler(new MyEventListener().doActionIfEventFired);
            }
            this.InitializeComponent();
        }

        /// <summary>
        /// Blinks one button while its Tag is 1. Each phase sets the colour through Invoke and then
        /// awaits the configured msON or msOFF. RefreshUI starts the loop, and only setting Tag to
        /// 0 ends it. The Tag is checked after each ON phase and at the top of the loop, so the
        /// loop can stop after either phase.
        /// </summary>
        private async void doFlash(Button btn, int relNo)
        {
            while (((int) btn.Tag) == 1)
            {
                this.pnl.Invoke(new MethodInvoker(delegate {
                    btn.BackColor = lanrorexHat.dDevices[devNo].arrRelays[relNo].relCol.colIDE;
                    btn.Refresh();
                }));
                await Task.Delay(lanrorexHat.dDevices[devNo].arrRelays[relNo].relFlashmode.msON);
                // Stopped: the colour RefreshUI set (OFF or steady ON) stays.
                if (((int) btn.Tag) == 0)
                {
                    break;
                }
                btn.Invoke(new MethodInvoker(delegate {
                    btn.BackColor = fMain.defColOFF;
                    btn.Refresh();
                }));
                await Task.Delay(lanrorexHat.dDevices[devNo].arrRelays[relNo].relFlashmode.msOFF);
            }
        }

        /// <summary>
        /// Linear search of pnl.Controls for the button named "btnR" plus the number. It returns
        /// null when none matches; callers pass 1 to 8, and all of those buttons exist.
        /// </summary>
        private Button GetBtn(int relNo)
        {
            foreach (Control c in this.pnl.Controls)
            {
                if ((c.GetType() == typeof(Button)) && ((c as Button).Name.Equals("btnR" + relNo.ToString())))
                {
                    return (c as Button);
                }
            }
            return null;
        }

        private string winEntry()
        {
            return "MonWin(" + Environment.UserDomainName + "_" + Environment.MachineName + ")";
        }

        /// <summary>
        /// Restores the position that frmMain_FormClosing saved as "Top,Left" in 96-DPI units,
        /// using GSTgraph.cp to convert back. A value of "120,340" sets Top from 120 and Left from
        /// 340. A missing value, or any parse error, leaves the default position.
        /// </summary>
        private void readSettings()
        {
            try
            {
                string str = LANROREX.GetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", GSThat.cRegPosPrefixStdMon + devNo.ToString());
                if (!string.IsNullOrEmpty(str))
                {
                    string[] strArray = str.Split(new char[] { ',' });
                    base.Top = GSTgraph.cp(this, Convert.ToInt32(strArray[0]));
                    base.Left = GSTgraph.cp(this, Convert.ToInt32(strArray[1]));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Counts relays 1 to 8 whose status is nonzero, so steady ON and both flash states (1, 2,
        /// 3) all count as on.
        /// </summary>
        private int cntRelON()
        {
            int num = 0;
            for (int i = 1; i <= 8; i++)
            {
                if (currData.RelStatus[i] != 0)
                {
                    num++;
                }
            }
            return num;
        }

        /// <summary>
        /// Toggles the relay from the last received status: status 0 sends 1, and statuses 1 to 3
        /// send 0. Any other value sends nothing. The relay number is the fifth character of the
        /// button name ("btnR3" gives 3), so this only works for single-digit names. Clicks do
        /// nothing in virtual mode.
        /// </summary>
        private void btn_Click(object sender, EventArgs e)
        {
            if (!lanrorexHat.VIRTUALMODE)
            {
                if (!noPass())
                {
                    int relNo = Convert.ToInt32((sender as Button).Name.Substring(4, 1));
                    switch (currData.RelStatus[relNo])
                    {
                        case 0:
                            hat.SwitchRelayONOFF(lanrorexHat.dDevices[devNo].IP, lanrorexHat.dDevices[devNo].UDPPortSend, 1, relNo, lanrorexHat.dDevices[devNo].usr, lanrorexHat.dDevices[devNo].pwd);
                            break;

                        case 1:
                        case 2:
                        case 3:
                            hat.SwitchRelayONOFF(lanrorexHat.dDevices[devNo].IP, lanrorexHat.dDevices[devNo].UDPPortSend, 0, relNo, lanrorexHat.dDevices[devNo].usr, lanrorexHat.dDevices[devNo].pwd);
                            break;
                    }
                }
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            base.Close();
        }

        private const string cNoteClick = "Click button to switch relay ON/OFF or right click button for more functions";

        private const string cNoteRestart = "Restart with parameter \"<hostname>,UDPsendPort,UDPreadPort <usr> <pwd>\"";

        /// <summary>
        /// Removes saved window positions for device numbers above devCount(). With 3 devices, an
        /// entry ending in 5 is deleted, while 1 to 3 are kept. Entries with the prefix but a
        /// non-numeric suffix are skipped.
        /// </summary>
        private void clrOldSettings()
        {
            string[] regKeyAllEntries = LANROREX.GetRegKeyAllEntries(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\");
            if (regKeyAllEntries != null)
            {
                for (int i = 0; i < regKeyAllEntries.Length; i++)
                {
                    string strVal = regKeyAllEntries[i];
                    if (strVal.StartsWith(GSThat.cRegPosPrefixStdMon))
                    {
                        int entryDevNo;
                        try
                        {
                            entryDevNo = Convert.ToInt32(strVal.Substring(GSThat.cRegPosPrefixStdMon.Length));
                        }
                        catch (Exception)
                        {
                            continue;
                        }
                        if (entryDevNo > lanrorexHat.devCount())
                        {
                            LANROREX.DelRegKeyEntry(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", GSThat.cRegPosPrefixStdMon + entryDevNo.ToString());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Tag is set to the int 0 here. The designer sets Tag to "", and RefreshUI, doFlash and
        /// AllONOFF read Tag as an int or compare it with "1", so this has to run before any status
        /// is drawn.
        /// </summary>
        private void ButtonsToDisabledState()
        {
            for (int i = 1; i <= 8; i++)
            {
                Button btn = this.GetBtn(i);
                btn.Tag = 0;
                btn.Text = "-";
                btn.Image = null;
                btn.BackColor = this.defColOFF;
                btn.Enabled = false;
            }
        }

        /// <summary>
        /// With ConditionalAttribute, calls to this method, including evaluation of their
        /// arguments, are left out unless DEBUG is defined.
        /// </summary>
        [Conditional("DEBUG")]
        private static void dbgi(string s)
        {
        }

        /// <summary>
        /// Saves Top and Left scaled to 96 DPI by cpTo96, so readSettings can restore the position
        /// under a different DPI setting.
        /// </summary>
        private void frmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            LANROREX.SetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", GSThat.cRegPosPrefixStdMon + devNo.ToString(), GSTgraph.cpTo96(this, base.Top).ToString() + "," + GSTgraph.cpTo96(this, base.Left).ToString());
        }

        /// <summary>
        /// The order matters. Buttons get their int Tags and disabled look before any status can
        /// arrive. img keeps the hidden picture box image to show on unused relays. Tooltips
        /// describe each relay's configured colour, label, flash timing and group.
        /// </summary>
        private void frmMain_Load(object sender, EventArgs e)
        {
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.clrOldSettings();
            img = this.pictureBox1.Image;
            this.timWatch.Enabled = false;
            this.timVIRTUAL.Enabled = false;
            this.lblNote.Visible = false;
            this.ButtonsToDisabledState();
            this.lblVer.Text = this.lanrorex.ShowVersion(false, false, false, false);
            this.readSettings();
            this.Text = lanrorexHat.dDevices[devNo].IP;
            for (int i = 1; i <= 8; i++)
            {
                GSThat.aRelay relay = lanrorexHat.dDevices[devNo].arrRelays[i];
                string flashInfo = string.Empty;
                if (relay.relFlashmode.name != "-")
                {
                    flashInfo = " (ON: " + relay.relFlashmode.msON.ToString() + "ms, OFF: " + relay.relFlashmode.msOFF.ToString() + "ms)";
                }
                this.toolTip.SetToolTip(GetBtn(i), "Color:\t\t" + relay.relCol.colName + Environment.NewLine + "Label:\t\t" + relay.relVerbName + Environment.NewLine
                    + "Flashmode:\t" + relay.relFlashmode.name + flashInfo + Environment.NewLine + "Group-Prio:\t" + relay.relGroupName + "-" + relay.relGroupPrio.ToString()
                    + Environment.NewLine + "Description:\t" + relay.relDescription);
            }
        }

        /// <summary>
        /// The window has no border, so a left press on the form, panel or labels is passed to
        /// Windows as a non-client press on the caption (WM_NCLBUTTONDOWN with HT_CAPTION), which
        /// lets the user drag the window.
        /// </summary>
        private void frmMain_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(this.Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// Normal mode starts listening on the device's listen port, sends clsHat.cWerda to its
        /// send port, runs one watch tick at once, then repeats every 5000 ms. Virtual mode moves
        /// the red label to where lblNote sits, since RefreshUI keeps lblNote hidden in that mode,
        /// and polls every 500 ms.
        /// </summary>
        private void frmMain_Shown(object sender, EventArgs e)
        {
            if (!lanrorexHat.VIRTUALMODE)
            {
                this.lblVIRTUALMODE.Visible = false;
                hat.StartUDPListener(lanrorexHat.dDevices[devNo].UDPPortListen);
                hat.SendUDP(lanrorexHat.dDevices[devNo].IP, lanrorexHat.dDevices[devNo].UDPPortSend, clsHat.cWerda);
                this.timWatch_Tick(this, null);
                this.timWatch.Enabled = true;
            }
            else
            {
                this.lblVIRTUALMODE.Visible = true;
                this.lblVIRTUALMODE.Left = fMain.lblNote.Left;
                this.timVIRTUAL_Tick(this, null);
                this.timVIRTUAL.Enabled = true;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. All eight relay buttons share btn_Click and contextMenuStrip1, and
        /// their names btnR1 to btnR8 are parsed by position elsewhere. timWatch runs every 5000 ms
        /// and timVIRTUAL every 500 ms.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmMain));
            this.contextMenuStrip1 = new ContextMenuStrip(this.components);
            this.mnuON = new ToolStripMenuItem();
            this.mnuONflash = new ToolStripMenuItem();
            this.mnuSep1 = new ToolStripSeparator();
            this.mnuOFF = new ToolStripMenuItem();
            this.mnuSep2 = new ToolStripSeparator();
            this.mnuALLON = new ToolStripMenuItem();
            this.mnuALLOFF = new ToolStripMenuItem();
            this.mnuSep3 = new ToolStripSeparator();
            this.mnuRelayStatusInfo = new ToolStripMenuItem();
            this.mnuShowLastLog = new ToolStripMenuItem();
            this.mnuShowLastSensorStatus = new ToolStripMenuItem();
            this.btnR8 = new Button();
            this.btnR7 = new Button();
            this.lblNote = new Label();
            this.btnR6 = new Button();
            this.lblDevInfo = new Label();
            this.btnR5 = new Button();
            this.btnClose = new Button();
            this.btnR4 = new Button();
            this.lblVer = new Label();
            this.btnR2 = new Button();
            this.btnR1 = new Button();
            this.btnR3 = new Button();
            this.pnl = new Panel();
            this.lblVIRTUALMODE = new Label();
            this.pictureBox1 = new PictureBox();
            this.timWatch = new Timer(this.components);
            this.toolTip = new ToolTip(this.components);
            this.timVIRTUAL = new Timer(this.components);
            this.contextMenuStrip1.SuspendLayout();
            this.pnl.SuspendLayout();
            ((ISupportInitialize) this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.contextMenuStrip1.ImageScalingSize = new Size(0x20, 0x20);
            this.contextMenuStrip1.Items.AddRange(new ToolStripItem[] { this.mnuON, this.mnuONflash, this.mnuSep1, this.mnuOFF, this.mnuSep2, this.mnuALLON, this.mnuALLOFF, this.mnuSep3, this.mnuRelayStatusInfo, this.mnuShowLastLog, this.mnuShowLastSensorStatus });
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new Size(0x131, 310);
            this.contextMenuStrip1.Opening += new CancelEventHandler(this.contextMenuStrip_Opening);
            this.mnuON.Name = "mnuON";
            this.mnuON.Size = new Size(0x130, 0x24);
            this.mnuON.Text = "ON (permanent)";
            this.mnuON.Click += new EventHandler(this.mnuONOFF_Click);
            this.mnuONflash.Name = "mnuONflash";
            this.mnuONflash.Size = new Size(0x130, 0x24);
            this.mnuONflash.Text = "ON (flash)";
            this.mnuONflash.Click += new EventHandler(this.mnuONflash_Click);
            this.mnuSep1.Name = "mnuSep1";
            this.mnuSep1.Size = new Size(0x12d, 6);
            this.mnuOFF.Name = "mnuOFF";
            this.mnuOFF.Size = new Size(0x130, 0x24);
            this.mnuOFF.Text = "OFF";
            this.mnuOFF.Click += new EventHandler(this.mnuONOFF_Click);
            this.mnuSep2.Name = "mnuSep2";
            this.mnuSep2.Size = new Size(0x12d, 6);
            this.mnuALLON.ForeColor = SystemColors.ControlText;
            this.mnuALLON.Name = "mnuALLON";
            this.mnuALLON.Size = new Size(0x130, 0x24);
            this.mnuALLON.Text = "All ON";
            this.mnuALLON.Click += new EventHandler(this.mnuALLON_Click);
            this.mnuALLOFF.ForeColor = SystemColors.ControlText;
            this.mnuALLOFF.Name = "mnuALLOFF";
            this.mnuALLOFF.Size = new Size(0x130, 0x24);
            this.mnuALLOFF.Text = "All OFF";
            this.mnuALLOFF.Click += new EventHandler(this.mnuALLOFF_Click);
            this.mnuSep3.Name = "mnuSep3";
            this.mnuSep3.Size = new Size(0x12d, 6);
            this.mnuRelayStatusInfo.Name = "mnuRelayStatusInfo";
            this.mnuRelayStatusInfo.Size = new Size(0x130, 0x24);
            this.mnuRelayStatusInfo.Text = "Relay Status Info";
            this.mnuRelayStatusInfo.Click += new EventHandler(this.mnuRelayStatusInfo_Click);
            this.mnuShowLastLog.Name = "mnuShowLastLog";
            this.mnuShowLastLog.Size = new Size(0x130, 0x24);
            this.mnuShowLastLog.Text = "Last Service Log File";
            this.mnuShowLastLog.Click += new EventHandler(this.mnuShowLastLog_Click);
            this.mnuShowLastSensorStatus.Name = "mnuShowLastSensorStatus";
            this.mnuShowLastSensorStatus.Size = new Size(0x130, 0x24);
            this.mnuShowLastSensorStatus.Text = "Last Sensor Status";
            this.mnuShowLastSensorStatus.Click += new EventHandler(this.mnuShowLastSensorStatus_Click);
            this.btnR8.ContextMenuStrip = this.contextMenuStrip1;
            this.btnR8.Font = new Font("Lucida Console", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnR8.Location = new Point(0x4a6, 60);
            this.btnR8.Margin = new Padding(4);
            this.btnR8.Name = "btnR8";
            this.btnR8.Size = new Size(160, 0x2c);
            this.btnR8.TabIndex = 9;
            this.btnR8.Tag = "";
            this.btnR8.Text = "-";
            this.btnR8.UseVisualStyleBackColor = true;
            this.btnR8.Click += new EventHandler(this.btn_Click);
            this.btnR7.ContextMenuStrip = this.contextMenuStrip1;
            this.btnR7.Font = new Font("Lucida Console", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnR7.Location = new Point(0x3fe, 60);
            this.btnR7.Margin = new Padding(4);
            this.btnR7.Name = "btnR7";
            this.btnR7.Size = new Size(160, 0x2c);
            this.btnR7.TabIndex = 8;
            this.btnR7.Tag = "";
            this.btnR7.Text = "-";
            this.btnR7.UseVisualStyleBackColor = true;
            this.btnR7.Click += new EventHandler(this.btn_Click);
            this.lblNote.AutoSize = true;
            this.lblNote.Font = new Font("Microsoft Sans Serif", 7.875f);
            this.lblNote.ForeColor = SystemColors.ControlText;
            this.lblNote.Location = new Point(10, 0x80);
            this.lblNote.Margin = new Padding(4, 0, 4, 0);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new Size(0x2cf, 0x19);
            this.lblNote.TabIndex = 10;
            this.lblNote.Text = cNoteClick;
            this.lblNote.MouseDown += new MouseEventHandler(this.frmMain_MouseDown);
            this.btnR6.BackColor = Color.White;
            this.btnR6.ContextMenuStrip = this.contextMenuStrip1;
            this.btnR6.Font = new Font("Lucida Console", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnR6.Location = new Point(0x356, 60);
            this.btnR6.Margin = new Padding(4);
            this.btnR6.Name = "btnR6";
            this.btnR6.Size = new Size(160, 0x2c);
            this.btnR6.TabIndex = 7;
            this.btnR6.Tag = "";
            this.btnR6.Text = "-";
            this.btnR6.UseVisualStyleBackColor = true;
            this.btnR6.Click += new EventHandler(this.btn_Click);
            this.lblDevInfo.AutoSize = true;
            this.lblDevInfo.Font = new Font("Microsoft Sans Serif", 7.875f);
            this.lblDevInfo.ForeColor = Color.Navy;
            this.lblDevInfo.Location = new Point(10, 20);
            this.lblDevInfo.Margin = new Padding(4, 0, 4, 0);
            this.lblDevInfo.Name = "lblDevInfo";
            this.lblDevInfo.Size = new Size(0, 0x19);
            this.lblDevInfo.TabIndex = 0;
            this.lblDevInfo.MouseDown += new MouseEventHandler(this.frmMain_MouseDown);
            this.btnR5.ContextMenuStrip = this.contextMenuStrip1;
            this.btnR5.Font = new Font("Lucida Console", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnR5.Location = new Point(0x2ae, 60);
            this.btnR5.Margin = new Padding(4);
            this.btnR5.Name = "btnR5";
            this.btnR5.Size = new Size(160, 0x2c);
            this.btnR5.TabIndex = 6;
            this.btnR5.Tag = "";
            this.btnR5.Text = "-";
            this.btnR5.UseVisualStyleBackColor = true;
            this.btnR5.Click += new EventHandler(this.btn_Click);
            this.btnClose.Font = new Font("Microsoft Sans Serif", 7.875f, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.btnClose.Location = new Point(0x4a6, 0x76);
            this.btnClose.Margin = new Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(160, 0x2c);
            this.btnClose.TabIndex = 11;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            this.btnR4.ContextMenuStrip = this.contextMenuStrip1;
            this.btnR4.Font = new Font("Lucida Console", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnR4.Location = new Point(0x206, 60);
            this.btnR4.Margin = new Padding(4);
            this.btnR4.Name = "btnR4";
            this.btnR4.Size = new Size(160, 0x2c);
            this.btnR4.TabIndex = 5;
            this.btnR4.Tag = "";
            this.btnR4.Text = "-";
            this.btnR4.UseVisualStyleBackColor = true;
            this.btnR4.Click += new EventHandler(this.btn_Click);
            this.lblVer.Font = new Font("Microsoft Sans Serif", 7.875f);
            this.lblVer.ForeColor = SystemColors.ControlText;
            this.lblVer.Location = new Point(0x492, 20);
            this.lblVer.Margin = new Padding(4, 0, 4, 0);
            this.lblVer.Name = "lblVer";
            this.lblVer.RightToLeft = RightToLeft.No;
            this.lblVer.Size = new Size(0xb8, 0x19);
            this.lblVer.TabIndex = 1;
            this.lblVer.Text = "@runtime";
            this.lblVer.TextAlign = ContentAlignment.TopRight;
            this.lblVer.MouseDown += new MouseEventHandler(this.frmMain_MouseDown);
            this.btnR2.ContextMenuStrip = this.contextMenuStrip1;
            this.btnR2.Font = new Font("Lucida Console", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnR2.Location = new Point(0xb6, 60);
            this.btnR2.Margin = new Padding(4);
            this.btnR2.Name = "btnR2";
            this.btnR2.Size = new Size(160, 0x2c);
            this.btnR2.TabIndex = 3;
            this.btnR2.Tag = "";
            this.btnR2.Text = "-";
            this.btnR2.UseVisualStyleBackColor = true;
            this.btnR2.Click += new EventHandler(this.btn_Click);
            this.btnR1.ContextMenuStrip = this.contextMenuStrip1;
            this.btnR1.Font = new Font("Lucida Console", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnR1.Location = new Point(14, 60);
            this.btnR1.Margin = new Padding(4);
            this.btnR1.Name = "btnR1";
            this.btnR1.Size = new Size(160, 0x2c);
            this.btnR1.TabIndex = 2;
            this.btnR1.Tag = "";
            this.btnR1.Text = "-";
            this.btnR1.UseVisualStyleBackColor = true;
            this.btnR1.Click += new EventHandler(this.btn_Click);
            this.btnR3.ContextMenuStrip = this.contextMenuStrip1;
            this.btnR3.Font = new Font("Lucida Console", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.btnR3.Location = new Point(350, 60);
            this.btnR3.Margin = new Padding(4);
            this.btnR3.Name = "btnR3";
            this.btnR3.Size = new Size(160, 0x2c);
            this.btnR3.TabIndex = 4;
            this.btnR3.Tag = "";
            this.btnR3.Text = "-";
            this.btnR3.UseVisualStyleBackColor = true;
            this.btnR3.Click += new EventHandler(this.btn_Click);
            this.pnl.BackColor = Color.White;
            this.pnl.Controls.Add(this.lblVIRTUALMODE);
            this.pnl.Controls.Add(this.pictureBox1);
            this.pnl.Controls.Add(this.btnR3);
            this.pnl.Controls.Add(this.btnR1);
            this.pnl.Controls.Add(this.btnR2);
            this.pnl.Controls.Add(this.lblVer);
            this.pnl.Controls.Add(this.btnR4);
            this.pnl.Controls.Add(this.btnClose);
            this.pnl.Controls.Add(this.btnR5);
            this.pnl.Controls.Add(this.lblDevInfo);
            this.pnl.Controls.Add(this.btnR6);
            this.pnl.Controls.Add(this.lblNote);
            this.pnl.Controls.Add(this.btnR7);
            this.pnl.Controls.Add(this.btnR8);
            this.pnl.Dock = DockStyle.Fill;
            this.pnl.Location = new Point(0, 0);
            this.pnl.Margin = new Padding(4);
            this.pnl.Name = "pnl";
            this.pnl.Size = new Size(0x550, 0xb2);
            this.pnl.TabIndex = 14;
            this.pnl.MouseDown += new MouseEventHandler(this.frmMain_MouseDown);
            this.lblVIRTUALMODE.AutoSize = true;
            this.lblVIRTUALMODE.Font = new Font("Microsoft Sans Serif", 7.875f, FontStyle.Bold, GraphicsUnit.Point, 0);
            this.lblVIRTUALMODE.ForeColor = Color.Red;
            this.lblVIRTUALMODE.Location = new Point(0x367, 0x80);
            this.lblVIRTUALMODE.Margin = new Padding(4, 0, 4, 0);
            this.lblVIRTUALMODE.Name = "lblVIRTUALMODE";
            this.lblVIRTUALMODE.Size = new Size(0x111, 0x19);
            this.lblVIRTUALMODE.TabIndex = 13;
            this.lblVIRTUALMODE.Text = "+++ VIRTUAL MODE +++";
            this.pictureBox1.Image = (Image) resources.GetObject("pictureBox1.Image");
            this.pictureBox1.Location = new Point(0x2d5, 12);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(0x21, 0x1b);
            this.pictureBox1.TabIndex = 12;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.Visible = false;
            this.timWatch.Interval = 0x1388;
            this.timWatch.Tick += new EventHandler(this.timWatch_Tick);
            this.toolTip.Popup += new PopupEventHandler(this.toolTip_Popup);
            this.timVIRTUAL.Interval = 500;
            this.timVIRTUAL.Tick += new EventHandler(this.timVIRTUAL_Tick);
            base.AutoScaleDimensions = new SizeF(192f, 192f);
            base.AutoScaleMode = AutoScaleMode.Dpi;
            this.BackColor = Color.White;
            base.ClientSize = new Size(0x550, 0xb2);
            base.Controls.Add(this.pnl);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Icon = (Icon) resources.GetObject("$this.Icon");
            base.Margin = new Padding(4);
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "frmMain";
            this.Text = "@runtime";
            base.FormClosing += new FormClosingEventHandler(this.frmMain_FormClosing);
            base.Load += new EventHandler(this.frmMain_Load);
            base.Shown += new EventHandler(this.frmMain_Shown);
            base.MouseDown += new MouseEventHandler(this.frmMain_MouseDown);
            this.contextMenuStrip1.ResumeLayout(false);
            this.pnl.ResumeLayout(false);
            this.pnl.PerformLayout();
            ((ISupportInitialize) this.pictureBox1).EndInit();
            base.ResumeLayout(false);
        }

        /// <summary>
        /// Entry point for every status string, whether from the device event or from
        /// timVIRTUAL_Tick. noPass runs before the IP filter, so a password reply shows its message
        /// box whichever device sent it. A status with the same relay string as the last full
        /// redraw only updates temperature and time.
        /// </summary>
        private static void RcvdNewStatus(string sInv)
        {
            currData = clsHat.InventoryStringToData(sInv);
            if (!noPass())
            {
                if (currData.IP.Equals(lanrorexHat.dDevices[devNo].IP))
                {
                    if (currDataOld == null)
                    {
                        currDataOld = new clsHat.clsInvData();
                    }
                    else if (currData.RelStatusAsString.Equals(currDataOld.RelStatusAsString))
                    {
                        RefreshTemperatureAndStatusTimeOnly(currData);
                        return;
                    }
                    currDataOld = currData;
                    RefreshUI(currData, "noError");
                }
            }
        }

        /// <summary>
        /// Updates only the temperature and timestamp in the existing device line, so the buttons,
        /// and any doFlash loops already running, are left alone.
        /// </summary>
        private static void RefreshTemperatureAndStatusTimeOnly(clsHat.clsInvData data)
        {
            if (data != null)
            {
                // Relies on the text built in RefreshUI. "Device #n / ip / host / temp / fw /
                // @time" splits on '/' into at most six parts, with the temperature at index 3
                // and the whole time, whose date may hold '/', in the last. The "No data." texts
                // contain no '/', so they are left as they are. Index 3 holds only while the IP
                // and host name contain no '/'.
                string[] strArray = fMain.lblDevInfo.Text.Split(new char[] { '/' }, 6);
                if (strArray.Length > 3)
                {
                    strArray[3] = " " + data.Temperature + " ";
                    string str = string.Empty;
                    // Rejoins the parts with '/', which puts a '/' in front of the first part.
                    // TrimStart removes it. Each part keeps its own surrounding spaces, so the " /
                    // " spacing is preserved.
                    for (int i = 0; i <= (strArray.Length - 1); i++)
                    {
                        if (strArray[i].Contains("@"))
                        {
                            strArray[i] = " @" + DateTime.Now.ToString();
                        }
                        str = str + "/" + strArray[i];
                    }
                    str = str.TrimStart(new char[] { '/' });
                    fMain.lblDevInfo.Text = str;
                    fMain.Refresh();
                }
            }
        }

        /// <summary>
        /// Has two modes. A null or empty sErr, or cUDPPortErr, shows a red "No data." line,
        /// disables all buttons and clears currDataOld. Any other sErr with non-null data redraws
        /// the device line and all eight buttons from data. Passing null data with a normal sErr
        /// does nothing.
        /// </summary>
        private static void RefreshUI(clsHat.clsInvData data, string sErr = "noError")
        {
            if (string.IsNullOrEmpty(sErr) || sErr.Equals(clsHat.cUDPPortErr))
            {
                fMain.lblDevInfo.ForeColor = Color.Red;
                fMain.lblDevInfo.Font = new Font(fMain.lblDevInfo.Font, FontStyle.Bold);
                fMain.lblDevInfo.Text = "No data. ";
                // An empty sErr means the device did not answer a ping, and lblNote is hidden.
                // cUDPPortErr means it pinged but sent no status, so lblNote shows the restart
                // syntax instead.
                if (string.IsNullOrEmpty(sErr))
                {
                    fMain.lblDevInfo.Text += "Check device " + LANROREX.quot(lanrorexHat.dDevices[devNo].IP);
                    fMain.lblNote.Visible = false;
                }
                else
                {
                    fMain.lblDevInfo.Text += "Are UDP ports " + lanrorexHat.dDevices[devNo].UDPPortSend.ToString() + " (send) and " + lanrorexHat.dDevices[devNo].UDPPortListen.ToString() + " (listen) correct?";
                    fMain.lblNote.Text = cNoteRestart;
                    fMain.lblNote.Visible = true;
                }
                fMain.ButtonsToDisabledState();
                currDataOld = null;
            }
            else if (data != null)
            {
                fMain.lblDevInfo.ForeColor = Color.Navy;
                fMain.lblDevInfo.Font = new Font(fMain.lblDevInfo.Font, FontStyle.Regular);
                fMain.lblDevInfo.Text = "Device #" + devNo.ToString() + " / " + data.IP + " / " + data.Hostname + " / " + data.Temperature + " / " + data.FWversion + " / @" + DateTime.Now.ToString();
                fMain.lblNote.Text = cNoteClick;
                // A visible lblNote is what tells timWatch_Tick that a status has arrived. It
                // stays hidden in virtual mode, where timWatch does not run.
                fMain.lblNote.Visible = !lanrorexHat.VIRTUALMODE;
                for (int i = 1; i <= 8; i++)
                {
                    Button btn = fMain.GetBtn(i);
                    // Relays whose configured colour name is cNotInUse get a disabled button that
                    // shows the image instead of text.
                    bool inUse = lanrorexHat.dDevices[devNo].arrRelays[i].relCol.colName != GSThat.cNotInUse;
                    btn.Enabled = inUse;
                    if (!inUse)
                    {
                        btn.Text = string.Empty;
                        btn.Image = img;
                    }
                    else
                    {
                        btn.Text = lanrorexHat.dDevices[devNo].arrRelays[i].relVerbName;
                        btn.Image = null;
                        switch (data.RelStatus[i])
                        {
                            case 0:
                                // Setting Tag to 0 is what stops a running doFlash loop for this
                                // button (here and for a steady ON).
                                btn.Tag = 0;
                                btn.BackColor = fMain.defColOFF;
                                break;

                            case 1:
                                btn.Tag = 0;
                                btn.BackColor = lanrorexHat.dDevices[devNo].arrRelays[i].relCol.colIDE;
                                break;

                            case 2:
                            case 3:
                                // With no flash mode configured ("-"), continue leaves Tag and
                                // colour as they were and also skips btn.Refresh for this button.
                                if (lanrorexHat.dDevices[devNo].arrRelays[i].relFlashmode.name == "-")
                                {
                                    continue;
                                }
                                // Starts a blink loop only when none is running for this button.
                                // Later statuses that still say flashing leave the running loop
                                // alone.
                                if (((int) btn.Tag) == 0)
                                {
                                    btn.Tag = 1;
                                    fMain.doFlash(btn, i);
                                }
                                break;
                        }
                    }
                    btn.Refresh();
                }
            }
        }

        /// <summary>
        /// Reads the device's relay string from the ini section for virtual status. It must have at
        /// least 8 characters, one status digit per relay: "10200000" gives Nr.1,1, Nr.2,0, Nr.3,2
        /// and the rest 0. It wraps them in a colon-separated inventory string with this device's
        /// IP and fixed values for the other fields. An empty or missing entry changes nothing. A
        /// shorter string makes Substring throw, and the catch shows the "No data." state.
        /// </summary>
        private void timVIRTUAL_Tick(object sender, EventArgs e)
        {
            string relStat = lanrorexHat.iniClientInfo.ReadStr(GSThat.secStatForVirtual, "Device#" + devNo.ToString(), null, 0xff, true);
            if (!string.IsNullOrEmpty(relStat))
            {
                try
                {
                    string sInv = "NET-PwrCtrl:VIRTUALDEV#" + devNo.ToString("00") + "  :" + lanrorexHat.dDevices[devNo].IP;
                    sInv = sInv + ":1.1.1.1:2.2.2.2:3.3.3.3.3.3:Nr.1," + relStat.Substring(0, 1) + ":Nr.2," + relStat.Substring(1, 1) + ":Nr.3," + relStat.Substring(2, 1) + ":Nr.4," + relStat.Substring(3, 1) + ":Nr.5," + relStat.Substring(4, 1) + ":Nr.6," + relStat.Substring(5, 1) + ":Nr.7," + relStat.Substring(6, 1) + ":Nr.8," + relStat.Substring(7, 1);
                    sInv += ":0:80:IO-1,0,0:IO-2,0,0:IO-3,0,0:IO-4,0,0:IO-5,0,0:IO-6,0,0:IO-7,0,0:IO-8,0,0:xx.x°C:NET-PWRCTRL_0x.y:h:n:xor:";
                    RcvdNewStatus(sInv);
                }
                catch (Exception exception)
                {
                    Trace.WriteLine("!Err EVDEFEN-HatMon: Exception in timVIRTUAL_Tick: " + LANROREX.msgEx(exception));
                    RefreshUI(null, string.Empty);
                }
            }
        }

        /// <summary>
        /// One ping per tick with a 500 ms timeout. A failure draws the offline state once. When
        /// pings succeed again, the status query is sent once more. While pinging works but lblNote
        /// is still hidden, meaning no status has been drawn since start or since going offline,
        /// the UDP port message is shown; that in turn makes lblNote visible, so it is shown only
        /// once.
        /// </summary>
        private void timWatch_Tick(object sender, EventArgs e)
        {
            if (!hat.IsHostPingable(lanrorexHat.dDevices[devNo].IP, timeOutMsPing))
            {
                if (!this.offlineState)
                {
                    RefreshUI(null, string.Empty);
                    this.offlineState = true;
                }
            }
            else
            {
                if (this.offlineState)
                {
                    this.offlineState = false;
                    hat.SendUDP(lanrorexHat.dDevices[devNo].IP, lanrorexHat.dDevices[devNo].UDPPortSend, clsHat.cWerda);
                }
                if (!lblNote.Visible)
                {
                    RefreshUI(null, clsHat.cUDPPortErr);
                }
            }
        }

        /// <summary>
        /// The title number is the last character of the button name, so "btnR5" gives "Relay #5".
        /// Tooltips are set only on the relay buttons, so the cast sees only those.
        /// </summary>
        private void toolTip_Popup(object sender, PopupEventArgs e)
        {
            Button b = (Button)e.AssociatedControl;
            toolTip.ToolTipTitle = "Relay #" + b.Name[b.Name.Length - 1].ToString();
        }

        #region MnuFunctions
        private void mnuALLOFF_Click(object sender, EventArgs e)
        {
            AllONOFF(0);
        }

        private void mnuALLON_Click(object sender, EventArgs e)
        {
            AllONOFF(1);
        }

        /// <summary>
        /// The relay number comes from the button the context menu opened on. The flash timing sent
        /// is that relay's configured msON and msOFF.
        /// </summary>
        private void mnuONflash_Click(object sender, EventArgs e)
        {
            int relNo = Convert.ToInt32(((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl.Name.Substring(4, 1));
            hat.SwitchRelayFlashON(lanrorexHat.dDevices[devNo].IP, lanrorexHat.dDevices[devNo].UDPPortSend, relNo, lanrorexHat.dDevices[devNo].arrRelays[relNo].relFlashmode.msON, lanrorexHat.dDevices[devNo].arrRelays[relNo].relFlashmode.msOFF, lanrorexHat.dDevices[devNo].usr, lanrorexHat.dDevices[devNo].pwd);
        }

        /// <summary>
        /// Both the ON and the OFF item reuse btn_Click's toggle. contextMenuStrip_Opening enables
        /// only the item that matches the current status, so the toggle does what the item says.
        /// </summary>
        private void mnuONOFF_Click(object sender, EventArgs e)
        {
            Control ctr = ((sender as ToolStripMenuItem).GetCurrentParent() as ContextMenuStrip).SourceControl;
            btn_Click(ctr, e);
        }

        /// <summary>
        /// Brings an existing info window for this device to the front, found by its title plus the
        /// device number. Otherwise it stores the device number in the device record and opens a
        /// new window.
        /// </summary>
        private void mnuRelayStatusInfo_Click(object sender, EventArgs e)
        {
            int hWnd = FindWindow(null, GSThat.cRelInfoTitle + devNo.ToString());
            if (hWnd != 0)
            {
                SetForegroundWindow((IntPtr)hWnd);
            }
            else
            {
                lanrorexHat.dDevices[devNo].Number = devNo;
                new frmRelInfo(lanrorexHat, lanrorexHat.dDevices[devNo]).Show();
            }
        }

        /// <summary>
        /// Both the log file path and the viewer program come from the client ini file. A non-empty
        /// return from StartProgr is treated as an error text and shown.
        /// </summary>
        private void mnuShowLastLog_Click(object sender, EventArgs e)
        {
            string logFile = lanrorexHat.iniClientInfo.ReadStr(GSThat.secLogFiles, GSThat.cSvcName, null, 0xff, true);
            string err = LANROREX.StartProgr(lanrorexHat.iniClientInfo.ReadStr(GSThat.secLogViewer, "App", null, 0xff, true), LANROREX.quot(logFile), -2);
            if (!string.IsNullOrEmpty(err))
            {
                MessageBox.Show(err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// SW_SHOWNORMAL restores the existing window if it was minimized, before it is brought to
        /// the front.
        /// </summary>
        private void mnuShowLastSensorStatus_Click(object sender, EventArgs e)
        {
            int hWnd = FindWindow(null, GSThat.cLSSWinTitle);
            if (hWnd != 0)
            {
                ShowWindow((IntPtr)hWnd, SW_SHOWNORMAL);
                SetForegroundWindow((IntPtr)hWnd);
            }
            else
            {
                new frmSensStat(lanrorexHat).Show();
            }
        }
        #endregion

        /// <summary>
        /// Sends one command per relay that needs it, 100 ms apart, on the UI thread under a wait
        /// cursor, so 8 relays take at least 800 ms. For OFF: any button whose Tag is "1"
        /// (flashing, even during its grey phase), or any in-use relay whose button is not
        /// defColOFF. For ON: only in-use relays whose button is defColOFF. Example: relay 2 steady
        /// on and relay 5 off, All ON sends only relay 5.
        /// </summary>
        private void AllONOFF(byte onOff)
        {
            Cursor.Current = Cursors.WaitCursor;
            for (int i = 1; i <= 8; i++)
            {
                Button b = this.GetBtn(i);
                if (((b.Tag.ToString() == "1") && (onOff == 0)) || ((lanrorexHat.dDevices[devNo].arrRelays[i].relCol.colName != GSThat.cNotInUse) && ((onOff != 0) || (b.BackColor != this.defColOFF)) && ((onOff != 1) || (b.BackColor == this.defColOFF))))
                {
                    hat.SwitchRelayONOFF(lanrorexHat.dDevices[devNo].IP, lanrorexHat.dDevices[devNo].UDPPortSend, onOff, i, lanrorexHat.dDevices[devNo].usr, lanrorexHat.dDevices[devNo].pwd);
                    Thread.Sleep(100);
                }
            }
            Application.DoEvents();
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Cancelled for non-button sources, or when the last status was a password error.
        /// Otherwise item texts carry the relay number and the items are enabled from the last
        /// status. Flash needs msON of at least 250 ms and a relay that is currently off. All ON
        /// and All OFF are disabled when 8 or 0 relays are on. In virtual mode only the info items
        /// stay visible.
        /// </summary>
        private void contextMenuStrip_Opening(object sender, CancelEventArgs e)
        {
            ContextMenuStrip strip = sender as ContextMenuStrip;
            Control sourceControl = strip.SourceControl;
            if (sourceControl.GetType() != typeof(Button))
            {
                e.Cancel = true;
            }
            else if (noPass())
            {
                e.Cancel = true;
            }
            else
            {
                string str = ((Button) sourceControl).Name.Substring(4, 1);
                int index = Convert.ToInt32(str);
                this.mnuON.Enabled = currData.RelStatus[index] == 0;
                this.mnuON.Text = "ON #" + str + ", permanent";
                this.mnuON.Visible = !lanrorexHat.VIRTUALMODE;
                string name = lanrorexHat.dDevices[devNo].arrRelays[index].relFlashmode.name;
                bool canFlash = lanrorexHat.dDevices[devNo].arrRelays[index].relFlashmode.msON >= 250;
                if (canFlash)
                {
                    this.mnuONflash.Text = "ON #" + str + ", flash (" + name + ")";
                }
                else
                {
                    this.mnuONflash.Text = "ON #" + str + ", (no flash configured)";
                }
                this.mnuONflash.Enabled = canFlash && this.mnuON.Enabled;
                this.mnuONflash.Visible = !lanrorexHat.VIRTUALMODE;
                this.mnuOFF.Enabled = currData.RelStatus[index] != 0;
                this.mnuOFF.Text = "OFF #" + str;
                this.mnuOFF.Visible = !lanrorexHat.VIRTUALMODE;
                switch (this.cntRelON())
                {
                    case 0:
                        this.mnuALLOFF.Enabled = false;
                        this.mnuALLON.Enabled = true;
                        break;

                    case 8:
                        this.mnuALLOFF.Enabled = true;
                        this.mnuALLON.Enabled = false;
                        break;

                    default:
                        this.mnuALLOFF.Enabled = true;
                        this.mnuALLON.Enabled = true;
                        break;
                }
                this.mnuALLOFF.Visible = !lanrorexHat.VIRTUALMODE;
                this.mnuALLON.Visible = !lanrorexHat.VIRTUALMODE;
                this.mnuSep1.Visible = !lanrorexHat.VIRTUALMODE;
                this.mnuSep2.Visible = !lanrorexHat.VIRTUALMODE;
                this.mnuSep3.Visible = !lanrorexHat.VIRTUALMODE;
            }
        }

        /// <summary>
        /// Shows an error box each time it returns true, so every caller that checks it also
        /// reports the error.
        /// </summary>
        private static bool noPass()
        {
            if (currData.Intro.Equals(clsHat.cNoPass))
            {
                MessageBox.Show("Password error (wrong password?)", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return true;
            }
            return false;
        }

        #region MenuItems
        private ToolStripMenuItem mnuALLOFF;
        private ToolStripMenuItem mnuALLON;
        private ToolStripMenuItem mnuOFF;
        private ToolStripMenuItem mnuON;
        private ToolStripMenuItem mnuONflash;
        private ToolStripSeparator mnuSep1;
        private ToolStripSeparator mnuSep2;
        private ToolStripSeparator mnuSep3;
        private ToolStripMenuItem mnuRelayStatusInfo;
        private ToolStripMenuItem mnuShowLastLog;
        private ToolStripMenuItem mnuShowLastSensorStatus;

        #endregion MenuItems

        #region Controls
        private Button btnR8;
        private Button btnR7;
        private Label lblNote;
        private Button btnR6;
        private Label lblDevInfo;
        private Button btnR5;
        private Button btnClose;
        private Button btnR4;
        private Label lblVer;
        private Button btnR2;
        private Button btnR1;
        private Button btnR3;
        private Timer timWatch;
        private PictureBox pictureBox1;
        private Label lblVIRTUALMODE;
        #endregion Controls

        /// <summary>
        /// Routes device events: NewStat messages go to RcvdNewStatus, and all others only to the
        /// DEBUG-only dbgi.
        /// </summary>
        private class MyEventListener
        {
            public void doActionIfEventFired(object o, clsHat.MyEventArgs e)
            {
                if (e.msgCls == clsHat.msgClass.NewStat)
                {
                    frmMain.RcvdNewStatus(e.msgTxt);
                }
                else
                {
                    frmMain.dbgi("#" + e.msgTxt);
                }
            }
        }
    }
}
