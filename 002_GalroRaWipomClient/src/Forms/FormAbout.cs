/*
 * Fills a fixed dialog built in code with the title from the passed Config, the executing
 * assembly's version and the resource manager's company; OK both accepts and cancels.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace GalroRa.WipomClient.Forms
{
    /// <summary>
    /// Shows the product name, version and company of the running client.
    /// </summary>
    public class FormAbout : Form
    {
        private Label _ctrlProduct;
        private Label _ctrlVersion;
        private Label _ctrlCompany;
        private Button _btnOK;

        public FormAbout(Config cfg)
        {
            // Must run first, because it creates the labels written below.
            InitializeComponent();
            Text = "About " + cfg.Title;
            _ctrlProduct.Text = cfg.Title;
            _ctrlVersion.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            _ctrlCompany.Text = Program.ResManager.GetString("Company");
        }

        private void InitializeComponent()
        {
            _ctrlProduct = new Label();
            _ctrlVersion = new Label();
            _ctrlCompany = new Label();
            _btnOK = new Button();
            SuspendLayout();
            // _ctrlProduct
            _ctrlProduct.Font = new Font("Microsoft Sans Serif", 12f, FontStyle.Bold);
            _ctrlProduct.Location = new Point(12, 15);
            _ctrlProduct.Name = "_ctrlProduct";
            _ctrlProduct.Size = new Size(300, 24);
            // _ctrlVersion
            _ctrlVersion.Location = new Point(12, 45);
            _ctrlVersion.Name = "_ctrlVersion";
            _ctrlVersion.Size = new Size(300, 20);
            // _ctrlCompany
            _ctrlCompany.Location = new Point(12, 68);
            _ctrlCompany.Name = "_ctrlCompany";
            _ctrlCompany.Size = new Size(300, 20);
            // _btnOK
            _btnOK.DialogResult = DialogResult.OK;
            _btnOK.Location = new Point(237, 100);
            _btnOK.Name = "_btnOK";
            _btnOK.Size = new Size(75, 23);
            _btnOK.Text = "OK";
            // FormAbout
            AcceptButton = _btnOK;
            CancelButton = _btnOK;
            ClientSize = new Size(324, 135);
            Controls.Add(_ctrlProduct);
            Controls.Add(_ctrlVersion);
            Controls.Add(_ctrlCompany);
            Controls.Add(_btnOK);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = "FormAbout";
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }
    }
}
