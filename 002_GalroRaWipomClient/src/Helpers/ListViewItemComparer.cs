/*
 * Orders list-view rows by one column and picks the comparison from the column header text:
 * numeric for headers containing #, Value, Address or RTU, date for Date or Time, and plain string
 * otherwise. Descending order flips the sign.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Helpers
{
    internal class ListViewItemComparer : IComparer<ListViewItem>
    {
        private readonly int col;
        private readonly SortOrder order;
        private readonly string header;

        public ListViewItemComparer()
        {
            col = 0;
            order = SortOrder.Ascending;
        }

        /// <summary>
        /// The header is matched by substring, so the sorting code must pass the clicked column's
        /// header text along with its index.
        /// </summary>
        public ListViewItemComparer(int column, SortOrder order, string header)
        {
            col = column;
            this.order = order;
            this.header = header;
        }

        public int Compare(ListViewItem x, ListViewItem y)
        {
            if ((x == null) || (y == null)) return 0;
            // The numeric tests come first, so a header such as Value Time sorts as numbers, not
            // dates.
            int returnVal = -1;
            DateTime dx = DateTime.MinValue, dy = DateTime.MinValue;
            double ix = 0, iy = 0;

            // Numeric compare (values have decimals); a value that fails to parse reads as 0.
            if ((header.Contains("#")) || (header.Contains("Value")) || (header.Contains("Address"))
                || (header.Contains("RTU")))
            {
                double.TryParse(x.SubItems[col].Text, out ix);
                double.TryParse(y.SubItems[col].Text, out iy);
                if (ix < iy) returnVal = -1;
                else if (ix > iy) returnVal = 1;
                else return 0;
            }
            else if ((header.Contains("Date")) || (header.Contains("Time")))
            {
                // A date that fails to parse becomes DateTime.MinValue and sorts earliest.
                DateTime.TryParse(x.SubItems[col].Text, out dx);
                DateTime.TryParse(y.SubItems[col].Text, out dy);
                returnVal = DateTime.Compare(dx, dy);
            }
            else
                returnVal = string.Compare(x.SubItems[col].Text, y.SubItems[col].Text);

            // Equal numeric values return 0 early; other results are negated here for descending
            // order, so 1 becomes -1.
            if (order == SortOrder.Descending)
                returnVal *= -1;

            return returnVal;
        }
    }
}
