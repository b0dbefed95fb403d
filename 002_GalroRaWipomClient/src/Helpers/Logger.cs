/*
 * Writes timestamped log lines into a list view that the owner assigns to LogMessagesListControl;
 * until it is set, every call is dropped. Message, Warning and Error each format their text, strip
 * carriage returns, line feeds and tabs so the entry stays on one row, and add a row whose first
 * column is the time and second the text. Warning rows are gold and Error rows salmon. Calls from
 * other threads are passed to the control's thread and wait there.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Helpers
{
    public class Logger
    {
        public ListView LogMessagesListControl { get; set; }

        public Logger()
        {
            LogMessagesListControl = null;
        }

        /// <summary>
        /// Format follows string.Format rules, so literal braces must be doubled; Message alone
        /// also ignores a null or empty format.
        /// </summary>
        public void Message(string Format, params object[] Params)
        {
            if (LogMessagesListControl == null)
                return;
            if (Format == null)
                return;
            if (Format == "")
                return;

            if (LogMessagesListControl.InvokeRequired)
            {
                // Invoke runs the same call again on the control's thread and blocks until it
                // finishes; there InvokeRequired is false and the row is added.
                LogMessagesListControl.Invoke(new MethodInvoker(() => { Message(Format, Params); }));
                return;
            }

            ListViewItem item = new ListViewItem()
            {
                Text = string.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now)
            };

            string message = string.Format(Format, Params);
            // For example, "line one\r\nline two" becomes "line oneline two"; these characters are
            // removed, not replaced by spaces.
            message = message.Replace("\r", "");
            message = message.Replace("\n", "");
            message = message.Replace("\t", "");
            item.SubItems.Add(message);

            LogMessagesListControl.Items.Add(item);
        }

        public void Warning(string Format, params object[] Params)
        {
            if (LogMessagesListControl == null)
                return;

            if (LogMessagesListControl.InvokeRequired)
            {
                LogMessagesListControl.Invoke(new MethodInvoker(() => { Warning(Format, Params); }));
                return;
            }

            ListViewItem item = new ListViewItem()
            {
                Text = string.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now)                
            };

            string message = string.Format(Format, Params);
            message = message.Replace("\r", "");
            message = message.Replace("\n", "");
            message = message.Replace("\t", "");
            item.SubItems.Add(message);

            item.BackColor = Color.Gold;
            LogMessagesListControl.Items.Add(item);
        }

        public void Error(string Format, params object[] Params)
        {
            if (LogMessagesListControl == null)
                return;

            if (LogMessagesListControl.InvokeRequired)
            {
                LogMessagesListControl.Invoke(new MethodInvoker(() => { Error(Format, Params); }));
                return;
            }

            ListViewItem item = new ListViewItem()
            {
                Text = string.Format("{0:MM/dd/yyyy HH:mm:ss}", DateTime.Now)
            };

            string message = string.Format(Format, Params);
            message = message.Replace("\r", "");
            message = message.Replace("\n", "");
            message = message.Replace("\t", "");
            item.SubItems.Add(message);

            item.BackColor = Color.Salmon;
            LogMessagesListControl.Items.Add(item);
        }

    }
}
