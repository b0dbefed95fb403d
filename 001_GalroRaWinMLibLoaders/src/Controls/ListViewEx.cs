using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WinMLib.Controls
{
    public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);

    public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);

    public class SubItemEventArgs : EventArgs
    {
        public SubItemEventArgs(ListViewItem item, int subItem)
        {
            Item = item;
            SubItem = subItem;
        }

        public ListViewItem Item { get; private set; }

        /// <summary>
        /// Column index (ColumnHeader.Index) of the cell, not its display position.
        /// </summary>
        public int SubItem { get; private set; }
    }

    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string displayText)
            : base(item, subItem)
        {
            DisplayText = displayText;
        }

        /// <summary>
        /// The edited text; a handler may change it. It is stored in the sub-item unless Cancel is set.
        /// </summary>
        public string DisplayText { get; set; }

        public bool Cancel { get; set; }
    }

    /// <summary>
    /// ListView (Details view) whose cells are edited in place: a click (or a double click when
    /// DoubleClickActivation is set) on a cell raises SubItemClicked; the handler calls StartEditing
    /// with the editor control, which is laid over the cell. Enter or leaving the editor ends the
    /// edit and raises SubItemEndEditing, then the (possibly changed) DisplayText is stored in the
    /// sub-item unless the handler set Cancel. Escape drops the edit.
    /// </summary>
    public class ListViewEx : ListView
    {
        private Control _Editor;
        private Control _EditorParent;
        private ListViewItem _EditItem;
        private int _EditSubItem;

        public bool DoubleClickActivation { get; set; }

        public event SubItemEventHandler SubItemClicked;

        public event SubItemEndEditingEventHandler SubItemEndEditing;

        public void StartEditing(Control editor, ListViewItem item, int subItem)
        {
            if (_Editor != null)
            {
                EndEditing(true);
            }

            EnsureVisible(item.Index);
            Rectangle cell = GetSubItemBounds(item, subItem);
            // The editor stays inside the visible part of the list.
            if (cell.Left < 0)
            {
                cell.Width += cell.Left;
                cell.X = 0;
            }
            if (cell.Right > ClientSize.Width)
            {
                cell.Width = ClientSize.Width - cell.Left;
            }

            editor.Bounds = cell;
            editor.Text = item.SubItems[subItem].Text;
            // Shown before it joins the list: Mono's ListView draws its items in a child window of
            // its own, and Controls.Add stacks a new child above that window only when the child is
            // visible then; shown later, the editor stays hidden under the items.
            editor.Visible = true;

            // While editing, the editor is a child of the list, so that Enter and Escape reach
            // ProcessDialogKey here before the form's Accept/Cancel buttons.
            _EditorParent = editor.Parent;
            if (editor.Parent != this)
            {
                Controls.Add(editor);
            }

            _Editor = editor;
            _EditItem = item;
            _EditSubItem = subItem;

            editor.BringToFront();
            editor.Focus();
            TextBoxBase textBox = editor as TextBoxBase;
            if (textBox != null)
            {
                textBox.SelectAll();
            }
            editor.Leave += OnEditorLeave;
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (!DoubleClickActivation && e.Button == MouseButtons.Left)
            {
                OnCellClicked(e.Location);
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DoubleClickActivation && e.Button == MouseButtons.Left)
            {
                OnCellClicked(e.Location);
            }
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (_Editor != null)
            {
                if (keyData == Keys.Enter)
                {
                    EndEditing(true);
                    return true;
                }
                if (keyData == Keys.Escape)
                {
                    EndEditing(false);
                    return true;
                }
            }
            return base.ProcessDialogKey(keyData);
        }

        protected virtual void OnSubItemClicked(SubItemEventArgs e)
        {
            SubItemClicked?.Invoke(this, e);
        }

        protected virtual void OnSubItemEndEditing(SubItemEndEditingEventArgs e)
        {
            SubItemEndEditing?.Invoke(this, e);
        }

        private void OnCellClicked(Point location)
        {
            ListViewItem item = HitTest(location).Item;
            if (item == null)
            {
                return;
            }
            int subItem = GetSubItemAt(item, location.X);
            if (subItem >= 0)
            {
                OnSubItemClicked(new SubItemEventArgs(item, subItem));
            }
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        /// <summary>
        /// With accept, SubItemEndEditing is raised and its DisplayText stored unless cancelled;
        /// without, the cell keeps its text and no event is raised.
        /// </summary>
        private void EndEditing(bool accept)
        {
            Control editor = _Editor;
            ListViewItem item = _EditItem;
            int subItem = _EditSubItem;
            if (editor == null)
            {
                return;
            }

            editor.Leave -= OnEditorLeave;
            _Editor = null;
            _EditItem = null;

            if (editor.Focused)
            {
                Focus();
            }
            editor.Visible = false;
            if (_EditorParent != null && _EditorParent != this)
            {
                _EditorParent.Controls.Add(editor);
            }
            _EditorParent = null;

            if (!accept)
            {
                return;
            }

            SubItemEndEditingEventArgs args = new SubItemEndEditingEventArgs(item, subItem, editor.Text);
            OnSubItemEndEditing(args);
            if (!args.Cancel)
            {
                item.SubItems[subItem].Text = args.DisplayText;
            }
        }

        /// <summary>
        /// Columns in the order they are shown (they may be reordered by the user).
        /// </summary>
        private ColumnHeader[] GetColumnsInDisplayOrder()
        {
            ColumnHeader[] columns = new ColumnHeader[Columns.Count];
            foreach (ColumnHeader column in Columns)
            {
                columns[column.DisplayIndex] = column;
            }
            return columns;
        }

        private int GetSubItemAt(ListViewItem item, int x)
        {
            int left = item.Bounds.Left;
            foreach (ColumnHeader column in GetColumnsInDisplayOrder())
            {
                if (x >= left && x < left + column.Width)
                {
                    return column.Index;
                }
                left += column.Width;
            }
            return -1;
        }

        private Rectangle GetSubItemBounds(ListViewItem item, int subItem)
        {
            Rectangle row = item.Bounds;
            int left = row.Left;
            foreach (ColumnHeader column in GetColumnsInDisplayOrder())
            {
                if (column.Index == subItem)
                {
                    return new Rectangle(left, row.Top, column.Width, row.Height);
                }
                left += column.Width;
            }
            return new Rectangle(left, row.Top, 0, row.Height);
        }
    }
}
