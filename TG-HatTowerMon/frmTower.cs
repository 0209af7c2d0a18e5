/*
 * Shows a borderless form that draws a stack of LED bitmaps topped by a cap image, then repaints
 * single LEDs as relay status for each device changes. The constructor picks a tower definition by
 * label and ends the process if the label is missing or the tower has no LEDs. Load clears stale
 * saved positions, builds the image, reads the saved position, and then either listens for status
 * messages from devices or, in virtual mode, polls status strings from the INI every timer tick.
 * Either path writes a device's currStatus and calls RefreshTower, which maps one status character
 * per LED to a drawn state. The static fields ST, fMain and lanrorexHat are shared by the static
 * drawing and refresh methods, and each new instance overwrites them.
 */
using log4net;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using static TG_Hat.LANROREX_ST;

namespace TG_Hat
{
    public class frmTower : Form
    {
        /// <summary>
        /// Tower definition found by label in the constructor. It is static so that RefreshTower,
        /// GetTwrLEDsFromName and the message listener can read it without an instance.
        /// </summary>
        private static aTower ST;
        /// <summary>
        /// Passed through GSTgraph.cp to produce aMargin, the gap kept between picBox and each edge
        /// of the form.
        /// </summary>
        const int marginWidth = 12;
        /// <summary>
        /// Smallest picBox size, set in CreateTower. The width comes from GSTgraph.cp and the
        /// height from the tower's proportions. ResizeEnd, mnuMinimize and SetCorrectRatio enforce
        /// it.
        /// </summary>
        int pbMinWidth, pbMinHeight;
        private int aMargin;
        /// <summary>
        /// Current instance, kept so static methods can reach picBox and marshal calls through
        /// Invoke.
        /// </summary>
        private static frmTower fMain;
        private LANROREX_ST lanrorexST;
        private static GSThat lanrorexHat;
        /// <summary>
        /// Saved position and size read by readSettings and applied in frmTower_Shown unless
        /// useDefaultDims is set.
        /// </summary>
        private int meTop;
        private int meLeft;
        private int meWidth;
        private int meHeight;
        /// <summary>
        /// Set when no value is saved or the saved value cannot be parsed, so the form keeps the
        /// location taken from ST.locXY.
        /// </summary>
        private bool useDefaultDims;
        const int SW_SHOWNORMAL = 1;
        const int SW_SHOWMAXIMIZED = 3;
        const int SW_RESTORE = 9;

        /// <summary>
        /// picBoxRes_MouseDown sends this message with HT_CAPTION, so Windows treats a press on the
        /// picture as a press on a title bar and drags the borderless form.
        /// </summary>
        const int WM_NCLBUTTONDOWN = 0xA1;
        const int HT_CAPTION = 0x2;

        #region declarations
        /// <summary>
        /// Returns 0 when no window has the given title. The menu handlers use this to open a
        /// window only once.
        /// </summary>
        [DllImport("User32.dll")]
        private static extern int FindWindow(
          string lpClassName, // pointer to class name
          string lpWindowName // pointer to window name
        );
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hWnd);

        [DllImport("user32.dll")]
        private static extern int SendMessage(
        IntPtr hWnd,      // handle to destination window
        int Msg,        // message
        int wParam,     // first message parameter
        int lParam      // second message parameter
        );

        [DllImport("user32.dll")]
        static extern bool ReleaseCapture();
        #endregion

        /// <summary>
        /// Calls are removed from builds without DEBUG defined. Output is prefixed with caller
        /// information from LANROREX.callerInfo.
        /// </summary>
        [Conditional("DEBUG")]
        private static void dbgi(string s)
        {
            Debug.WriteLine(LANROREX.callerInfo(false, 0, true) + s);
        }

        /// <summary>
        /// Evaluated before the constructor body runs. For example, a 1080 px high primary screen
        /// gives 972.
        /// </summary>
        int thresholdHeight = (int)Math.Round(System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height * 0.90);
        /// <summary>
        /// Environment.Exit ends the process on a missing label or a tower with zero LEDs, so the
        /// rest of the form never runs with an unusable ST.
        /// </summary>
        public frmTower(GSThat _lanrorexHat, LANROREX_ST _lanrorexST, string _STlabel)
        {
            InitializeComponent();
            lanrorexST = _lanrorexST;
            lanrorexHat = _lanrorexHat;
            if (!lanrorexST.dTowerDefs.TryGetValue(_STlabel, out ST))
            {
                MessageBox.Show(LANROREX.quot(_STlabel) + " is not defined in " + GSThat.cIniName, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }
            if (ST.numLEDsInTwr == 0)
            {
                MessageBox.Show("All LEDs for " + LANROREX.quot(_STlabel) + " are set to \"not used\". This is not supported.", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(-1);
            }

            fMain = this;
            aMargin = GSTgraph.cp(fMain, marginWidth);
            // The form stays out of the taskbar, so it is reached only through its context menu
            // and its window.
            fMain.ShowInTaskbar = false;
        }

        /// <summary>
        /// Message 132 is WM_NCHITTEST. When Windows reports a client hit (1), the point is
        /// reclassified so a RESIZE_HANDLE_SIZE (24 px) band along each edge acts as a resize
        /// border and the inside acts as a caption for dragging. For example, with Size 100x300,
        /// (10,150) gives HTLEFT, (50,150) gives caption and (90,290) gives HTBOTTOMRIGHT. Other
        /// hit results and all other messages pass through unchanged.
        /// </summary>
        protected override void WndProc(ref Message m)
        {

            if (m.Msg.Equals(132) )
            {
                base.WndProc(ref m);
                if (m.Result == (IntPtr)1) {
                    // The LParam of this message packs the screen x and y into its low and high
                    // words, which the Point(int) constructor splits.
                    Point screenPoint = new Point(m.LParam.ToInt32());
                    Point clientPoint = fMain.PointToClient(screenPoint);
                    // Top band, including both top corners. The bottom band is reached only when Y
                    // is greater than Size.Height minus 24.
                    if (clientPoint.Y <= RESIZE_HANDLE_SIZE) {
                        if (clientPoint.X <= RESIZE_HANDLE_SIZE)
                            m.Result = (IntPtr)13; //HTTOPLEFT ;
                        else if (clientPoint.X < (Size.Width - RESIZE_HANDLE_SIZE))
                            m.Result = (IntPtr)12; //HTTOP ;
                        else
                            m.Result = (IntPtr)14; //HTTOPRIGHT ;
                    }
                    else if (clientPoint.Y <= (Size.Height - RESIZE_HANDLE_SIZE)) {
                        if (clientPoint.X <= RESIZE_HANDLE_SIZE)
                            m.Result = (IntPtr)10; //HTLEFT ;
                        else if (clientPoint.X < (Size.Width - RESIZE_HANDLE_SIZE))
                            m.Result = (IntPtr)HT_CAPTION;
                        else
                            m.Result = (IntPtr)11; //HTRIGHT ;
                    }
                    else {
                        if (clientPoint.X <= RESIZE_HANDLE_SIZE)
                            m.Result = (IntPtr)16; //HTBOTTOMLEFT ;
                        else if (clientPoint.X < (Size.Width - RESIZE_HANDLE_SIZE))
                            m.Result = (IntPtr)15; //HTBOTTOM ;
                        else
                            m.Result = (IntPtr)17; //HTBOTTOMRIGHT ;
                    }
                }
            }
            else { base.WndProc(ref m); }
        }

        /// <summary>
        /// Picks a bitmap from the relay verb name, the color name and a state. The 0xff default
        /// means use LED.stat, and any other value is drawn instead, as doFlash does with 1 and 0.
        /// Only state 1 gives a lit image, so 0, 3 and any other value give the off image.
        /// </summary>
        private static Image GetImg( aTwrLED LED, byte forcedStat = 0xff)
        {
            // A "-" verb always gives NOTUSED, whatever the color or state.
            if (LED.twrRelay.relVerbName.Equals("-")) {
                return TG_Hat.Properties.Resources.NOTUSED;
            }
            byte stat = 0;
            if (forcedStat != 0xff)
            {
                stat = forcedStat;
            }
            else
            {
                stat = LED.stat;
            }
            switch (LED.twrRelay.relCol.colName)
            {
                case GSThat.cNotALED:
                    if (stat == 1)
                        return TG_Hat.Properties.Resources.NOTALED;
                    else
                        return TG_Hat.Properties.Resources.NOTALED_OFF;
                case GSThat.cNotInUse:
                    return TG_Hat.Properties.Resources.NOTUSED;
                case "Red":
                    if (stat == 1)
                        return TG_Hat.Properties.Resources.R;
                    else
                        return TG_Hat.Properties.Resources.R_OFF;
                case "Yellow":
                    if (stat == 1)
                        return TG_Hat.Properties.Resources.Y;
                    else
                        return TG_Hat.Properties.Resources.Y_OFF;
                case "Green":
                    if (stat == 1)
                        return TG_Hat.Properties.Resources.G;
                    else
                        return TG_Hat.Properties.Resources.G_OFF;
                case "Blue":
                    if (stat == 1)
                        return TG_Hat.Properties.Resources.B;
                    else
                        return TG_Hat.Properties.Resources.B_OFF;
                case "White":
                    if (stat == 1)
                        return TG_Hat.Properties.Resources.W;
                    else
                        return TG_Hat.Properties.Resources.W_OFF;
                // Unlisted color names fall back to the lit green image regardless of state.
                default:
                    return TG_Hat.Properties.Resources.G; //cannot happen
            }
        }
        /// <summary>
        /// Only a picBox taller than thresholdHeight changes. The width is derived from the
        /// threshold, and the height is then recomputed from that rounded width, so the final
        /// height follows the width actually set.
        /// </summary>
        private void AdjustHeightIfTooLarge(int numLEDs)
        {
            if (picBox.Height <= thresholdHeight)
                return;
            double w = CalcWidthFromHeight(numLEDs, thresholdHeight);
            picBox.Width = (int)Math.Round(w);
            double h = CalcHeightFromWidth(numLEDs, picBox.Width);
            picBox.Height = (int)Math.Round(h);
        }

        /// <summary>
        /// Builds one bitmap gWidth wide. calcLocPoints supplies numLEDsInTwr+1 y positions: index
        /// 0 for the cap and indices 1..n for the LEDs, with YPts[n] plus gHeight giving the total
        /// height. The resolution is copied from the G resource so DrawImage draws images of that
        /// resolution at their pixel size. Each LED records yPos and posInTower here, and
        /// RedrawOneLED later relies on both.
        /// </summary>
        private void DrawTower()
        {
            // Rebuilt from scratch on every call, so repeated calls don't collect duplicates.
            ST.UsedRelNames.Clear();    //repetitive.... ok
            int[] YPts = calcLocPoints(ST.numLEDsInTwr);
            Bitmap img1 = TG_Hat.Properties.Resources.G;
            float myRes = img1.HorizontalResolution;
            float myVRes = img1.VerticalResolution;
            int myHeight = YPts[ST.numLEDsInTwr] + gHeight;
            Bitmap newImage = new Bitmap(gWidth, myHeight, PixelFormat.Format32bppArgb);
            newImage.SetResolution(myRes, myVRes);
            Graphics g = Graphics.FromImage(newImage);
            // Drawn from the bottom LED (pos n) up to pos 1. Index 0 of ST.LEDs is not read.
            for (int pos = ST.numLEDsInTwr; pos > 0; pos--)
            {
                aTwrLED LED = ST.LEDs[pos];
                g.DrawImage(GetImg(LED, 0xff), 0, YPts[pos]);
                LED.yPos = YPts[pos];
                LED.posInTower = pos;
                if (!LED.twrRelay.relVerbName.Equals("-")) {
                    if (!LED.twrRelay.relCol.colName.Equals(GSThat.cNotInUse))
                        ST.UsedRelNames.Add(LED.twrRelay.relName);
                }
            }
            // Names were collected bottom-up, so this leaves them ordered from the top LED down.
            ST.UsedRelNames.Reverse();
            // Drawn last so the cap lies over the top LED. RedrawOneLED repeats this when LED 1 is
            // repainted.
            g.DrawImage(TG_Hat.Properties.Resources.Cap, 0, YPts[0]);
            g.Dispose();

            picBox.Top = aMargin;
            picBox.Left = aMargin;
            picBox.Width = newImage.Width;
            picBox.Height = newImage.Height;
            // The bitmap keeps its own size and is stretched to picBox, so resizing the form never
            // invalidates the stored yPos values.
            picBox.SizeMode = PictureBoxSizeMode.StretchImage;
            picBox.Image = newImage;
        }

        /// <summary>
        /// The form stays hidden while the image is built, then its size is set to picBox plus a
        /// margin on each side. The anchors are set last, so only later resizes stretch picBox.
        /// </summary>
        private void CreateTower()
        {
            Visible = false;    //otherwise you can see the first LED and it is confusing

            fMain.Text = ST.label;
            if (String.IsNullOrEmpty(ST.comment))
                ST.comment = "-";
            toolTip1.SetToolTip(picBox, ST.comment);
            DrawTower();
            AdjustHeightIfTooLarge(ST.numLEDsInTwr);
            // AliceBlue becomes the transparency key, so the form and picture background, and any
            // AliceBlue pixels in the images, are see-through.
            picBox.BackColor = this.BackColor = TransparencyKey = System.Drawing.Color.AliceBlue;
            Show();

            // Starting location from the tower definition. frmTower_Shown later replaces it with
            // the saved one, if there is one.
            this.Top = ST.locXY.Y;
            this.Left = ST.locXY.X;
            pbMinWidth = GSTgraph.cp(fMain, 25);
            // The minimum height follows the minimum width in the tower's proportion.
            pbMinHeight = (int)Math.Round( CalcHeightFromWidth(ST.numLEDsInTwr, pbMinWidth));
            fMain.Width = picBox.Width + (2 * aMargin);
            fMain.Height = picBox.Height + (2 * aMargin);
            picBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        }

        /// <summary>
        /// Paints one LED directly onto the existing picBox.Image at its stored yPos and refreshes
        /// the control. It needs DrawTower to have run first. doFlash marshals each call through
        /// fMain.Invoke.
        /// </summary>
        private static void RedrawOneLED(aTwrLED LED, byte forcedStat = 0xff)
        {
            Graphics g = Graphics.FromImage(fMain.picBox.Image);
            g.DrawImage(GetImg(LED, forcedStat), 0, LED.yPos);
            // LED 1 overlaps the cap, so its fresh image would cover the cap's lower part.
            if (LED.posInTower == 1){                   //redraw the Cap too if nec
                g.DrawImage(TG_Hat.Properties.Resources.Cap, 0, 0);
            }
            g.Dispose();
            fMain.picBox.Refresh();
        }

        /// <summary>
        /// Only the left button starts the drag, so a right click still opens the context menu.
        /// </summary>
        private void picBoxRes_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ReleaseCapture();
                SendMessage(Handle, WM_NCLBUTTONDOWN, HT_CAPTION, 0);
            }
        }

        /// <summary>
        /// The order matters: the timer stays off until the tower exists, stale registry entries
        /// are removed, the tower is built, and then the saved layout is read.
        /// </summary>
        private void frmTower_Load(object sender, EventArgs e)
        {
            AutoScaleMode = AutoScaleMode.Dpi;  //not sure if this is nec but work with high font DPI scale better this way
            timVIRTUAL.Enabled = false;
            clrOldSettings();
            CreateTower();
            readSettings();
            // Mono raises Shown inside CreateTower's Show(), before the settings are read: the
            // saved position and size are applied once more when Load is done.
            BeginInvoke(new EventHandler(frmTower_Shown), this, EventArgs.Empty);
            // fMain.Text was set to ST.label in CreateTower.
            toolTip1.ToolTipTitle =  fMain.Text;

            // In live mode, UDP listeners start and the listener subscribes to device messages
            // before devices are queried. The Task.Delay result is not awaited, so Load doesn't
            // pause.
            if (!lanrorexHat.VIRTUALMODE)
            {
                lanrorexHat.StartUDPListenersForAllPorts();
                clsHat.myEvent += new clsHat.MyEventHandler(new hatMsgEventListener().doActionIfMsgFiredFromHat);
                lanrorexHat.SendWerDaToAllDevices();
                Task.Delay(1 * 1000);
            }
            else
            {
                // One immediate tick draws the INI states at once. The timer then repeats every
                // 500 ms.
                timVIRTUAL_Tick(this, null);    //initialize the tower once from the INI init file if we are in virtual mode
                timVIRTUAL.Enabled = true;
            }
        }

        private void mnuClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Expects "top,left,width,height" as written by frmTower_FormClosing. For example,
        /// "100,200,150,600" sets meTop 100, meLeft 200, meWidth 150 and meHeight 600. A bad number
        /// or a missing field lands in the catch, and the form falls back to default dimensions.
        /// </summary>
        private void readSettings()
        {
            string S;
            try
            {
                S = LANROREX.GetRegKey(Microsoft.Win32.Registry.CurrentUser, "SOFTWARE\\Sytefen\\EVDEFEN-Hat\\", GSThat.cRegPosPrefixTwrMon + ST.label);
                if (!string.IsNullOrEmpty(S))
                {
                    string[] Sa = S.Split(new char[] { ','});
                    meTop = Convert.ToInt32(Sa[0]);
                    meLeft = Convert.ToInt32(Sa[1]);
                    meWidth = Convert.ToInt32(Sa[2]);
                    meHeight = Convert.ToInt32(Sa[3]);
                }
                else {
                    useDefaultDims = true;
                }
            }
            catch (Exception)
            {
                useDefaultDims = true;
            }
        }

        /// <summary>
        /// Lists every entry under the key, strips the tower prefix and deletes entries whose label
        /// has no tower definition. A null list means nothing is removed.
        /// </summary>
        private void clrOldSettings()
        {
            string[] arr = LANROREX.GetRegKeyAllEntries(Microsoft.Win32.Registry.CurrentUser, "SOFTWARE\\Sytefen\\EVDEFEN-Hat\\");
            if (arr == null)
                return;
            for (int i = 0; i < arr.Length; i++)
            {
                string val = arr[i];
                if (val.StartsWith(GSThat.cRegPosPrefixTwrMon))
                {
                    val = val.Substring(GSThat.cRegPosPrefixTwrMon.Length);
                    if (!lanrorexST.dTowerDefs.ContainsKey(val))       //if the label no longer is in the ini file we need to erase it else it will pile up
                        LANROREX.DelRegKeyEntry(Microsoft.Win32.Registry.CurrentUser, "SOFTWARE\\Sytefen\\EVDEFEN-Hat\\", GSThat.cRegPosPrefixTwrMon + val);
                }
            }
        }

        /// <summary>
        /// Field order matches what readSettings parses.
        /// </summary>
        private void frmTower_FormClosing(object sender, FormClosingEventArgs e)
        {
            LANROREX.SetRegKey(Microsoft.Win32.Registry.CurrentUser, "SOFTWARE\\Sytefen\\EVDEFEN-Hat\\", GSThat.cRegPosPrefixTwrMon + ST.label, Top.ToString() + "," + Left.ToString() + "," + Width.ToString() + "," + Height.ToString());
        }

        /// <summary>
        /// Can run both from the Shown event and from the call queued in Load, applying the same
        /// saved values each time. The minimum size is cleared before the values are applied.
        /// </summary>
        private void frmTower_Shown(object sender, EventArgs e)
        {
            fMain.MinimumSize = new Size(0, 0);     //to prevent accidental oved while still loading the layout from being rejected by the minimum size process
            if (useDefaultDims)
                return;
            Top = meTop;
            Left = meLeft;
            Width = meWidth;
            Height = meHeight;
        }

        /// <summary>
        /// Returns every LED bound to the relay name, from the bottom up, skipping LEDs whose verb
        /// is "-". The list is empty when none match.
        /// </summary>
        private static List<aTwrLED> GetTwrLEDsFromName(string relName)
        {
            List<aTwrLED> lst = new List<aTwrLED>();
            for (int pos = ST.numLEDsInTwr; pos > 0; pos--)
            {
                aTwrLED LED = ST.LEDs[pos];
                if (!LED.twrRelay.relVerbName.Equals("-")) {
                    if (LED.twrRelay.relName.Equals(relName)) {
                        lst.Add(LED);
                    }
                }
            }
            return lst;

        }

        /// <summary>
        /// Loops only while LED.stat is 3, so callers set the state before calling. Each cycle
        /// draws the lit image, waits msON, draws the off image and waits msOFF. The state is
        /// rechecked between steps, so a change by RefreshTower ends the loop within one wait.
        /// </summary>
        public static async void doFlash(aTwrLED LED)
        {
            while (LED.stat == 3)
            {
                fMain.Invoke((MethodInvoker)delegate { RedrawOneLED(LED, 1); });
                await Task.Delay(LED.twrRelay.relFlashmode.msON);
                if (LED.stat != 3)
                    break;
                fMain.Invoke((MethodInvoker)delegate { RedrawOneLED(LED, 0); });
                if (LED.stat != 3)
                    break;
                await Task.Delay(LED.twrRelay.relFlashmode.msOFF);
            };
        }


        /// <summary>
        /// For each used relay name that starts with "D" plus the device number, the fourth
        /// character is taken as a 1-based index into the device's status string. For example, an
        /// index of 3 with status "01F-" picks 'F'. '-' is skipped and 'F' or 'f' means 3; other
        /// characters go through Convert.ToByte, which throws for non-digits. Only 0 and 1 update
        /// and redraw directly, 3 starts flashing, and other digits are ignored.
        /// </summary>
        private static void RefreshTower(int devNo)
        {

            foreach (string relName in ST.UsedRelNames)
            {
                if (relName.StartsWith("D" + devNo.ToString()))    //find the Dnnrr string by the devNo
                {
                    List<aTwrLED> theLEDs = GetTwrLEDsFromName(relName);
                    foreach (aTwrLED LED in theLEDs)
                    {
                        int relAddr = Convert.ToInt32(relName.Substring(3, 1));
                        string sDevStat = lanrorexHat.dDevices[devNo].currStatus.Substring(relAddr - 1, 1);
                        if (!sDevStat.ToUpper().Equals("-"))
                        {
                            byte b;
                            if (sDevStat.ToUpper().Equals("F"))
                                b = 3;
                            else
                                b = Convert.ToByte(sDevStat);
                            // An unchanged state does nothing, which keeps a running flash loop
                            // from being started again.
                            if (LED.stat != b)
                            {
                                if (b == 0 || b == 1)
                                {
                                    LED.stat = b;
                                    RedrawOneLED(LED);
                                }
                                else
                                {
                                    if (b == 3)
                                    {
                                        // When the flash mode is "-", a flash request leaves the
                                        // LED and its stored state as they were.
                                        if (LED.twrRelay.relFlashmode.name != "-")
                                        {
                                            LED.stat = 3;
                                            doFlash(LED);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Derives the width from the current picBox height. When that rounds below pbMinWidth, the
        /// whole tower shrinks to its minimum instead.
        /// </summary>
        private void SetCorrectRatio()
        {
            double w = CalcWidthFromHeight(ST.numLEDsInTwr, picBox.Height);
            if ((int)Math.Round(w) < pbMinWidth)
            {
                mnuMinimize_Click(this, null);
                return;
            }
            // With all four anchors set, resizing the form would resize picBox again. Top and Left
            // alone let the form be fitted around the set size before stretching is restored.
            picBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;   //change this so we can control the picBox dims directly
            picBox.Width = (int)Math.Round(w);
            fMain.Width = picBox.Width + (2 * aMargin);
            fMain.Height = picBox.Height + (2 * aMargin);
            picBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        }
        
        private void mnuRatio_Click(object sender, EventArgs e)
        {
            SetCorrectRatio();
        }
        
        private void mnuMinimize_Click(object sender, EventArgs e)
        {
            picBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;   //change this so we can control the picBox dims directly
            picBox.Width = pbMinWidth;
            picBox.Height = pbMinHeight;
            fMain.Width = picBox.Width + (2 * aMargin);
            fMain.Height = picBox.Height + (2 * aMargin);
            picBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
        }

        /// <summary>
        /// The info window is found by its title, built from infoWinTitle and the quoted label, so
        /// a second one is not opened for the same tower.
        /// </summary>
        private void mnuTowerInfo_Click(object sender, EventArgs e)
        {
            int hWnd = FindWindow(null, infoWinTitle + LANROREX.quot(ST.label));
            if (hWnd == 0)
            {
                frmTwrInfo f = new frmTwrInfo(lanrorexHat, lanrorexST, ST.label);
                f.Show();
            }
            else
            {
                // bring it to the front
                SetForegroundWindow((IntPtr)hWnd);
            }
        }

        /// <summary>
        /// The log file path and viewer program both come from the client INI. StartProgr returns
        /// error text, and a non-empty result is shown.
        /// </summary>
        private void mnuShowLastLog_Click(object sender, EventArgs e)
        {
            string fPath = lanrorexHat.iniClientInfo.ReadStr(GSThat.secLogFiles, GSThat.cSvcName, null, 255, true);
            string err = LANROREX.StartProgr(lanrorexHat.iniClientInfo.ReadStr(GSThat.secLogViewer, "App", null, 255, true), LANROREX.quot(fPath), -2);
            if (!String.IsNullOrEmpty(err))
            {
                MessageBox.Show(err, "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        private void mnuShowLastSensorStatus_Click(object sender, EventArgs e)
        {
            int hWnd = FindWindow(null, GSThat.cLSSWinTitle);
            if (hWnd == 0)
            {
                frmSensStat f = new frmSensStat(lanrorexHat);
                f.Show();
            }
            else
            {
                // bring it to the front and give it the focus
                ShowWindow((IntPtr)hWnd, SW_SHOWNORMAL);     //make normal in case it was minimized
                SetForegroundWindow((IntPtr)hWnd);
            }
        }

        /// <summary>
        /// Holding Shift when a resize ends corrects the proportion first. Width and height are
        /// then raised separately to their minimums.
        /// </summary>
        private void frmTower_ResizeEnd(object sender, EventArgs e)
        {
            if (ModifierKeys == Keys.Shift)
            {
                SetCorrectRatio();
            }
            if (picBox.Width < pbMinWidth)
            {
                picBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                picBox.Width = pbMinWidth;
                fMain.Width = picBox.Width + (2 * aMargin);
                fMain.Height = picBox.Height + (2 * aMargin);
                picBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            }
            if (picBox.Height < pbMinHeight)
            {
                picBox.Anchor = AnchorStyles.Top | AnchorStyles.Left;
                picBox.Height = pbMinHeight;
                fMain.Width = picBox.Width + (2 * aMargin);
                fMain.Height = picBox.Height + (2 * aMargin);
                picBox.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            }
        }

        /// <summary>
        /// Rereads "Device#n" for devices 1 to devCount on every tick, so edits to the INI show up
        /// within 500 ms. Devices without a value are skipped.
        /// </summary>
        private void timVIRTUAL_Tick(object sender, EventArgs e)
        {
            for (int cnt = 1; cnt <= lanrorexHat.devCount(); cnt++)
            {
                string statusStr = lanrorexHat.iniClientInfo.ReadStr(GSThat.secStatForVirtual, "Device#" + cnt.ToString(), null, 255, true);
                if (!String.IsNullOrEmpty(statusStr))
                {
                    lanrorexHat.dDevices[cnt].currStatus = statusStr;
                    RefreshTower(cnt);
                }
            }
        }

        private class hatMsgEventListener
        {
            public void doActionIfMsgFiredFromHat(object o, clsHat.MyEventArgs e)
            {
                string msg = e.msgTxt;
                if (e.msgCls != clsHat.msgClass.NewStat)
                    return;
                for (int devNo = 1; devNo < lanrorexHat.dDevices.Count; devNo++)
                {
                    GSThat.clsDevice dev = lanrorexHat.dDevices[devNo];
                    if (msg.Contains(":" + dev.IP + ":"))
                    {
                        clsHat.clsInvData inv = clsHat.InventoryStringToData(msg);
                        if (!dev.currStatus.Equals(inv.RelStatusAsString))
                        {
                            dev.currStatus = inv.RelStatusAsString;
                            RefreshTower(devNo);
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// components owns the tooltip, the timer and the context menu, so they are released here.
        /// </summary>
        protected override void Dispose(bool disposing)
{
if (disposing && (components != null))
{
components.Dispose();
}
base.Dispose(disposing);
}

/// <summary>
/// Wires the mouse-down, menu, timer and form event handlers. A form style without borders is why
/// moving and resizing are done by WndProc and picBoxRes_MouseDown.
/// </summary>
private void InitializeComponent()
{
this.components = new System.ComponentModel.Container();
System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTower));
this.picBox = new System.Windows.Forms.PictureBox();
this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
this.mnuClose = new System.Windows.Forms.ToolStripMenuItem();
this.mnuSep1 = new System.Windows.Forms.ToolStripSeparator();
this.mnuTowerInfo = new System.Windows.Forms.ToolStripMenuItem();
this.mnuShowLastLog = new System.Windows.Forms.ToolStripMenuItem();
this.mnuShowLastSensorStatus = new System.Windows.Forms.ToolStripMenuItem();
this.mnuSep2 = new System.Windows.Forms.ToolStripSeparator();
this.mnuRatio = new System.Windows.Forms.ToolStripMenuItem();
this.mnuMinimize = new System.Windows.Forms.ToolStripMenuItem();
this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
this.timVIRTUAL = new System.Windows.Forms.Timer(this.components);
((System.ComponentModel.ISupportInitialize)(this.picBox)).BeginInit();
this.contextMenuStrip1.SuspendLayout();
this.SuspendLayout();
// 
// picBox
// 
this.picBox.BackColor = System.Drawing.SystemColors.Control;
this.picBox.ContextMenuStrip = this.contextMenuStrip1;
this.picBox.Location = new System.Drawing.Point(49, 38);
this.picBox.Margin = new System.Windows.Forms.Padding(0);
this.picBox.Name = "picBox";
this.picBox.Size = new System.Drawing.Size(334, 196);
this.picBox.TabIndex = 0;
this.picBox.TabStop = false;
this.picBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.picBoxRes_MouseDown);
// 
// contextMenuStrip1
// 
this.contextMenuStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
this.mnuClose,
this.mnuSep1,
this.mnuTowerInfo,
this.mnuShowLastLog,
this.mnuShowLastSensorStatus,
this.mnuSep2,
this.mnuRatio,
this.mnuMinimize});
this.contextMenuStrip1.Name = "contextMenuStrip1";
this.contextMenuStrip1.Size = new System.Drawing.Size(361, 232);
// 
// mnuClose
// 
this.mnuClose.Name = "mnuClose";
this.mnuClose.Size = new System.Drawing.Size(360, 36);
this.mnuClose.Text = "Close";
this.mnuClose.Click += new System.EventHandler(this.mnuClose_Click);
// 
// mnuSep1
// 
this.mnuSep1.Name = "mnuSep1";
this.mnuSep1.Size = new System.Drawing.Size(357, 6);
// 
// mnuTowerInfo
// 
this.mnuTowerInfo.Name = "mnuTowerInfo";
this.mnuTowerInfo.Size = new System.Drawing.Size(360, 36);
this.mnuTowerInfo.Text = "LED and Relay Status Info";
this.mnuTowerInfo.Click += new System.EventHandler(this.mnuTowerInfo_Click);
// 
// mnuShowLastLog
// 
this.mnuShowLastLog.Name = "mnuShowLastLog";
this.mnuShowLastLog.Size = new System.Drawing.Size(360, 36);
this.mnuShowLastLog.Text = "Last Service Log File";
this.mnuShowLastLog.Click += new System.EventHandler(this.mnuShowLastLog_Click);
// 
// mnuShowLastSensorStatus
// 
this.mnuShowLastSensorStatus.Name = "mnuShowLastSensorStatus";
this.mnuShowLastSensorStatus.Size = new System.Drawing.Size(360, 36);
this.mnuShowLastSensorStatus.Text = "Last Sensor Status";
this.mnuShowLastSensorStatus.Click += new System.EventHandler(this.mnuShowLastSensorStatus_Click);
// 
// mnuSep2
// 
this.mnuSep2.Name = "mnuSep2";
this.mnuSep2.Size = new System.Drawing.Size(357, 6);
// 
// mnuRatio
// 
this.mnuRatio.Name = "mnuRatio";
this.mnuRatio.Size = new System.Drawing.Size(360, 36);
this.mnuRatio.Text = "Set width to correct ratio";
this.mnuRatio.Click += new System.EventHandler(this.mnuRatio_Click);
// 
// mnuMinimize
// 
this.mnuMinimize.Name = "mnuMinimize";
this.mnuMinimize.Size = new System.Drawing.Size(360, 36);
this.mnuMinimize.Text = "Minimize";
this.mnuMinimize.Click += new System.EventHandler(this.mnuMinimize_Click);
// 
// timVIRTUAL
// 
this.timVIRTUAL.Interval = 500;
this.timVIRTUAL.Tick += new System.EventHandler(this.timVIRTUAL_Tick);
// 
// frmTower
// 
this.AutoScaleDimensions = new System.Drawing.SizeF(192F, 192F);
this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
this.ClientSize = new System.Drawing.Size(430, 282);
this.Controls.Add(this.picBox);
this.ForeColor = System.Drawing.SystemColors.Window;
this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
this.Name = "frmTower";
this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmTower_FormClosing);
this.Load += new System.EventHandler(this.frmTower_Load);
this.Shown += new System.EventHandler(this.frmTower_Shown);
this.ResizeEnd += new System.EventHandler(this.frmTower_ResizeEnd);
((System.ComponentModel.ISupportInitialize)(this.picBox)).EndInit();
this.contextMenuStrip1.ResumeLayout(false);
this.ResumeLayout(false);

}

/// <summary>
/// Width of the edge band that WndProc turns into resize borders.
/// </summary>
private const int RESIZE_HANDLE_SIZE = 24;
private IContainer components;
/// <summary>
/// Public, and reached as fMain.picBox by the static drawing code.
/// </summary>
public PictureBox picBox;
private ContextMenuStrip contextMenuStrip1;
private ToolStripMenuItem mnuClose;
private ToolTip toolTip1;
private ToolStripMenuItem mnuRatio;
private ToolStripMenuItem mnuTowerInfo;
private ToolStripSeparator mnuSep1;
private ToolStripMenuItem mnuMinimize;
/// <summary>
/// Enabled only in virtual mode. Its 500 ms interval is set in InitializeComponent.
/// </summary>
private System.Windows.Forms.Timer timVIRTUAL;
private ToolStripMenuItem mnuShowLastLog;
private ToolStripMenuItem mnuShowLastSensorStatus;
private ToolStripSeparator mnuSep2;
    }
}
