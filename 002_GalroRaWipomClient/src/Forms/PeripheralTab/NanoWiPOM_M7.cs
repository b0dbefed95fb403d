/*
 * An empty user control for a peripheral tab. The constructor only runs InitializeComponent, which
 * sets font-based autoscaling, the control name and a 679 by 628 size, and adds no child controls.
 * Dispose releases the designer component container when disposing, then defers to the base class.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using GalroRa.Wipom.Configuration;
using GalroRa.Wipom.Constants;
using GalroRa.WipomClient.Helpers;


namespace GalroRa.WipomClient.Forms.PeripheralTab
{
    public class NanoWiPOM_M7 : UserControl
    {
        private IContainer components;

        public NanoWiPOM_M7()
        {
            InitializeComponent();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 25F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "NanoWiPOM_M7";
            this.Size = new System.Drawing.Size(679, 628);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
