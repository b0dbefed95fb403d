using System;
using System.Drawing;
using System.Windows.Forms;
using GalroRa.Wipom.Constants;

namespace GalroRa.WipomClient.Forms.TagExtraOptions
{
    /// <summary>
    /// Lays out the extra-option controls as rows of "label: editor".
    /// </summary>
    internal static class OptionRows
    {
        private const int RowHeight = 27;
        private const int EditorLeft = 130;

        public static void Add(Control parent, int row, string label, Control editor)
        {
            parent.Controls.Add(new Label { Text = label, AutoSize = true, Location = new Point(3, row * RowHeight + 6) });
            editor.Location = new Point(EditorLeft, row * RowHeight + 3);
            editor.Width = 160;
            parent.Controls.Add(editor);
        }

        /// <summary>
        /// Drop-down list of the values of an enum, shown by name.
        /// </summary>
        public static ComboBox CreateEnumList(Type enumType)
        {
            ComboBox list = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            foreach (object value in Enum.GetValues(enumType))
            {
                list.Items.Add(value);
            }
            return list;
        }

        public static ComboBox CreateAverageMethodList()
        {
            return CreateEnumList(typeof(AverageMethod));
        }
    }
}
