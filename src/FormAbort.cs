using System;
using System.ComponentModel;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;

namespace AlbeVik
{
    /// <summary>
    /// Waits while a camera acquires after Snap or Freeze. It closes itself with OK when the
    /// camera stops; its Abort button closes it with Abort, and the caller then aborts the
    /// acquisition.
    /// </summary>
    public class FormAbort : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelWait;
        private System.Windows.Forms.Button buttonAbort;
        private System.Windows.Forms.Timer timerAcquiring;

        private FrodoOCT FrodoOCT;
        private FrodoLSLO FrodoLSLO;

        public FormAbort(ref FrodoOCT FrodoOCT)
        {
            InitializeComponent();
            this.FrodoOCT = FrodoOCT;
        }

        public FormAbort(ref FrodoLSLO FrodoLSLO)
        {
            InitializeComponent();
            this.FrodoLSLO = FrodoLSLO;
        }

        private void timerAcquiring_Tick(object sender, System.EventArgs e)
        {
            bool acquiring = FrodoOCT != null ? FrodoOCT.IsAcquiring() : FrodoLSLO.IsAcquiring();
            if (!acquiring)
                DialogResult = DialogResult.OK;
        }

        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelWait = new System.Windows.Forms.Label();
            this.buttonAbort = new System.Windows.Forms.Button();
            this.timerAcquiring = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // labelWait
            // 
            this.labelWait.Location = new System.Drawing.Point(12, 16);
            this.labelWait.Name = "labelWait";
            this.labelWait.Size = new System.Drawing.Size(216, 23);
            this.labelWait.TabIndex = 0;
            this.labelWait.Text = "Waiting for the acquisition to end...";
            // 
            // buttonAbort
            // 
            this.buttonAbort.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.buttonAbort.Location = new System.Drawing.Point(82, 48);
            this.buttonAbort.Name = "buttonAbort";
            this.buttonAbort.Size = new System.Drawing.Size(75, 23);
            this.buttonAbort.TabIndex = 1;
            this.buttonAbort.Text = "&Abort";
            // 
            // timerAcquiring
            // 
            this.timerAcquiring.Enabled = true;
            this.timerAcquiring.Interval = 50;
            this.timerAcquiring.Tick += new System.EventHandler(this.timerAcquiring_Tick);
            // 
            // FormAbort
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.CancelButton = this.buttonAbort;
            this.ClientSize = new System.Drawing.Size(240, 84);
            this.ControlBox = false;
            this.Controls.Add(this.buttonAbort);
            this.Controls.Add(this.labelWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormAbort";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Acquiring";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
