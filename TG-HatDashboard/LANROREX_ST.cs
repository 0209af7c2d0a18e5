using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using log4net;

namespace TG_Hat
{
    /// <summary>
    /// Tower manipulation handling.
    /// This is the second half of the LANROREX "ST" object, which handles towers
    /// </summary>
    public class LANROREX_ST
    {
        // form and control sizes
        public const int gWidth = 518;
        public const int gHeight = 450;
        private const int gyIncrementCap = 40 + 120;
        private const int gyIncrement = 410;
        public const int gyOverlap = 40; // for towers, how many pixels do they need to overlap in the group box info?

        public const int maxLengthTwrLabel = 20;
        public const int maxLengthTwrComment = 30;
        public const string infoWinTitle = "LED and Relay Status Info for ";

        // all for my arbitrary formulas for pulling apart LED-element width and height
        private const double gRatioFirstElement = 1.17760617760618;
        private const double gRatioSecondToLastElement = 0.791505791505791;

        [Conditional("DEBUG")]
        private static void dbgi(string s)
        {
        }

        public class aTwrLED
        {
            public GSThat.aRelay twrRelay; // dito, twr based
            public Int32 posInTower; // 0-based array to mimic relay position, which then can be matched
            public Int32 yPos;
            public byte stat; // 0=off, 1=on, 3=flash
        }

        public class aTower
        {
            public string label = "-"; // e.g., Norfolk
            public string comment = string.Empty; // e.g., Norfolk, VA
            public Int32 numLEDsInTwr;
            /// <summary>
            /// Index 0 is left unused, so LEDs run 1..10 to match relay positions. Every loop over
            /// a tower expects indexes 1..10 to be filled.
            /// </summary>
            public aTwrLED[] LEDs = new aTwrLED[11];
            public Point locXY;
            public Size szWxH;

            public List<string> UsedRelNames = new List<string>(); // e.g., for initializing the HAT one time, this collects the names of all relays
        }

        public Dictionary<string, aTower> dTowerDefs = new Dictionary<string, aTower>(StringComparer.InvariantCultureIgnoreCase);

        // -----------------------------------
        public const string secTwrs = "TOWERS";

        public GSThat lanrorexHat;

        public LANROREX_ST(GSThat _lanrorexHat)
        {
            lanrorexHat = _lanrorexHat;
        }

        public string getTwrRelLabelsAsString(aTower twr)
        {
            string res = string.Empty;

            // Needs LEDs 1..10 filled, as ini_readTowerDefs does. The result is ten
            // comma-separated names, "-" included for unused lamps.
            for (int i = 1; i <= 10; i++)
            {
                res += twr.LEDs[i].twrRelay.relVerbName + ",";
            }
            return res.TrimEnd(',');
        }

        public static Int32[] calcLocPoints(Int32 numLEDs)
        {
            // I used to use the Label.Bottom value, but it didn't increment in that exact order for some reason, even though it looked fine without the gaps

            Int32 last = gyIncrementCap;
            // Index 0 is always 0 and the array has numLEDs + 1 entries, so the offsets are
            // indexed 1-based like the LEDs. For example, numLEDs = 3 gives [0, 160, 570, 980].
            Int32[] arrLocPts = new Int32[numLEDs + 1];

            arrLocPts[0] = 0;
            if (numLEDs > 0) arrLocPts[1] = gyIncrementCap;

            // After the first element's fixed offset, each further element adds gyIncrement. With
            // numLEDs of 1 or less the loop does nothing, and 0 gives only [0].
            for (var i = 2; i <= numLEDs; i++)
            {
                last += gyIncrement;
                arrLocPts[i] = last;
            }
            return arrLocPts;
        }

        private Int32 cntLEDsUsed(aTower twr)
        {
            // Counts down from 10 and stops at the first relay whose name is not "-". Only
            // trailing "-" entries are dropped, so named 1-4 with 5-10 "-" gives 4, while a "-"
            // between named relays is still counted.
            Int32 iCount = 10;

            for (Int32 i = 10; i > 0; i--)
            {
                if (!twr.LEDs[i].twrRelay.relVerbName.Equals("-"))
                {
                    break; // premature exot from for loop-down
                }
                iCount--;
            }
            return iCount;
        }

        public Point[] arrLoc;

        public string ini_readTowerDefs()
        {
            Dictionary<string, string> tmp = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

            bool bOK = lanrorexHat.ini.GetSection(secTwrs, tmp, maxLengthTwrLabel, true);
            if (!bOK)
            {
                tmp.TryGetValue("ERR", out string err);
                return err;
            }

            // they were good...
            dTowerDefs.Clear();

            // let's set the first one to the blank...
            dTowerDefs.Add(string.Empty, null);

            // fill the real ones...
            try
            {
                foreach (var item in tmp)
                {
                    aTower newTwr = new aTower();

                    newTwr.label = item.Key;

                    // Labels are clipped to 20 characters before being added. The dictionary
                    // ignores case, so two keys that clip to the same label make Add throw, and
                    // the catch below returns that as the message.
                    if (newTwr.label.Length > maxLengthTwrLabel)
                    {
                        newTwr.label = newTwr.label.Substring(0, maxLengthTwrLabel); // clip it to the lenght defined...
                    }

                    // check for any comment...
                    string[] splitvals = item.Value.Split('|');

                    newTwr.comment = splitvals.Length > 1 ? splitvals[1].Trim() : string.Empty;

                    if (newTwr.comment.Length > maxLengthTwrComment)
                    {
                        newTwr.comment = newTwr.comment.Substring(0, maxLengthTwrComment); // clip it to the lenght defined...
                    }

                    string[] splitvals0 = splitvals[0].Split(':');

                    for (int i = 1; i <= 10; i++)
                    {
                        // Every LED gets its own relay object, even when the name matches no
                        // device relay. That relay keeps the defaults from its constructor, while
                        // a matched relay is copied in.
                        newTwr.LEDs[i] = new aTwrLED();
                        newTwr.LEDs[i].posInTower = i;
                        newTwr.LEDs[i].twrRelay = new GSThat.aRelay();
                        
                        string szRelName = splitvals0[i - 1].Trim();
                        GSThat.aRelay hatRel = lanrorexHat.GetDevRelayFromLabel(szRelName);

                        if (hatRel != null)
                        {
                            lanrorexHat.copyRel(hatRel, newTwr.LEDs[i].twrRelay);
                        }
                    }
                    // Sets numLEDsInTwr only after all ten LEDs are filled, because cntLEDsUsed
                    // reads LEDs 10 down to 1.
                    newTwr.numLEDsInTwr = cntLEDsUsed(newTwr);

                    dTowerDefs.Add(newTwr.label, newTwr);
                }
            }
            catch (Exception ex)
            {
                return LANROREX.msgEx(ex);
            }
            return string.Empty;
        }

        public void ini_saveTowerDef(string label)
        {
            aTower twr;
            
            dTowerDefs.TryGetValue(label, out twr);

            // Label    : led1  : led2  : led3   : led4  : led5  : led6  : led7  : led8  : led9  : led10

            string final = new string(' ', maxLengthTwrLabel - label.Length);

            for (int i = 1; i <= 10; i++)
            {
                final += twr.LEDs[i].twrRelay.relVerbName.PadRight(GSThat.maxLengthRelVerbName, ' '); // pad to 10 on the right only...
                if (i < 10)
                {
                    final += " : ";
                }
            }

            final += " | " + twr.comment; // the comment is appended at the end and will automatically be read back in, after the 'is used?' flag

            lanrorexHat.ini.WriteStr(secTwrs, label, final);
        }

        /// <summary>
        /// Subtracts the blank placeholder added when towers are read, so an empty dictionary and
        /// one holding only the blank entry both give 0.
        /// </summary>
        public Int32 twrCount()
        {
            if (dTowerDefs == null)
                return 0;

            if (dTowerDefs.Count == 0)
                return 0;

            // because we'll have a blank entry...
            return dTowerDefs.Count - 1;
        }


        /* Some formulas, using given ratios to hand-derived formulae */
        /* example calcs for a height of 400:
         * 
            | Num| Width| Height | Ratio H/W (for checking)
            |  12|    15|     398 | 26.53333333				
            |  11|    16|     390 | 24.375
            |  11|    17|     400 | 23.52941176
            |  10|    19|     388 | 20.42105263
            |  12|    16|     420 | 26.25
            |  12|    15|     398 | 26.53333333
            |  12|    14|     371 | 26.5
            
            and for width
            | Num| Width| Height | Ratio W/H
            |  12|    15|     398 | 0.037688442
            |  11|    16|     390 | 0.041025641
            |  11|    17|     400 | 0.0425
            |  10|    19|     388 | 0.048969072
            |  12|    16|     420 | 0.038095238
            |  12|    15|     398 | 0.037688442
            |  12|    14|     371 | 0.037735849
         */

        public static double CalcHeightFromWidth(Int32 numLEDs, Int32 w)
        {
            // The first element's height is w * gRatioFirstElement, and each further one is w *
            // gRatioSecondToLastElement. For example, 10 LEDs at width 15 give 17.66 + 9 * 11.87 ≈
            // 124.5.
            return (w * gRatioFirstElement + (numLEDs - 1) * w * gRatioSecondToLastElement);
        }

        public static double CalcWidthFromHeight(Int32 numLEDs, Int32 h)
        {
            // Inverse of CalcHeightFromWidth: h / (n * r2 + r1 - r2). For 10 LEDs at height 124.5
            // the divisor is ≈ 8.30, so the width is ≈ 15.
            return (h / ((numLEDs * gRatioSecondToLastElement) + gRatioFirstElement - gRatioSecondToLastElement));
        }

        public static Color GetColFromChar(char c)
        {
            // Case-insensitive, so "r" and "R" both give Red.
            switch (c.ToString().ToUpper())
            {
                case "R":
                    return Color.Red;
                case "Y":
                    return Color.Yellow;
                case "G":
                    return Color.Green;
                case "W":
                    return Color.White;
                case "B":
                    return Color.Blue;
                default:
                    break;
            }
            // Any unknown letter falls back to Green, the same as "G".
            return Color.Green;
        }

        public class clsTwrCtlsMon
        {
            public Label lblCol = new Label();
            public Label lblRelVerb = new Label();
            public Label lblRelShort = new Label();
            public Label lblStatusInfo = new Label();
        }


        // takes GroupBox grpST as the bounding device to put the labels

        public clsTwrCtlsMon[] CreateTwrInfoControls(Form frm, GroupBox grpST, bool AddStatus = false)
        {
            // Sized 11 and filled 1..10, so index 0 stays null, matching the tower's 1-based LEDs.
            clsTwrCtlsMon[] arrItems = new clsTwrCtlsMon[11];
            Font myfont = new System.Drawing.Font("Lucida Console", 8.0f); // for relay labels...

            // Rows start at cp(18) and step by cp(16). All sizes and positions go through
            // GSTgraph.cp with the form.
            Int32 yIncr = GSTgraph.cp(frm, 16);
            Int32 myY = GSTgraph.cp(frm, 18);

            for (Int32 i = 1; i <= 10; i++)
            {
                String sIdx = i.ToString();

                arrItems[i] = new clsTwrCtlsMon();

                arrItems[i].lblCol.Name = "lblTwrLED" + sIdx;
                arrItems[i].lblCol.Parent = grpST;
                arrItems[i].lblCol.Location = new Point(GSTgraph.cp(frm, 10), myY);
                arrItems[i].lblCol.Size = new Size(GSTgraph.cp(frm, 22), GSTgraph.cp(frm, 14));
                arrItems[i].lblCol.BorderStyle = BorderStyle.FixedSingle;

                arrItems[i].lblRelVerb.Name = "lblTwrRelVerb" + sIdx;
                arrItems[i].lblRelVerb.Parent = grpST;
                arrItems[i].lblRelVerb.Location = new Point(GSTgraph.cp(frm, 36), myY);
                arrItems[i].lblRelVerb.Font = myfont;
                arrItems[i].lblRelVerb.ForeColor = Color.Navy;
                arrItems[i].lblRelVerb.Size = new Size(GSTgraph.cp(frm, 76), GSTgraph.cp(frm, 14));
                arrItems[i].lblRelVerb.TextAlign = ContentAlignment.MiddleLeft;

                arrItems[i].lblRelShort.Name = "lblTwrRelShort" + sIdx;
                arrItems[i].lblRelShort.Parent = grpST;
                arrItems[i].lblRelShort.Location = new Point(GSTgraph.cp(frm, 108), myY);
                arrItems[i].lblRelShort.Font = myfont;
                arrItems[i].lblRelShort.ForeColor = Color.Navy;
                arrItems[i].lblRelShort.Size = new Size(GSTgraph.cp(frm, 50), GSTgraph.cp(frm, 14));
                arrItems[i].lblRelShort.TextAlign = ContentAlignment.MiddleLeft;

                if (AddStatus)
                {
                    arrItems[i].lblStatusInfo.Name = "lblStatusInfo" + sIdx;
                    arrItems[i].lblStatusInfo.Parent = grpST;
                    // The status column's x position reuses gyIncrementCap (160) through cp,
                    // placing it to the right of the short relay label, which ends at cp(158).
                    arrItems[i].lblStatusInfo.Location = new Point(GSTgraph.cp(frm, gyIncrementCap), myY);
                    arrItems[i].lblStatusInfo.Font = myfont;
                    arrItems[i].lblStatusInfo.ForeColor = Color.Navy;
                    // AutoSize lets status text of any length show without a fixed width, unlike
                    // the fixed-size relay labels.
                    arrItems[i].lblStatusInfo.AutoSize = true;
                    arrItems[i].lblStatusInfo.TextAlign = ContentAlignment.MiddleLeft;
                }

                myY += yIncr;
            }
            return arrItems;
        }
    }
}
