/*
 * Shows a live status table for the sensors listed in lanrorexHat.dSensors, with a colour-coded
 * summary of counts per status class. Load sets the scx path, loads sensors if none are present
 * yet, and restores the window position and sort from the registry. It then calls initStats,
 * builds the rows in ShowBaseSet, fills them once with RefreshSensStatus, applies the saved sort
 * and starts the timer. Each tick calls RefreshSensStatus again, which re-reads the last-status
 * ini section, updates row text, tags and colours, and counts rows into the shared stats array.
 * FormClosing writes the position and sort back for the next Load.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TG_Hat
{
    public class frmSensStat : Form
    {
        private clsSCX          scx;
        private GSThat          lanrorexHat;
        private clsLstVwCommon  lvc;
        /// <summary>
        /// One entry per status class; its ranking equals its index in stats and the value
        /// RefreshSensStatus stores in item.Tag.
        /// </summary>
        private class aStat
        {
            public int          ranking;
            public Label        sumLbl;
            public string       lblPrefix;
            public Color        colFG;
            public Color        colBG;
            public int          cnt;
        }
        /// <summary>
        /// Indexed by item.Tag (0..4); the entries stay null until initStats runs, and
        /// RefreshSensStatus dereferences them, so initStats must come first.
        /// </summary>
        private aStat[]         stats           = new aStat[5];
        /// <summary>
        /// Fallback sort used when the registry has no saved value.
        /// </summary>
        private SortOrder       savSortOrder    = SortOrder.Descending;
        private int             savSortCol      = 0;
        //
        private const string cIsSwitch          = "(Switch)";
        private const string cIsRelayChanPrefix = "(Relay";

        //  -----

        public Dictionary<string, string>   dSensSelected   = new Dictionary<string, string>();

        private IContainer      components;
        private StatusStrip     statusStrip1;
        private ListView        lstView;
        private ColumnHeader    columnHeader0;
        private ColumnHeader    columnHeader1;
        private ColumnHeader    columnHeader2;
        private ColumnHeader    columnHeader3;
        private ColumnHeader    columnHeader4;
        private ColumnHeader    columnHeader5;
        private ColumnHeader    columnHeader6;
        private ColumnHeader    columnHeader7;
        private ColumnHeader    columnHeader8;
        private Button          btnClose;
        private Timer           timRefresh;
        private Label           lblLblSortOrder;
        private Label           lblSortOrder;
        private Panel           pnlSummary;
        private Panel           pnlLstView;
        private Panel           pnlBott;
        private Label           lblSumR;
        private Label           lblSumY;
        private Label           lblSumG;
        private Label           lblSumOld;
        private Label           lblSumE;

        /// <summary>
        /// Binds each status class to its summary label by reference, so RefreshSensStatus changes
        /// the visible labels directly; lblSumG is hidden by the designer, so the Tag 0 count is
        /// kept but not displayed.
        /// </summary>
        private void initStats()
        {
            stats[4] = new aStat { ranking = 4,
                                   sumLbl = lblSumOld, lblPrefix = "",
                                   colFG = Color.Black, colBG = Color.Tan, cnt = 0 };
            stats[3] = new aStat { ranking = 3,
                                   sumLbl = lblSumE, lblPrefix = "",
                                   colFG = Color.Black, colBG = Color.FromArgb(252, 180, 253), cnt = 0 };
            stats[2] = new aStat { ranking = 2,
                                   sumLbl = lblSumR, lblPrefix = "",
                                   colFG = Color.Black, colBG = Color.FromArgb(255, 128, 160), cnt = 0 };
            stats[1] = new aStat { ranking = 1,
                                   sumLbl = lblSumY, lblPrefix = "",
                                   colFG = Color.Black, colBG = Color.FromArgb(245, 245, 128), cnt = 0 };
            stats[0] = new aStat { ranking = 0,
                                   lblPrefix = "", sumLbl = lblSumG,
                                   colFG = Color.Navy, colBG = Color.White, cnt = 0 };
        }

        /// <summary>
        /// lstView exists only after InitializeComponent, so the list helper must be created after
        /// it.
        /// </summary>
        public frmSensStat(GSThat _lanrorexHat)
        {
            InitializeComponent();
            lstView.DoubleBuffering(true);
            lvc     = new clsLstVwCommon(lstView);
            lanrorexHat  = _lanrorexHat;
        }

        /// <summary>
        /// Rebuilds all rows from a fresh read of the scx file; the column order written here (0
        /// status, 1 label, 2 location, 3 full status, then limits, source, IP, description) is
        /// what RefreshSensStatus relies on when it reads SubItems[1] and SubItems[3].
        /// </summary>
        private void ShowBaseSet()
        {
            lstView.Items.Clear();
            // improve performance by disabling UI updates
            lstView.BeginUpdate();
            // fill the list
            scx = new clsSCX(lanrorexHat.fnSCX);
            scx.ReadAll();
            foreach (var sens in lanrorexHat.dSensors)
            {
                // Sensors missing from the scx data get no row at all.
                if (scx.allSensors.ContainsKey(sens.Key))
                {
                    clsSCX.aSensor a = scx.GetSensorByLabel(sens.Key);
                    // Status and full status start as "n/a" until the first RefreshSensStatus
                    // fills them.
                    var item = lstView.Items.Add("n/a");
                    item.SubItems.Add(a.Label);
                    item.SubItems.Add(a.Location);
                    item.SubItems.Add("n/a");
                    //
                    // Create LoLimit, HiLimit if we have one
                    if (a.IsSwitch == 1)
                    {
                        item.SubItems.Add(cIsSwitch);
                        item.SubItems.Add(cIsSwitch);
                    }
                    else if (a.AlarmChanR1 == 1
                                || a.AlarmChanR2 == 1)
                    {
                        string  relayLabel  = frmSensStat.cIsRelayChanPrefix;

                        // R1 wins when both flags are set, e.g. R1=1 and R2=1 gives "(Relay#1)".
                        if (a.AlarmChanR1 == 1)
                            relayLabel  += "#1)";
                        else
                            relayLabel  += "#2)";

                        item.SubItems.Add(relayLabel);
                        item.SubItems.Add(relayLabel);
                    }
                    else
                    {
                        string  u   = scx.getUnit(a);
                        item.SubItems.Add(LANROREX.fmtVal(a.LoLimitDeg) + " " + u);
                        item.SubItems.Add(LANROREX.fmtVal(a.HiLimitDeg) + " " + u);
                    }
                    //
                    // get polling source
                    item.SubItems.Add(scx.scxPort2Str(a.SCPort));
                    item.SubItems.Add(a.IPAddr);
                    item.SubItems.Add(a.Description);
                }
            }

            lstView.EndUpdate();
        }

        /// <summary>
        /// Returns before the counters are reset if the section cannot be read, so rows, counts and
        /// summary labels keep their previous values.
        /// </summary>
        private void RefreshSensStatus(bool doNotSort = false)
        {
            // Case-insensitive keys, so row labels match section entries regardless of case.
            Dictionary<string, string> dSensLastStatus =
                new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // [LASTSENSORSTATUS] section contains Label | Last Status
            if (!lanrorexHat.iniLastStatus.GetSection(GSThat.secLastSensStat, dSensLastStatus, 0, true))
            {
                return;
            }
            // we have the most recent data, process it and update the UI
            // find the Listview items for Status and LastStatus text,
            // update status and refresh row's forecolor and backcolor
            // prepare for global stats
            for (int i = 0; i < stats.Length; i++) // reset counters first
                stats[i].cnt = 0;

            lstView.BeginUpdate();
            bool    anyStatusChanges    = false;
            bool    anyLstStatChanges   = false;
            foreach (ListViewItem item in lstView.Items)
            {
                string  curStatStr  = item.Text;
                //
                string  curFullStatus   = item.SubItems[3].Text;
                string  sensLabel       = item.SubItems[1].Text;
                string  gSensStatus;

                // A row whose label is absent from the section keeps its old text, tag and colour
                // and is not counted.
                if (dSensLastStatus.TryGetValue(sensLabel, out string sensLastStatus))
                {
                    // The short code is the text before the first '|', trimmed: "Rhi | ..." gives
                    // "Rhi"; rows with code "nf" are skipped and not counted.
                    gSensStatus     = sensLastStatus.Split('|')[0].Trim();
                    if (gSensStatus == "nf")
                        continue;

                    // if OLD VALUE, treat it as OLD
                    if (sensLastStatus.Contains("OLD VALUE"))
                    {
                        gSensStatus     = "OLD";
                        sensLastStatus = "OLD" + sensLastStatus.Remove(0,3);
                    }
                    // Only a changed short code counts as a status change; colours are repainted
                    // only in that case, below.
                    bool statusNewInfo = !gSensStatus.Equals(curStatStr);
                    if (statusNewInfo)
                    {
                        // update status
                        item.Text   = gSensStatus;
                        anyStatusChanges    = true;
                    }
                    bool lastStatNewInfo = !sensLastStatus.Equals(curFullStatus);
                    if (lastStatNewInfo)
                    {
                        // update full status
                        item.SubItems[3].Text = sensLastStatus;
                    }
                    // The resize/resort trigger for column 3 compares both texts after
                    // lvc.withoutDT, not the raw comparison above, so column 3 text can be
                    // replaced without a resort.
                    if (!lvc.withoutDT(sensLastStatus).Equals(lvc.withoutDT(curFullStatus)))
                        anyLstStatChanges   = true;

                    // Maps codes to stats indexes: OLD 4, E 3, Rlo/Rhi 2, Ylo/Yhi 1, anything else
                    // 0.
                    switch (gSensStatus)
                    {
                        case "OLD":
                            item.Tag    = 4;
                            break;
                        case "E":
                            item.Tag    = 3;
                            break;
                        case "Ylo":
                        case "Yhi":
                            item.Tag    = 1;
                            break;
                        case "Rlo":
                        case "Rhi":
                            item.Tag    = 2;
                            break;
                        default:
                            item.Tag    = 0;
                            break;
                    }
                    // totals are kept in the array and counted here. the labels we have just have the
                    // totals and color information
                    stats[(int)item.Tag].cnt++;

                    if (statusNewInfo)
                    {
                        // Set the color appropriately
                        item.ForeColor  = stats[(int)item.Tag].colFG;
                        item.BackColor  = stats[(int)item.Tag].colBG;
                    }
                }
            }
            //
            if (anyStatusChanges)
            {
                // Summary labels change only when some short code changed; a zero count clears the
                // text, unbolds the label and greys it (230,230,230).
                for (int i = 0; i < stats.Length; i++)
                {
                    stats[i].sumLbl.Text    = stats[i].lblPrefix + stats[i].cnt;
                    if (stats[i].cnt > 0)
                    {
                        stats[i].sumLbl.Font        = new Font(stats[i].sumLbl.Font, FontStyle.Bold);
                        stats[i].sumLbl.BackColor   = stats[i].colBG;
                    }
                    else
                    {
                        stats[i].sumLbl.Text        = string.Empty;
                        stats[i].sumLbl.Font        = new Font(stats[i].sumLbl.Font, FontStyle.Regular);
                        stats[i].sumLbl.BackColor   = Color.FromArgb(230, 230, 230);
                    }
                }
                lstView.AutoResizeColumn(0, ColumnHeaderAutoResizeStyle.ColumnContent);
                // Load passes doNotSort because the saved sort column is applied only after its
                // first refresh.
                if (lvc.lvCS.SortColumn == 0 && !doNotSort)
                    lblSortOrder.Text = lvc.SortColumnCore(0, false);
            }
            if (anyLstStatChanges)
            {
                //
                // last status changed in one or more items, resize, sort if sorted by this column
                //
                lstView.AutoResizeColumn(3, ColumnHeaderAutoResizeStyle.ColumnContent);
                // Column 3 is re-sorted only when it is the current sort column.
                if (lvc.lvCS.SortColumn == 3 && !doNotSort)
                    lblSortOrder.Text = lvc.SortColumnCore(3, false);
            }

            lstView.EndUpdate();
        }

        private void lstView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            lblSortOrder.Text = lvc.SortColumnCore(e.Column, true);
        }

        /// <summary>
        /// Interval is 1000 ms; the timer is enabled only at the end of Load, after the rows exist.
        /// </summary>
        private void timRefresh_Tick(object sender, EventArgs e)
        {
            RefreshSensStatus();
        }

        /// <summary>
        /// Order matters: the scx path must be final before ShowBaseSet reads it, and initStats
        /// must run before RefreshSensStatus.
        /// </summary>
        private void frmSensStat_Load(object sender, EventArgs e)
        {
            // With a UNC ini path, the scx path is rebuilt on that server, replacing lanrorexHat.fnSCX.
            if (LANROREX.isUncPath(lanrorexHat.fnHatIni))
                lanrorexHat.fnSCX = @"\\" + LANROREX.getSvrNameFromUNC(lanrorexHat.fnHatIni) + @"\Thermoguard Data\TGuard.scx";
            // Without the scx file the form closes before the timer starts.
            if (!File.Exists(lanrorexHat.fnSCX))
            {
                MessageBox.Show(lanrorexHat.fnSCX + " not found.", "Error", 
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }
            // On a read error the method returns early, so the list stays empty and the timer
            // never starts, but the form stays open.
            if (lanrorexHat.dSensors.Count == 0)
            {
                // if not initialized, try once only
                string errIni = lanrorexHat.ini_readSensors();
                if (!string.IsNullOrEmpty(errIni))
                {
                    errIni  = "!Err in ini_readSensors:\r\n" + errIni;
                    lanrorexHat.dbgErr(errIni);
                    MessageBox.Show(errIni, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // Any exception in this block, e.g. a saved position with fewer than four parts, is
            // swallowed; position fields already assigned keep their new values.
            try
            {
                // load previous position
                string regVal  = LANROREX.GetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", "winPosSensStat");
                if (!string.IsNullOrEmpty(regVal))
                {
                    string[]    res = regVal.Split(',');

                    // The stored numbers go through GSTgraph.cp here and were written through
                    // GSTgraph.cpTo96 at closing, so the two must stay paired.
                    Top     = GSTgraph.cp(this, Convert.ToInt32(res[0]));
                    Left    = GSTgraph.cp(this, Convert.ToInt32(res[1]));
                    Width   = GSTgraph.cp(this, Convert.ToInt32(res[2]));
                    Height  = GSTgraph.cp(this, Convert.ToInt32(res[3]));
                }
                //
                // reload last sorting
                //
                regVal = LANROREX.GetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", "winSensStatSortColumn");
                if (!string.IsNullOrEmpty(regVal))
                {
                    try
                    {
                        // A non-numeric saved column falls back to column 0.
                        savSortCol = Convert.ToInt32(regVal);
                    }
                    catch (Exception)
                    {
                        savSortCol = 0;
                    }
                }
                regVal = LANROREX.GetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", "winSensStatSortOrder");
                if (!string.IsNullOrEmpty(regVal))
                {
                    // The value is SortOrder.ToString() from closing; "None" matches neither test
                    // and keeps the Descending default.
                    if (regVal.Contains("Asc"))
                        savSortOrder    = SortOrder.Ascending;
                    else if (regVal.Contains("Desc"))
                        savSortOrder = SortOrder.Descending;
                }
            }
            catch (Exception)
            {

            }
            Text = GSThat.cLSSWinTitle;
            initStats();
            ShowBaseSet();
            // Fills status once unsorted; the saved column and order are then set and applied in a
            // single sort.
            RefreshSensStatus(doNotSort: true);
            lvc.lvCS.SortColumn = savSortCol;
            lvc.lvCS.SortOrder  = savSortOrder;
            lblSortOrder.Text   = lvc.SortColumnCore(savSortCol, false);
            lstView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.ColumnContent);
            // start updating data...
            timRefresh.Enabled  = true;
        }

        private void frmSensStat_Shown(object sender, EventArgs e)
        {
            // always focus on Close button there is no other ctrl that makes sense
            btnClose.Focus();
        }

        /// <summary>
        /// Position and sort are written on every close, in the same formats Load parses back.
        /// </summary>
        private void frmSensStat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // save when we know what size we have
            LANROREX.SetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", "winPosSensStat",
                        GSTgraph.cpTo96(this, Top) + "," + GSTgraph.cpTo96(this, Left) + "," +
                        GSTgraph.cpTo96(this, Width) + "," + GSTgraph.cpTo96(this, Height));
            //
            // save last sorting
            //
            LANROREX.SetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", "winSensStatSortColumn",
                        lvc.lvCS.SortColumn.ToString());
            LANROREX.SetRegKey(Registry.CurrentUser, @"SOFTWARE\Sytefen\EVDEFEN-Hat\", "winSensStatSortOrder",
                        lvc.lvCS.SortOrder.ToString());
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// components owns timRefresh, so disposing it also disposes the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column positions set here must match the SubItems indexes used in ShowBaseSet and
        /// RefreshSensStatus; CancelButton makes Escape trigger btnClose.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(frmSensStat));
            this.statusStrip1 = new StatusStrip();
            this.lstView = new ListView();
            this.columnHeader0 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader8 = new ColumnHeader();
            this.btnClose = new Button();
            this.timRefresh = new Timer(this.components);
            this.lblLblSortOrder = new Label();
            this.lblSortOrder = new Label();
            this.pnlSummary = new Panel();
            this.lblSumOld = new Label();
            this.lblSumE = new Label();
            this.lblSumR = new Label();
            this.lblSumY = new Label();
            this.lblSumG = new Label();
            this.pnlLstView = new Panel();
            this.pnlBott = new Panel();
            this.pnlSummary.SuspendLayout();
            this.pnlLstView.SuspendLayout();
            this.pnlBott.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStrip1
            // 
            this.statusStrip1.AutoSize = false;
            this.statusStrip1.ImageScalingSize = new Size(32, 32);
            this.statusStrip1.Location = new Point(0, 731);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new Size(1272, 28);
            this.statusStrip1.TabIndex = 3;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // lstView
            // 
            this.lstView.AllowColumnReorder = true;
            this.lstView.BackColor = Color.White;
            this.lstView.BorderStyle = BorderStyle.FixedSingle;
            this.lstView.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader0,
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5,
                this.columnHeader6,
                this.columnHeader7,
                this.columnHeader8});
            this.lstView.Dock = DockStyle.Fill;
            this.lstView.Font = new Font("Microsoft Sans Serif", 10.125F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lstView.ForeColor = Color.Navy;
            this.lstView.FullRowSelect = true;
            this.lstView.HideSelection = false;
            this.lstView.LabelWrap = false;
            this.lstView.Location = new Point(0, 0);
            this.lstView.Margin = new Padding(6);
            this.lstView.MultiSelect = false;
            this.lstView.Name = "lstView";
            this.lstView.ShowGroups = false;
            this.lstView.Size = new Size(1272, 659);
            this.lstView.TabIndex = 0;
            this.lstView.UseCompatibleStateImageBehavior = false;
            this.lstView.View = View.Details;
            this.lstView.ColumnClick += new ColumnClickEventHandler(this.lstView_ColumnClick);
            // 
            // columnHeader0
            // 
            this.columnHeader0.Text = "Status";
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "Label";
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "Location";
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Last Status (verbose)";
            this.columnHeader3.Width = 280;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "LoLim";
            this.columnHeader4.TextAlign = HorizontalAlignment.Right;
            this.columnHeader4.Width = 132;
            // 
            // columnHeader5
            // 
            this.columnHeader5.Text = "HiLim";
            this.columnHeader5.TextAlign = HorizontalAlignment.Right;
            this.columnHeader5.Width = 128;
            // 
            // columnHeader6
            // 
            this.columnHeader6.Text = "Source";
            this.columnHeader6.Width = 116;
            // 
            // columnHeader7
            // 
            this.columnHeader7.Text = "IP-Address";
            this.columnHeader7.Width = 200;
            // 
            // columnHeader8
            // 
            this.columnHeader8.Text = "Description";
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            this.btnClose.BackColor = SystemColors.ButtonFace;
            this.btnClose.DialogResult = DialogResult.Cancel;
            this.btnClose.Font = new Font("Microsoft Sans Serif", 10.125F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnClose.Location = new Point(1060, 7);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(187, 50);
            this.btnClose.TabIndex = 3;
            this.btnClose.Text = "&Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // timRefresh
            // 
            this.timRefresh.Interval = 1000;
            this.timRefresh.Tick += new EventHandler(this.timRefresh_Tick);
            // 
            // lblLblSortOrder
            // 
            this.lblLblSortOrder.AutoSize = true;
            this.lblLblSortOrder.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblLblSortOrder.Location = new Point(19, 15);
            this.lblLblSortOrder.Margin = new Padding(7, 0, 7, 0);
            this.lblLblSortOrder.Name = "lblLblSortOrder";
            this.lblLblSortOrder.Size = new Size(222, 29);
            this.lblLblSortOrder.TabIndex = 1;
            this.lblLblSortOrder.Text = "Sort Column/Order:";
            // 
            // lblSortOrder
            // 
            this.lblSortOrder.AutoSize = true;
            this.lblSortOrder.BackColor = SystemColors.Control;
            this.lblSortOrder.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.lblSortOrder.ForeColor = Color.Navy;
            this.lblSortOrder.Location = new Point(252, 15);
            this.lblSortOrder.Margin = new Padding(4, 0, 4, 0);
            this.lblSortOrder.Name = "lblSortOrder";
            this.lblSortOrder.Size = new Size(46, 29);
            this.lblSortOrder.TabIndex = 2;
            this.lblSortOrder.Text = "xxx";
            this.lblSortOrder.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // pnlSummary
            // 
            this.pnlSummary.Controls.Add(this.lblSumOld);
            this.pnlSummary.Controls.Add(this.lblSumE);
            this.pnlSummary.Controls.Add(this.lblSumR);
            this.pnlSummary.Controls.Add(this.lblSumY);
            this.pnlSummary.Controls.Add(this.lblSumG);
            this.pnlSummary.Dock = DockStyle.Top;
            this.pnlSummary.Location = new Point(0, 0);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.Size = new Size(1272, 72);
            this.pnlSummary.TabIndex = 0;
            // 
            // lblSumOld
            // 
            this.lblSumOld.BackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblSumOld.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSumOld.Location = new Point(17, 9);
            this.lblSumOld.Margin = new Padding(4, 0, 4, 0);
            this.lblSumOld.Name = "lblSumOld";
            this.lblSumOld.Size = new Size(180, 44);
            this.lblSumOld.TabIndex = 0;
            this.lblSumOld.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSumE
            // 
            this.lblSumE.BackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblSumE.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSumE.Location = new Point(204, 9);
            this.lblSumE.Margin = new Padding(4, 0, 4, 0);
            this.lblSumE.Name = "lblSumE";
            this.lblSumE.Size = new Size(180, 44);
            this.lblSumE.TabIndex = 1;
            this.lblSumE.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSumR
            // 
            this.lblSumR.BackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblSumR.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSumR.Location = new Point(394, 9);
            this.lblSumR.Margin = new Padding(4, 0, 4, 0);
            this.lblSumR.Name = "lblSumR";
            this.lblSumR.Size = new Size(180, 44);
            this.lblSumR.TabIndex = 2;
            this.lblSumR.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSumY
            // 
            this.lblSumY.BackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblSumY.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSumY.Location = new Point(584, 9);
            this.lblSumY.Margin = new Padding(4, 0, 4, 0);
            this.lblSumY.Name = "lblSumY";
            this.lblSumY.Size = new Size(180, 44);
            this.lblSumY.TabIndex = 3;
            this.lblSumY.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lblSumG
            // 
            this.lblSumG.BackColor = Color.FromArgb(((int)(((byte)(230)))), ((int)(((byte)(230)))), ((int)(((byte)(230)))));
            this.lblSumG.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblSumG.Location = new Point(774, 9);
            this.lblSumG.Margin = new Padding(4, 0, 4, 0);
            this.lblSumG.Name = "lblSumG";
            this.lblSumG.Size = new Size(180, 44);
            this.lblSumG.TabIndex = 4;
            this.lblSumG.TextAlign = ContentAlignment.MiddleCenter;
            this.lblSumG.Visible = false;
            // 
            // pnlLstView
            // 
            this.pnlLstView.Controls.Add(this.lstView);
            this.pnlLstView.Dock = DockStyle.Fill;
            this.pnlLstView.Location = new Point(0, 72);
            this.pnlLstView.Name = "pnlLstView";
            this.pnlLstView.Size = new Size(1272, 659);
            this.pnlLstView.TabIndex = 1;
            // 
            // pnlBott
            // 
            this.pnlBott.Controls.Add(this.lblLblSortOrder);
            this.pnlBott.Controls.Add(this.lblSortOrder);
            this.pnlBott.Controls.Add(this.btnClose);
            this.pnlBott.Dock = DockStyle.Bottom;
            this.pnlBott.Location = new Point(0, 667);
            this.pnlBott.Name = "pnlBott";
            this.pnlBott.Size = new Size(1272, 64);
            this.pnlBott.TabIndex = 2;
            // 
            // frmSensStat
            // 
            this.AutoScaleDimensions = new SizeF(192F, 192F);
            this.AutoScaleMode = AutoScaleMode.Dpi;
            this.CancelButton = this.btnClose;
            this.ClientSize = new Size(1272, 759);
            this.Controls.Add(this.pnlBott);
            this.Controls.Add(this.pnlLstView);
            this.Controls.Add(this.pnlSummary);
            this.Controls.Add(this.statusStrip1);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmSensStat";
            this.Text = "@runtime";
            this.FormClosing += new FormClosingEventHandler(this.frmSensStat_FormClosing);
            this.Load += new EventHandler(this.frmSensStat_Load);
            this.Shown += new EventHandler(this.frmSensStat_Shown);
            this.pnlSummary.ResumeLayout(false);
            this.pnlLstView.ResumeLayout(false);
            this.pnlBott.ResumeLayout(false);
            this.pnlBott.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
