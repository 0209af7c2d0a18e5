/*
 * Sorts a ListView by a clicked column through the shared ListViewColumnSorter, but first rewrites
 * the cell texts of some columns into sort keys and restores them right after the sort.
 * SortColumnCore picks the column and order, calls MakeSymbolColumnSortable in mode 1 to encode,
 * calls lv.Sort, then calls it in mode 0 to decode. Limit columns use normTGLim and
 * normTGLimRevert, IP columns use LANROREX.normIP, and status columns get the item's Tag put in
 * front. Each decode step removes exactly what its encode step added, so the two passes must stay
 * paired.
 */
using System;
using System.Windows.Forms;



namespace TG_Hat
{
    internal class clsLstVwCommon
    {
        private ListView lv;
        /// <summary>
        /// Its SortColumn and SortOrder drive the sort, and normTGLim also reads SortOrder to pick
        /// its marker character.
        /// </summary>
        public ListViewColumnSorter lvCS;

        /// <summary>
        /// Status cells holding this placeholder are never prefixed or cut.
        /// </summary>
        public const string cToBeFilled = "n/a";

        public clsLstVwCommon(ListView _lv)
        {
            lv = _lv;
            lv.DoubleBuffering(true);
            lvCS = new ListViewColumnSorter();
            lv.ListViewItemSorter = lvCS;
        }

        #region SortIndication

        /// <summary>
        /// Turns "number unit" into a fixed-width key, e.g. "13.2 mA" becomes "&gt;0013.2 mA" and
        /// "0 mA" becomes "=0000.0 mA"; the characters '&lt;', '=' and '&gt;' are consecutive in
        /// ASCII, so negatives, zero and positives form three groups.
        /// </summary>
        private string normTGLim(string sVal)
        {
            // contains a( (+/-) value ) and a non-separated condition like "mA" or "Celsius"
            string[] parts = sVal.Split(' ');

            // Text that is not exactly two space-separated parts gets a one-character marker,
            // which normTGLimRevert removes again.
            if (parts.Length != 2)
            {
                if (lvCS.SortOrder == SortOrder.Ascending)
                    return '§' + sVal;
                else
                    return '!' + sVal;
            }

            string sNo = parts[0];
            // The plus or plus-minus sign is dropped here and rebuilt by normTGLimRevert from the
            // '<', '=' or '>' prefix.
            if (sNo[0] == '±' || sNo[0] == '+')
            {
                sNo = sNo.Substring(1);
            }

            float fVar;
            try
            {
                // Parsing uses the current culture, so the decimal separator may be '.' or ','.
                fVar = Convert.ToSingle(sNo);
            }
            catch (Exception)
            {
                // Marked like the other texts, since normTGLimRevert cuts the first character.
                return (lvCS.SortOrder == SortOrder.Ascending ? '§' : '!') + sVal;
            }

            // normalize numbers to FF.FF format to get them sorted..

            string newVal;
            // Example: "-3.5 mA" formats as "-0003.5", loses the minus, and maps to "<JJJG.E mA";
            // since 9 maps to A and 3 to G, -9 sorts before -3.
            if (fVar < 0f)
            {
                newVal = '<' + fVar.ToString("0000.0").Replace("-", string.Empty) + " " + parts[1];
                // reverse each digit because we have negative numbers (-3 is higher than -9 because of the sign)
                newVal = newVal.Replace("0", "J");
                newVal = newVal.Replace("1", "I");
                newVal = newVal.Replace("2", "H");
                newVal = newVal.Replace("3", "G");
                newVal = newVal.Replace("4", "F");
                newVal = newVal.Replace("5", "E");
                newVal = newVal.Replace("6", "D");
                newVal = newVal.Replace("7", "C");
                newVal = newVal.Replace("8", "B");
                newVal = newVal.Replace("9", "A");
            }
            else if (fVar == 0f)
            {
                newVal = '=' + fVar.ToString("0000.0") + " " + parts[1];
            }
            else
            {
                newVal = '>' + fVar.ToString("0000.0") + " " + parts[1];
            }
            return newVal;
        }

        /// <summary>
        /// Decodes a normTGLim key, e.g. "&lt;JJJG.E mA" gets '-', trims leading J to "G.E", maps
        /// back to "3.5" and gives "-3.5 mA". Positive values always come back with a '+', and zero
        /// with '±'.
        /// </summary>
        private string normTGLimRevert(string sVal)
        {
            // contains a( (+/-) value ) and a non-separated condition like "mA" or "Celsius"
            string[] parts = sVal.Split(' ');

            if (parts.Length != 2)
                return sVal.Substring(1);

            string newVal = string.Empty;
            string sNo = parts[0];
            char sign = sNo[0];
            bool negative = false;
            switch (sign)
            {
                case '<':
                    newVal += '-';
                    negative = true;
                    break;
                case '=':
                    newVal += '±';
                    break;
                case '>':
                    newVal += '+';
                    break;
            }
            // Drops the '<', '=' or '>' prefix before the digits are trimmed.
            sNo = sNo.Substring(1);

            // now needs a symmetric jump from 0000 to 9999 to make sorting right when we come from more than 9 values like "13.2 mA"
            if (!negative)
                sNo = sNo.TrimStart(new char[] { '0' });
            else
                sNo = sNo.TrimStart(new char[] { 'J' });

            // if the first character now is a decimal symbol then add a leading 0
            if (sNo[0] == '.' || sNo[0] == ',')
            {
                // Zero itself trims to ".0", so a leading 0 (or J) is restored, giving "±0.0".
                if (!negative)
                    sNo = "0" + sNo;
                else
                    sNo = "J" + sNo;
            }

            if (negative)
            {
                sNo = sNo.Replace("J", "0");
                sNo = sNo.Replace("I", "1");
                sNo = sNo.Replace("H", "2");
                sNo = sNo.Replace("G", "3");
                sNo = sNo.Replace("F", "4");
                sNo = sNo.Replace("E", "5");
                sNo = sNo.Replace("D", "6");
                sNo = sNo.Replace("C", "7");
                sNo = sNo.Replace("B", "8");
                sNo = sNo.Replace("A", "9");
            }

            newVal += sNo + " " + parts[1];

            return newVal;
        }

        /// <summary>
        /// Column names are matched without regard to case, and columns not listed are left as they
        /// are.
        /// </summary>
        private void MakeSymbolColumnSortable(string colHeaderText, int col, int mode) // if MODE == 1 then we want to SORT; if not we want to de-normalize our sort sign mods
        {
            switch (colHeaderText.ToUpper())
            {
                case "STATUS":
                case "LAST STATUS (VERBOSE)":

                    // The decode pass cuts exactly one character, so the Tag text put in front
                    // must be a single character long.
                    if (mode == 1)
                        foreach (ListViewItem lvi in lv.Items)
                        {
                            // add the container's LastInvText value at the beginning of the string
                            if (!lvi.SubItems[col].Text.Equals(cToBeFilled))
                                lvi.SubItems[col].Text = lvi.Tag + lvi.SubItems[col].Text;
                        }
                    else
                        foreach (ListViewItem lvi in lv.Items)
                        {
                            // let it as it is if "n/a"
                            if (!lvi.SubItems[col].Text.Equals(cToBeFilled))
                                lvi.SubItems[col].Text = lvi.SubItems[col].Text.Substring(1); // cut away the LastInvText
                        }
                    break;

                case "LOLIM":
                case "HILIM":

                    if (mode == 1)
                        foreach (ListViewItem lvi in lv.Items)
                            lvi.SubItems[col].Text = normTGLim(lvi.SubItems[col].Text); // SORT
                    else
                        foreach (ListViewItem lvi in lv.Items)
                            lvi.SubItems[col].Text = normTGLimRevert(lvi.SubItems[col].Text); // DE-SORT
                    break;

                case "IP-ADDRESS":

                    if (mode == 1)
                        foreach (ListViewItem lvi in lv.Items)
                            lvi.SubItems[col].Text = LANROREX.normIP(lvi.SubItems[col].Text, false); // SORT
                    else
                        foreach (ListViewItem lvi in lv.Items)
                            lvi.SubItems[col].Text = LANROREX.normIP(lvi.SubItems[col].Text, true); // DE-SORT
                    break;
            }
        }


        /// <summary>
        /// Clicking the current column with toggleOrder flips the order; a different column keeps
        /// the current order. Returns e.g. "HiLim / Ascending".
        /// </summary>
        public string SortColumnCore(int colNo, bool toggleOrder = true)
        {
            LANROREX.ptrWait();
            // Repainting is held off while cell texts are rewritten, so the encoded keys are not
            // drawn.
            lv.BeginUpdate();

            if ((colNo == lvCS.SortColumn) && toggleOrder)
            {
                if (lvCS.SortOrder == SortOrder.Ascending)
                    lvCS.SortOrder = SortOrder.Descending;
                else
                    lvCS.SortOrder = SortOrder.Ascending;
            }
            else
            {
                lvCS.SortColumn = colNo;
            }
            MakeSymbolColumnSortable(lv.Columns[colNo].Text, colNo, 1); // SORT
            lv.Sort();
            MakeSymbolColumnSortable(lv.Columns[colNo].Text, colNo, 0); // DE-SORT because we got back the piped values

            lv.EndUpdate();
            LANROREX.ptrNorm();
            return lv.Columns[colNo].Text + " / " + lvCS.SortOrder.ToString();
        }


        /// <summary>
        /// Removes 19 characters from index 6; a string shorter than 25 characters makes Remove
        /// throw, and the original text is returned unchanged.
        /// </summary>
        public string withoutDT(string s)
        {
            if (s.Equals(cToBeFilled))
                return s;

            string x = s;
            try
            {
                x = s.Remove(6, 19);
            }
            catch (Exception)
            {
            }
            return x;
        }
        #endregion
    }
}
