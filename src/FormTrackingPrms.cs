/*
 * Shows and edits the tracking parameters of one galvo table through the Frodo device object. The
 * constructor reads the active table index, and InitUI loads the table count, the slice count and
 * the stored parameters into each spinner's range and value. Changing the table index writes the
 * current spinner values to the previous table before loading the new one. Close writes the values
 * and closes only if the write succeeds. When a device call fails, an error is shown and the
 * controls are reloaded from the device.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using static CZM.Sdoct.Coreco.Api.FrodoLSLO;

namespace AlbeVik {
    public class FormTrackingPrms : Form {
        public FormTrackingPrms(ref Frodo Frodo) {
            InitializeComponent();

            trackingPrms = new TrackingPrms();

            this.Frodo = Frodo;

            // If the active table cannot be read, the form falls back to table 0 after showing the
            // error.
            if (!Frodo.OCT.GetGalvoTableActive(ref tableIndex)) {
                Frodo.DisplayErrorMessage("GetGalvoTableActive has failed", "Frodo Error");
                tableIndex = 0;
            }

            InitUI(tableIndex);
        }

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.checkBoxTracking = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.labelTableIndex = new System.Windows.Forms.Label();
            this.numericUpDownTableIndex = new System.Windows.Forms.NumericUpDown();
            this.labelSliceNumber = new System.Windows.Forms.Label();
            this.labelSliceIndex = new System.Windows.Forms.Label();
            this.labelSliceNumberPerBlock = new System.Windows.Forms.Label();
            this.labelSynchronizationDelay = new System.Windows.Forms.Label();
            this.numericUpDownSliceIndex = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSliceNumber = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSliceNumberPerBlock = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownSynchronizationDelay = new System.Windows.Forms.NumericUpDown();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceIndex)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceNumber)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceNumberPerBlock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSynchronizationDelay)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBoxTracking
            // 
            this.checkBoxTracking.AutoSize = true;
            this.checkBoxTracking.Location = new System.Drawing.Point(12, 22);
            this.checkBoxTracking.Name = "checkBoxTracking";
            this.checkBoxTracking.Size = new System.Drawing.Size(59, 17);
            this.checkBoxTracking.TabIndex = 0;
            this.checkBoxTracking.Text = "Enable";
            this.checkBoxTracking.UseVisualStyleBackColor = true;
            this.checkBoxTracking.CheckedChanged += new System.EventHandler(this.checkBoxTracking_CheckedChanged);
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(109, 241);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // labelTableIndex
            // 
            this.labelTableIndex.Location = new System.Drawing.Point(12, 65);
            this.labelTableIndex.Name = "labelTableIndex";
            this.labelTableIndex.Size = new System.Drawing.Size(150, 23);
            this.labelTableIndex.TabIndex = 2;
            this.labelTableIndex.Text = "Galvo Table Index";
            // 
            // numericUpDownTableIndex
            // 
            this.numericUpDownTableIndex.Location = new System.Drawing.Point(183, 63);
            this.numericUpDownTableIndex.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownTableIndex.Name = "numericUpDownTableIndex";
            this.numericUpDownTableIndex.ReadOnly = true;
            this.numericUpDownTableIndex.Size = new System.Drawing.Size(96, 20);
            this.numericUpDownTableIndex.TabIndex = 3;
            this.numericUpDownTableIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.numericUpDownTableIndex.ValueChanged += new System.EventHandler(this.numericUpDownTableIndex_ValueChanged);
            // 
            // labelSliceNumber
            // 
            this.labelSliceNumber.Location = new System.Drawing.Point(12, 129);
            this.labelSliceNumber.Name = "labelSliceNumber";
            this.labelSliceNumber.Size = new System.Drawing.Size(150, 23);
            this.labelSliceNumber.TabIndex = 4;
            this.labelSliceNumber.Text = "Slice Number";
            // 
            // labelSliceIndex
            // 
            this.labelSliceIndex.Location = new System.Drawing.Point(12, 97);
            this.labelSliceIndex.Name = "labelSliceIndex";
            this.labelSliceIndex.Size = new System.Drawing.Size(150, 23);
            this.labelSliceIndex.TabIndex = 5;
            this.labelSliceIndex.Text = "Slice Index";
            // 
            // labelSliceNumberPerBlock
            // 
            this.labelSliceNumberPerBlock.Location = new System.Drawing.Point(12, 161);
            this.labelSliceNumberPerBlock.Name = "labelSliceNumberPerBlock";
            this.labelSliceNumberPerBlock.Size = new System.Drawing.Size(150, 23);
            this.labelSliceNumberPerBlock.TabIndex = 6;
            this.labelSliceNumberPerBlock.Text = "Slice Number Per Block";
            // 
            // labelSynchronizationDelay
            // 
            this.labelSynchronizationDelay.Location = new System.Drawing.Point(12, 193);
            this.labelSynchronizationDelay.Name = "labelSynchronizationDelay";
            this.labelSynchronizationDelay.Size = new System.Drawing.Size(150, 23);
            this.labelSynchronizationDelay.TabIndex = 7;
            this.labelSynchronizationDelay.Text = "Synchronization Delay (ms)";
            // 
            // numericUpDownSliceIndex
            // 
            this.numericUpDownSliceIndex.Location = new System.Drawing.Point(183, 95);
            this.numericUpDownSliceIndex.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSliceIndex.Name = "numericUpDownSliceIndex";
            this.numericUpDownSliceIndex.ReadOnly = true;
            this.numericUpDownSliceIndex.Size = new System.Drawing.Size(96, 20);
            this.numericUpDownSliceIndex.TabIndex = 8;
            this.numericUpDownSliceIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // numericUpDownSliceNumber
            // 
            this.numericUpDownSliceNumber.Location = new System.Drawing.Point(183, 127);
            this.numericUpDownSliceNumber.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSliceNumber.Name = "numericUpDownSliceNumber";
            this.numericUpDownSliceNumber.ReadOnly = true;
            this.numericUpDownSliceNumber.Size = new System.Drawing.Size(96, 20);
            this.numericUpDownSliceNumber.TabIndex = 9;
            this.numericUpDownSliceNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // numericUpDownSliceNumberPerBlock
            // 
            this.numericUpDownSliceNumberPerBlock.Location = new System.Drawing.Point(183, 159);
            this.numericUpDownSliceNumberPerBlock.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSliceNumberPerBlock.Name = "numericUpDownSliceNumberPerBlock";
            this.numericUpDownSliceNumberPerBlock.ReadOnly = true;
            this.numericUpDownSliceNumberPerBlock.Size = new System.Drawing.Size(96, 20);
            this.numericUpDownSliceNumberPerBlock.TabIndex = 10;
            this.numericUpDownSliceNumberPerBlock.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // numericUpDownSynchronizationDelay
            // 
            this.numericUpDownSynchronizationDelay.Location = new System.Drawing.Point(183, 191);
            this.numericUpDownSynchronizationDelay.Maximum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDownSynchronizationDelay.Name = "numericUpDownSynchronizationDelay";
            this.numericUpDownSynchronizationDelay.ReadOnly = true;
            this.numericUpDownSynchronizationDelay.Size = new System.Drawing.Size(96, 20);
            this.numericUpDownSynchronizationDelay.TabIndex = 11;
            this.numericUpDownSynchronizationDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // FormTrackingPrms
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.ClientSize = new System.Drawing.Size(292, 282);
            this.Controls.Add(this.numericUpDownSynchronizationDelay);
            this.Controls.Add(this.numericUpDownSliceNumberPerBlock);
            this.Controls.Add(this.numericUpDownSliceNumber);
            this.Controls.Add(this.numericUpDownSliceIndex);
            this.Controls.Add(this.labelSynchronizationDelay);
            this.Controls.Add(this.labelSliceNumberPerBlock);
            this.Controls.Add(this.labelSliceIndex);
            this.Controls.Add(this.labelSliceNumber);
            this.Controls.Add(this.labelTableIndex);
            this.Controls.Add(this.numericUpDownTableIndex);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.checkBoxTracking);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "FormTracking";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Tracking Parameters Setup";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormTracking_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceIndex)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceNumber)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSliceNumberPerBlock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSynchronizationDelay)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void FormTracking_FormClosing(object sender, FormClosingEventArgs e) {
        }

        /// <summary>
        /// Each failed query returns early, leaving the controls with their previous ranges and
        /// values.
        /// </summary>
        private void InitUI(uint tableIndex) {
            uint numberOfSlices = 0;
            uint numberOfTables = 0;


            if (!Frodo.OCT.GetGalvoTableNumber(ref numberOfTables)) {
                Frodo.DisplayErrorMessage("GetGalvoTableNumber has failed", "Frodo Error");
                return;
            }

            if (!Frodo.OCT.GetGalvoTableNumSlices(tableIndex, ref numberOfSlices)) {
                Frodo.DisplayErrorMessage("GetGalvoTableNumSlices has failed", "Frodo Error");
                return;
            }

            if (!Frodo.LSLO.GetTrackingPrms(tableIndex, ref trackingPrms)) {
                Frodo.DisplayErrorMessage("GetTrackingPrms has failed", "Frodo Error");
                return;
            }

            checkBoxTracking.Checked = Frodo.LSLO.IsTrackingActive();

            // Ranges are set before each Value because NumericUpDown throws when a value lies
            // outside its Minimum and Maximum.
            numericUpDownSliceIndex.Minimum = 0;
            numericUpDownSliceIndex.Maximum = numberOfSlices - 1;
            numericUpDownSliceIndex.Value = trackingPrms.SlideIndex;

            numericUpDownSliceNumber.Minimum = 1;
            numericUpDownSliceNumber.Maximum = numberOfSlices;
            // A stored count of 0 is shown as all slices; for example, with 10 slices the spinner
            // shows 10.
            numericUpDownSliceNumber.Value = (trackingPrms.SlideNumber == 0) ? numberOfSlices : trackingPrms.SlideNumber;

            numericUpDownSliceNumberPerBlock.Minimum = 1;
            // The per-block count is capped at 15: 20 slices give a maximum of 15, and 8 slices
            // give 8.
            numericUpDownSliceNumberPerBlock.Maximum = (numberOfSlices <= 15) ? numberOfSlices : 15;
            numericUpDownSliceNumberPerBlock.Value = trackingPrms.SliceNumberPerBlock;


            numericUpDownSynchronizationDelay.Minimum = -100;
            numericUpDownSynchronizationDelay.Maximum = 100;
            numericUpDownSynchronizationDelay.Value = trackingPrms.SynchronizationDelay;

            numericUpDownTableIndex.Minimum = 0;
            numericUpDownTableIndex.Maximum = numberOfTables - 1;
            // Assigning a different Value raises ValueChanged, which runs the table-index handler.
            numericUpDownTableIndex.Value = tableIndex; 
        }

        private void numericUpDownTableIndex_ValueChanged(object sender, EventArgs e) {
            // Saves the edits to the table still held in the field before the field moves to the
            // new index.
            SetTrackingPrms(tableIndex);

            tableIndex = (uint)numericUpDownTableIndex.Value;

            InitUI(tableIndex);
        }

        /// <summary>
        /// Copies all four spinners into the shared trackingPrms and sends it to the device. On
        /// failure it reloads the controls so they show the device's state, and it returns whether
        /// the write succeeded.
        /// </summary>
        private bool SetTrackingPrms(uint tableIndex) {
            trackingPrms.SlideIndex = (uint)numericUpDownSliceIndex.Value;
            trackingPrms.SlideNumber = (uint)numericUpDownSliceNumber.Value;
            trackingPrms.SliceNumberPerBlock = (uint)numericUpDownSliceNumberPerBlock.Value;
            trackingPrms.SynchronizationDelay = (int)numericUpDownSynchronizationDelay.Value;


            if (!Frodo.LSLO.SetTrackingPrms(tableIndex, trackingPrms)) {
                Frodo.DisplayErrorMessage("SetTrackingPrms has failed", "Frodo Error");
                InitUI(tableIndex);
                return false;
            }

            return true;
        }

        private void checkBoxTracking_CheckedChanged(object sender, EventArgs e) {
            // On failure, InitUI resets the checkbox from IsTrackingActive, which can raise
            // CheckedChanged again if the state differs.
            if (!Frodo.LSLO.EnableTracking(checkBoxTracking.Checked)) {
                Frodo.DisplayErrorMessage("EnableTracking has failed!", "Frodo Error");
                InitUI(tableIndex);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e) {
            // The dialog stays open when the write fails, so the user can correct the values.
            if (SetTrackingPrms(tableIndex)) {
                Close();
            }
        }

        /// <summary>
        /// Filled by GetTrackingPrms in InitUI and reused by SetTrackingPrms for writes.
        /// </summary>
        private TrackingPrms trackingPrms;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox checkBoxTracking;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Label labelTableIndex;
        private System.Windows.Forms.NumericUpDown numericUpDownTableIndex;
        private System.Windows.Forms.Label labelSliceNumber;
        private System.Windows.Forms.Label labelSliceIndex;
        private System.Windows.Forms.Label labelSliceNumberPerBlock;
        private System.Windows.Forms.Label labelSynchronizationDelay;
        private System.Windows.Forms.NumericUpDown numericUpDownSliceIndex;
        private System.Windows.Forms.NumericUpDown numericUpDownSliceNumber;
        private System.Windows.Forms.NumericUpDown numericUpDownSliceNumberPerBlock;
        private System.Windows.Forms.NumericUpDown numericUpDownSynchronizationDelay;
        private Frodo Frodo;
        /// <summary>
        /// The table whose parameters the controls currently show.
        /// </summary>
        private uint tableIndex;
    }
}
