/*
 * Orders ListView rows by one column's text using an ordinal, case-insensitive compare, and
 * negates the result for descending order. The extension method turns on the non-public
 * DoubleBuffered property of a ListView through reflection.
 */
using System;
using System.Collections;
using System.Reflection;
using System.Windows.Forms;

namespace TG_Hat
{
    /// <summary>
    /// Sorts ListView items by the text of the sub-item in SortColumn, in SortOrder.
    /// </summary>
    public class ListViewColumnSorter : IComparer
    {
        public int SortColumn = 0;
        public SortOrder SortOrder = SortOrder.Ascending;

        public int Compare(object x, object y)
        {
            // "apple" sorts before "Banana" here; a SortColumn beyond a row's sub-items throws.
            int ret = string.Compare(((ListViewItem)x).SubItems[SortColumn].Text, ((ListViewItem)y).SubItems[SortColumn].Text, StringComparison.OrdinalIgnoreCase);
            return SortOrder == SortOrder.Descending ? -ret : ret;
        }
    }

    public static class ListViewExtensions
    {
        public static void DoubleBuffering(this ListView lv, bool on)
        {
            typeof(Control).GetProperty("DoubleBuffered", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(lv, on, null);
        }
    }
}
