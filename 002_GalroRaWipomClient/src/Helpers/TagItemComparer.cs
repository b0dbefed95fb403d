/*
 * Orders list-view rows by one column through the non-generic IComparer, casting both arguments to
 * ListViewItem, which suits ListView.ListViewItemSorter. The header text picks integer, date or
 * string comparison, and descending order flips the sign.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Helpers
{
    internal class TagItemComparer : IComparer
    {
        private readonly int col;
        private readonly SortOrder order; 
        private readonly string header;

        public TagItemComparer()
        {
            col = 0;
            order = SortOrder.Ascending;
        }

        public TagItemComparer(int column, SortOrder order, string header)
        {
            col = column;
            this.order = order;
            this.header = header;
        }

        /// <summary>
        /// Both arguments must be ListViewItem rows with a subitem at the column index.
        /// </summary>
        public int Compare(object x, object y) // IComparer Member
        {
                // Every branch below assigns the result; values that do not parse take a default.
                int returnVal = -1;
                DateTime dx = DateTime.MinValue, dy = DateTime.MinValue;
                int ix = 0, iy = 0;

                // Besides the headers that ListViewItemComparer treats as numeric, Log Period also
                // sorts as a number here.
                if ((header.Contains("#")) || (header.Contains("Value")) || (header.Contains("Address"))
                    || (header.Contains("RTU")) || (header.Contains("Log Period")))
                {
                    // A value that does not parse counts as 0.
                    int.TryParse(((ListViewItem)x).SubItems[col].Text, out ix);
                    int.TryParse(((ListViewItem)y).SubItems[col].Text, out iy);
                    // Parsing is integer-only, so a cell such as 2.5 fails and counts as 0, tying
                    // with an empty cell.
                    if (ix < iy) returnVal = -1;
                    else if (ix > iy) returnVal = 1;
                    else return 0;
                }
                else if ((header.Contains("Date")) || (header.Contains("Time")))
                {
                    DateTime.TryParse(((ListViewItem)x).SubItems[col].Text, out dx);
                    DateTime.TryParse(((ListViewItem)y).SubItems[col].Text, out dy);
                    // Unparsed dates stay at DateTime.MinValue and sort before every real date.
                    returnVal = DateTime.Compare(dx, dy);
                }
                else
                    returnVal = String.Compare(((ListViewItem)x).SubItems[col].Text,
                            ((ListViewItem)y).SubItems[col].Text);

                if (order == SortOrder.Descending)
                    returnVal *= -1;

                return returnVal;
    
        }
    }

}
