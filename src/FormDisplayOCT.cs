/*
 * Tool window that holds the display settings for the OCT image drawn on the main form's panel.
 * Rotation and flip controls are folded into a bit mask that is read through BltOptions. Inverse,
 * overlay and fit-to-window are read directly from their check boxes. Brightness, contrast and
 * pseudo color are sent to the OCT object through formMain.Frodo as lookup-table settings. Every
 * setting change ends in UpdatePanel, which refreshes the main form and invalidates its OCT panel
 * so the image is repainted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AlbeVik
{
    public class FormDisplayOCT : System.Windows.Forms.Form
    {
        /// <summary>
        /// Bit mask of rotate and flip choices: 1 for R 90, 2 for R 270, 4 for F Y and 8 for F X.
        /// For example, with R 90 and F X chosen the mask is 1 | 8 = 9.
        /// </summary>
        int bltOptions;
        FormMain formMain;
        System.ComponentModel.IContainer components;
        Button buttonClose;
        CheckBox checkBoxFlipY;
        TextBox textBoxBrightness;
        TrackBar trackBarBrightness;
        Label labelContrast;
        CheckBox checkBoxFlipX;
        Label labelBrightness;
        TrackBar trackBarContrast;
        TextBox textBoxContrast;
        CheckBox checkBoxPseudoColor;
        RadioButton radioButtonFlipNone;
        GroupBox groupBoxFlip;
        RadioButton radioButtonFlip90;
        RadioButton radioButtonFlip270;
        CheckBox checkBoxInverse;
        CheckBox checkBoxOverlay;
        CheckBox checkBoxFitToWindow;

        public int BltOptions
        {
            get { return this.bltOptions; }
        }

        public bool Inverse
        {
            get { return checkBoxInverse.Checked; }
        }

        public bool FitToWindow
        {
            get { return checkBoxFitToWindow.Checked; }
        }

        public bool Overlay
        {
            get { return checkBoxOverlay.Checked; }
        }

        public FormDisplayOCT(FormMain formMain)
        {
            // init
            InitializeComponent();

            // Zero matches the starting controls, where R 0 is checked and both flip boxes are
            // clear.
            bltOptions = 0;
            this.formMain = formMain;

            // Sets the track bars' enabled state to match the pseudo color box before the form is
            // first shown.
            UpdateUI();
        }

        private void checkBoxFitToWindow_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePanel();
        }

        private void checkBoxOverlay_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePanel();
        }

        private void checkBoxInverse_CheckedChanged(object sender, EventArgs e)
        {
            UpdatePanel();
        }

        private void trackBarBrightness_ValueChanged(object sender, EventArgs e)
        {
            this.textBoxBrightness.Text = this.trackBarBrightness.Value.ToString();
            SetBrightnessContrast();
            UpdatePanel();
        }

        private void trackBarContrast_ValueChanged(object sender, EventArgs e)
        {
            this.textBoxContrast.Text = this.trackBarContrast.Value.ToString();
            SetBrightnessContrast();
            UpdatePanel();
        }

        private void radioButtonFlipNone_CheckedChanged(object sender, EventArgs e)
        {
            // Clears both rotation bits (1 and 2) at once and keeps the flip bits 4 and 8.
            bltOptions &= ~3;
            InitScrollBar();
            UpdatePanel();
        }

        /// <summary>
        /// A radio button raises CheckedChanged both when it becomes checked and when it is
        /// cleared, so the else branch drops bit 1 when another rotation is picked.
        /// </summary>
        private void radioButtonFlip90_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonFlip90.Checked)
            {
                bltOptions |= 1;
            }
            else
            {
                bltOptions &= ~1;
            }
            // Every change of rotation or flip puts the main form's OCT scroll bars back to zero
            // before the redraw.
            InitScrollBar();
            UpdatePanel();
        }

        private void radioButtonFlip270_CheckedChanged(object sender, EventArgs e)
        {
            if (this.radioButtonFlip270.Checked)
            {
                bltOptions |= 2;
            }
            else
            {
                bltOptions &= ~2;
            }
            InitScrollBar();
            UpdatePanel();
        }

        /// <summary>
        /// Flip X uses bit 8, and flip Y uses bit 4.
        /// </summary>
        private void checkBoxFlipX_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxFlipX.Checked)
            {
                bltOptions |= 8;
            }
            else
            {
                bltOptions &= ~8;
            }
            InitScrollBar();
            UpdatePanel();
        }

        private void checkBoxFlipY_CheckedChanged(object sender, EventArgs e)
        {
            if (this.checkBoxFlipY.Checked)
            {
                bltOptions |= 4;
            }
            else
            {
                bltOptions &= ~4;
            }
            InitScrollBar();
            UpdatePanel();
        }

        /// <summary>
        /// Turning pseudo color off reapplies the current brightness and contrast values, so that
        /// lookup table is in force again. UpdateUI then enables or disables the track bars to
        /// match.
        /// </summary>
        private void checkBoxPseudoColor_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxPseudoColor.Checked)
            {
                SetPseudoColor();
            }
            else
            {
                SetBrightnessContrast();
            }
            UpdatePanel();

            UpdateUI();
        }

        private void SetPseudoColor()
        {
            // pseudo color
            this.formMain.Frodo.OCT.SetLookupTablePseudoColor();
        }

        private void SetBrightnessContrast()
        {
            // brightness
            this.formMain.Frodo.OCT.SetBrightnessContrast(trackBarBrightness.Value, trackBarContrast.Value);
        }

        /// <summary>
        /// Invalidate(false) marks only the panel itself for repaint, not its child controls.
        /// </summary>
        private void UpdatePanel()
        {
            formMain.UpdateUI();
            formMain.panelOCT.Invalidate(false);
        }

        /// <summary>
        /// Sets both scroll bars to 0, which is valid only while each bar's Minimum is at most
        /// zero.
        /// </summary>
        private void InitScrollBar()
        {
            formMain.hScrollBarOCT.Value = 0;
            formMain.vScrollBarOCT.Value = 0;
        }

        private void UpdateUI()
        {
            // brightness
            trackBarBrightness.Enabled = !checkBoxPseudoColor.Checked;

            // contrast
            trackBarContrast.Enabled = !checkBoxPseudoColor.Checked;
        }

        /// <summary>
        /// Hides the form instead of closing it, so the same instance and its settings stay in
        /// place for the main form to read and show again.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Hide();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        // Required method for Designer support - do not modify
        // the contents of this method with the code editor.
        //
        private void InitializeComponent()
        {
            this.buttonClose = new System.Windows.Forms.Button();
            this.checkBoxFlipY = new System.Windows.Forms.CheckBox();
            this.textBoxBrightness = new System.Windows.Forms.TextBox();
            this.trackBarBrightness = new System.Windows.Forms.TrackBar();
            this.labelContrast = new System.Windows.Forms.Label();
            this.checkBoxFlipX = new System.Windows.Forms.CheckBox();
            this.labelBrightness = new System.Windows.Forms.Label();
            this.trackBarContrast = new System.Windows.Forms.TrackBar();
            this.textBoxContrast = new System.Windows.Forms.TextBox();
            this.checkBoxPseudoColor = new System.Windows.Forms.CheckBox();
            this.radioButtonFlipNone = new System.Windows.Forms.RadioButton();
            this.groupBoxFlip = new System.Windows.Forms.GroupBox();
            this.radioButtonFlip90 = new System.Windows.Forms.RadioButton();
            this.radioButtonFlip270 = new System.Windows.Forms.RadioButton();
            this.checkBoxInverse = new System.Windows.Forms.CheckBox();
            this.checkBoxOverlay = new System.Windows.Forms.CheckBox();
            this.checkBoxFitToWindow = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
            this.groupBoxFlip.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(194, 154);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 11;
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // checkBoxFlipY
            // 
            this.checkBoxFlipY.AutoSize = true;
            this.checkBoxFlipY.Location = new System.Drawing.Point(73, 67);
            this.checkBoxFlipY.Name = "checkBoxFlipY";
            this.checkBoxFlipY.Size = new System.Drawing.Size(42, 17);
            this.checkBoxFlipY.TabIndex = 4;
            this.checkBoxFlipY.Text = "F Y";
            this.checkBoxFlipY.UseVisualStyleBackColor = true;
            this.checkBoxFlipY.CheckedChanged += new System.EventHandler(this.checkBoxFlipY_CheckedChanged);
            // 
            // textBoxBrightness
            // 
            this.textBoxBrightness.Location = new System.Drawing.Point(269, 60);
            this.textBoxBrightness.Name = "textBoxBrightness";
            this.textBoxBrightness.ReadOnly = true;
            this.textBoxBrightness.Size = new System.Drawing.Size(64, 20);
            this.textBoxBrightness.TabIndex = 5;
            this.textBoxBrightness.Text = "0";
            this.textBoxBrightness.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // trackBarBrightness
            // 
            this.trackBarBrightness.Location = new System.Drawing.Point(74, 52);
            this.trackBarBrightness.Maximum = 100;
            this.trackBarBrightness.Minimum = -100;
            this.trackBarBrightness.Name = "trackBarBrightness";
            this.trackBarBrightness.Size = new System.Drawing.Size(192, 42);
            this.trackBarBrightness.TabIndex = 4;
            this.trackBarBrightness.TickFrequency = 8;
            this.trackBarBrightness.ValueChanged += new System.EventHandler(this.trackBarBrightness_ValueChanged);
            // 
            // labelContrast
            // 
            this.labelContrast.Location = new System.Drawing.Point(1, 110);
            this.labelContrast.Name = "labelContrast";
            this.labelContrast.Size = new System.Drawing.Size(64, 23);
            this.labelContrast.TabIndex = 6;
            this.labelContrast.Text = "Contrast";
            // 
            // checkBoxFlipX
            // 
            this.checkBoxFlipX.AutoSize = true;
            this.checkBoxFlipX.Location = new System.Drawing.Point(73, 45);
            this.checkBoxFlipX.Name = "checkBoxFlipX";
            this.checkBoxFlipX.Size = new System.Drawing.Size(42, 17);
            this.checkBoxFlipX.TabIndex = 3;
            this.checkBoxFlipX.Text = "F X";
            this.checkBoxFlipX.UseVisualStyleBackColor = true;
            this.checkBoxFlipX.CheckedChanged += new System.EventHandler(this.checkBoxFlipX_CheckedChanged);
            // 
            // labelBrightness
            // 
            this.labelBrightness.Location = new System.Drawing.Point(2, 60);
            this.labelBrightness.Name = "labelBrightness";
            this.labelBrightness.Size = new System.Drawing.Size(64, 23);
            this.labelBrightness.TabIndex = 3;
            this.labelBrightness.Text = "Brightness";
            // 
            // trackBarContrast
            // 
            this.trackBarContrast.Location = new System.Drawing.Point(74, 102);
            this.trackBarContrast.Maximum = 100;
            this.trackBarContrast.Minimum = -100;
            this.trackBarContrast.Name = "trackBarContrast";
            this.trackBarContrast.Size = new System.Drawing.Size(192, 42);
            this.trackBarContrast.TabIndex = 7;
            this.trackBarContrast.TickFrequency = 8;
            this.trackBarContrast.ValueChanged += new System.EventHandler(this.trackBarContrast_ValueChanged);
            // 
            // textBoxContrast
            // 
            this.textBoxContrast.Location = new System.Drawing.Point(269, 110);
            this.textBoxContrast.Name = "textBoxContrast";
            this.textBoxContrast.ReadOnly = true;
            this.textBoxContrast.Size = new System.Drawing.Size(64, 20);
            this.textBoxContrast.TabIndex = 8;
            this.textBoxContrast.Text = "0";
            this.textBoxContrast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // checkBoxPseudoColor
            // 
            this.checkBoxPseudoColor.Location = new System.Drawing.Point(357, 114);
            this.checkBoxPseudoColor.Name = "checkBoxPseudoColor";
            this.checkBoxPseudoColor.Size = new System.Drawing.Size(104, 24);
            this.checkBoxPseudoColor.TabIndex = 10;
            this.checkBoxPseudoColor.Text = "Pseudo Color";
            this.checkBoxPseudoColor.CheckedChanged += new System.EventHandler(this.checkBoxPseudoColor_CheckedChanged);
            // 
            // radioButtonFlipNone
            // 
            this.radioButtonFlipNone.Checked = true;
            this.radioButtonFlipNone.Location = new System.Drawing.Point(7, 15);
            this.radioButtonFlipNone.Name = "radioButtonFlipNone";
            this.radioButtonFlipNone.Size = new System.Drawing.Size(56, 24);
            this.radioButtonFlipNone.TabIndex = 0;
            this.radioButtonFlipNone.TabStop = true;
            this.radioButtonFlipNone.Text = "R 0";
            this.radioButtonFlipNone.CheckedChanged += new System.EventHandler(this.radioButtonFlipNone_CheckedChanged);
            // 
            // groupBoxFlip
            // 
            this.groupBoxFlip.Controls.Add(this.checkBoxFlipY);
            this.groupBoxFlip.Controls.Add(this.checkBoxFlipX);
            this.groupBoxFlip.Controls.Add(this.radioButtonFlipNone);
            this.groupBoxFlip.Controls.Add(this.radioButtonFlip90);
            this.groupBoxFlip.Controls.Add(this.radioButtonFlip270);
            this.groupBoxFlip.Location = new System.Drawing.Point(345, 10);
            this.groupBoxFlip.Name = "groupBoxFlip";
            this.groupBoxFlip.Size = new System.Drawing.Size(130, 96);
            this.groupBoxFlip.TabIndex = 9;
            this.groupBoxFlip.TabStop = false;
            this.groupBoxFlip.Text = "Transformation";
            // 
            // radioButtonFlip90
            // 
            this.radioButtonFlip90.Location = new System.Drawing.Point(7, 39);
            this.radioButtonFlip90.Name = "radioButtonFlip90";
            this.radioButtonFlip90.Size = new System.Drawing.Size(48, 24);
            this.radioButtonFlip90.TabIndex = 1;
            this.radioButtonFlip90.Text = "R 90";
            this.radioButtonFlip90.CheckedChanged += new System.EventHandler(this.radioButtonFlip90_CheckedChanged);
            // 
            // radioButtonFlip270
            // 
            this.radioButtonFlip270.Location = new System.Drawing.Point(7, 63);
            this.radioButtonFlip270.Name = "radioButtonFlip270";
            this.radioButtonFlip270.Size = new System.Drawing.Size(56, 24);
            this.radioButtonFlip270.TabIndex = 2;
            this.radioButtonFlip270.Text = "R 270";
            this.radioButtonFlip270.CheckedChanged += new System.EventHandler(this.radioButtonFlip270_CheckedChanged);
            // 
            // checkBoxInverse
            // 
            this.checkBoxInverse.Location = new System.Drawing.Point(221, 21);
            this.checkBoxInverse.Name = "checkBoxInverse";
            this.checkBoxInverse.Size = new System.Drawing.Size(104, 24);
            this.checkBoxInverse.TabIndex = 2;
            this.checkBoxInverse.Text = "Inverse Image";
            this.checkBoxInverse.CheckedChanged += new System.EventHandler(this.checkBoxInverse_CheckedChanged);
            // 
            // checkBoxOverlay
            // 
            this.checkBoxOverlay.Location = new System.Drawing.Point(109, 21);
            this.checkBoxOverlay.Name = "checkBoxOverlay";
            this.checkBoxOverlay.Size = new System.Drawing.Size(104, 24);
            this.checkBoxOverlay.TabIndex = 1;
            this.checkBoxOverlay.Text = "Draw Overlay";
            this.checkBoxOverlay.CheckedChanged += new System.EventHandler(this.checkBoxOverlay_CheckedChanged);
            // 
            // checkBoxFitToWindow
            // 
            this.checkBoxFitToWindow.Location = new System.Drawing.Point(5, 21);
            this.checkBoxFitToWindow.Name = "checkBoxFitToWindow";
            this.checkBoxFitToWindow.Size = new System.Drawing.Size(96, 24);
            this.checkBoxFitToWindow.TabIndex = 0;
            this.checkBoxFitToWindow.Text = "Fit to Window";
            this.checkBoxFitToWindow.CheckedChanged += new System.EventHandler(this.checkBoxFitToWindow_CheckedChanged);
            // 
            // FormDisplayOCT
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(480, 184);
            this.ControlBox = false;
            this.Controls.Add(this.textBoxBrightness);
            this.Controls.Add(this.trackBarBrightness);
            this.Controls.Add(this.labelContrast);
            this.Controls.Add(this.labelBrightness);
            this.Controls.Add(this.trackBarContrast);
            this.Controls.Add(this.textBoxContrast);
            this.Controls.Add(this.checkBoxPseudoColor);
            this.Controls.Add(this.groupBoxFlip);
            this.Controls.Add(this.checkBoxInverse);
            this.Controls.Add(this.checkBoxOverlay);
            this.Controls.Add(this.checkBoxFitToWindow);
            this.Controls.Add(this.buttonClose);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDisplayOCT";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Display OCT";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
            this.groupBoxFlip.ResumeLayout(false);
            this.groupBoxFlip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }

}
