/*
 * A small fixed dialog with one status label and one progress bar. ConnectionWizardWindow.Run
 * shows it modally and feeds ShowProgress from the worker thread that runs Execute.
 */
using System.Drawing;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms.ConnectionWizard
{
    /// <summary>
    /// Progress page of the connection wizard: the current step and its items.
    /// </summary>
    public class FormWizardProgress : Form
    {
        private readonly Label _ctrlOperation;
        private readonly ProgressBar _ctrlProgress;

        public FormWizardProgress()
        {
            _ctrlOperation = new Label { Location = new Point(12, 15), Size = new Size(360, 20), Text = "Connecting ..." };
            _ctrlProgress = new ProgressBar { Location = new Point(12, 45), Size = new Size(360, 20) };
            Controls.Add(_ctrlOperation);
            Controls.Add(_ctrlProgress);
            ClientSize = new Size(384, 80);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            ControlBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Connection Wizard";
        }

        public void ShowProgress(string text, int total, int current)
        {
            // Calls from another thread are re-posted to the UI thread with BeginInvoke and return
            // without waiting.
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)(() => ShowProgress(text, total, current)));
                return;
            }
            _ctrlOperation.Text = text;
            // Values are clamped so that any input is accepted: total 0 gives Maximum 1, current 7
            // with total 5 shows 5, and current -1 shows 0.
            _ctrlProgress.Maximum = total > 0 ? total : 1;
            _ctrlProgress.Value = current < 0 ? 0 : (current > _ctrlProgress.Maximum ? _ctrlProgress.Maximum : current);
        }
    }
}
