/*
 * Sorts a ListView's rows by the text of one column. Ordenar wraps each item with the column index
 * and sorts the wrappers with SortComparer. It then clears the list and re-adds the items in
 * sorted order between BeginUpdate and EndUpdate. The instance remembers the last column, so
 * sorting the same column again flips the direction, and a new column starts ascending.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Windows.Forms;

namespace Stockman.Util
{
    public class CSortListView
    {
        private bool bASC = true;
        private int iCOL = -1;

        public void Ordenar(ListView listViewORD, int iCOL)
            {
            // E.g. column 2 sorts ascending, column 2 again sorts descending, and then column 0
            // sorts ascending.
            if (iCOL != this.iCOL)
                {
                bASC = true;
                this.iCOL = iCOL;
                }
            else
                {
                bASC = !bASC;
                }
            int iNUM = listViewORD.Items.Count;
            listViewORD.BeginUpdate();
            ArrayList sortedList = new ArrayList();
            for (int j = 0; j < iNUM; j++)
                {
                sortedList.Add(new SortWrapper(listViewORD.Items[j], iCOL));
                }
            sortedList.Sort(0, sortedList.Count, new SortWrapper.SortComparer(bASC));
            listViewORD.Items.Clear();
            for (int j = 0; j < iNUM; j++)
                listViewORD.Items.Add(((SortWrapper)sortedList[j]).sortItem);
            listViewORD.EndUpdate();
            }
    }

public class SortWrapper
    {
    internal ListViewItem sortItem;
    internal int sortColumn;
    public SortWrapper(ListViewItem Item, int iColumn)
        {
        sortItem = Item;
        sortColumn = iColumn;
        }
    public string Text
        {
        get
            {
            return sortItem.SubItems[sortColumn].Text;
            }
        }

    public class SortComparer : IComparer
        {
        private bool ascending;

        public SortComparer(bool asc)
            {
            ascending = asc;
            }

        public int Compare(Object x, Object y)
            {
            SortWrapper item1 = (SortWrapper)x;
            SortWrapper item2 = (SortWrapper)y;
            string left = item1.sortItem.SubItems[item1.sortColumn].Text;
            string right = item2.sortItem.SubItems[item2.sortColumn].Text;
            // This is a plain string comparison, so numbers sort as text, e.g. "10" before "9" in
            // ascending order. Multiplying by -1 reverses the order.
            return left.CompareTo(right) * (ascending ? 1 : -1);
            }
        }


}

}
