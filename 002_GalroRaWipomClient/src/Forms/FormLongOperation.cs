using System;
using System.Drawing;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
    /// <summary>
    /// Modal "please wait" window: Start shows it, runs the task on a worker thread and returns when
    /// the task has ended. Cancel signals the task's token; the window stays until the task returns.
    /// An exception thrown by the task is thrown again by Start.
    /// </summary>
    public class FormLongOperation : Form
    {
        private Label _ctrlMessage;
        private ProgressBar _ctrlProgress;
        private Button _btnCancel;
        private readonly Action<CancellationToken> _Task;
        private readonly CancellationTokenSource _Cancel = new CancellationTokenSource();
        private Exception _Error;
        private bool _IsDone;

        public FormLongOperation(string message, Action<CancellationToken> task)
        {
            InitializeComponent();
            _ctrlMessage.Text = message;
            _Task = task;
        }

        public void Start()
        {
            ShowDialog();
            // Disposed here, on the UI thread: Mono's finalizer would otherwise detach it from its owner
            // and lay the owner out on the finalizer thread.
            Dispose();
            if (_Error != null)
            {
                throw _Error;
            }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            Task.Run(() => _Task(_Cancel.Token)).ContinueWith(t =>
            {
                if (t.Exception != null)
                {
                    _Error = t.Exception.InnerException;
                }
                BeginInvoke((MethodInvoker)delegate
                {
                    _IsDone = true;
                    Close();
                });
            });
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // The window closes only when the task has ended; closing it earlier asks to cancel.
            if (!_IsDone)
            {
                e.Cancel = true;
                Cancel_OnClick(this, EventArgs.Empty);
            }
            base.OnFormClosing(e);
        }

        private void Cancel_OnClick(object sender, EventArgs e)
        {
            _btnCancel.Enabled = false;
            _ctrlMessage.Text = "Cancelling ...";
            _Cancel.Cancel();
        }

        private void InitializeComponent()
        {
            _ctrlMessage = new Label();
            _ctrlProgress = new ProgressBar();
            _btnCancel = new Button();
            SuspendLayout();
            // _ctrlMessage
            _ctrlMessage.Location = new Point(12, 12);
            _ctrlMessage.Name = "_ctrlMessage";
            _ctrlMessage.Size = new Size(360, 40);
            _ctrlMessage.TextAlign = ContentAlignment.MiddleCenter;
            // _ctrlProgress
            _ctrlProgress.Location = new Point(12, 58);
            _ctrlProgress.Name = "_ctrlProgress";
            _ctrlProgress.Size = new Size(360, 20);
            _ctrlProgress.Style = ProgressBarStyle.Marquee;
            // _btnCancel
            _btnCancel.Location = new Point(154, 88);
            _btnCancel.Name = "_btnCancel";
            _btnCancel.Size = new Size(75, 23);
            _btnCancel.Text = "Cancel";
            _btnCancel.Click += new EventHandler(Cancel_OnClick);
            // FormLongOperation
            ClientSize = new Size(384, 121);
            ControlBox = false;
            Controls.Add(_ctrlMessage);
            Controls.Add(_ctrlProgress);
            Controls.Add(_btnCancel);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            Name = "FormLongOperation";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = Program.ResManager.GetString("Title");
            ResumeLayout(false);
        }
    }
}
