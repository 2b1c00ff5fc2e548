/*
 * Provides a tool window that controls how the main form draws the LSLO image. Each control change
 * either loads a lookup table into formMain.Frodo.LSLO, through the brightness/contrast or
 * pseudo-color calls, or updates the rotation code in bltOptions. UpdatePanel then refreshes the
 * main form's UI and repaints panelLSLO. The checkbox states and bltOptions are exposed as
 * read-only properties. Close hides the window instead of disposing it, so the same instance keeps
 * its settings between showings.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.ComponentModel;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;

namespace AlbeVik
{
	/// <summary>
	/// Summary description for FormDisplayLSLO.
	/// </summary>
	public class FormDisplayLSLO : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.CheckBox checkBoxPseudoColor;
		private System.Windows.Forms.CheckBox checkBoxInverse;
		private System.Windows.Forms.TextBox textBoxContrast;
		private System.Windows.Forms.GroupBox groupBoxFlip;
		private System.Windows.Forms.RadioButton radioButtonFlipNone;
		private System.Windows.Forms.RadioButton radioButtonFlip90;
		private System.Windows.Forms.RadioButton radioButtonFlip270;
		private System.Windows.Forms.TextBox textBoxBrightness;
		private System.Windows.Forms.Label labelContrast;
		private System.Windows.Forms.Label labelBrightness;
		private System.Windows.Forms.TrackBar trackBarBrightness;
		private System.Windows.Forms.TrackBar trackBarContrast;
		private System.Windows.Forms.CheckBox checkBoxOverlay;
		private System.Windows.Forms.CheckBox checkBoxFitToWindow;

		/// <summary>
		/// Rotation code: 0 for "R 0", 1 for "R 90" and 2 for "R 270", as set by the radio
		/// handlers. It starts at 0 to match radioButtonFlipNone, which the designer checks.
		/// </summary>
		private int				bltOptions;
		private FormMain		formMain;

		public int BltOptions
		{
			get { return bltOptions; }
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


		public FormDisplayLSLO(FormMain formMain)
		{
			InitializeComponent();

			bltOptions = 0;
			this.formMain = formMain;
			// Sets the sliders' enabled state to match the pseudo-color checkbox, which starts
			// unchecked.
			UpdateUI();
		}

		private void checkBoxFitToWindow_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePanel();
		}

		private void checkBoxOverlay_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePanel();
		}

		private void checkBoxInverse_CheckedChanged(object sender, System.EventArgs e)
		{
			UpdatePanel();
		}

		private void trackBarBrightness_ValueChanged(object sender, System.EventArgs e)
		{
			// The slider range is -100..100. The value is echoed into the read-only box, then the
			// LSLO table is rebuilt from both sliders.
			this.textBoxBrightness.Text = trackBarBrightness.Value.ToString();
			SetBrightnessContrast();
			UpdatePanel();
		}

		private void trackBarContrast_ValueChanged(object sender, System.EventArgs e)
		{
			this.textBoxContrast.Text = trackBarContrast.Value.ToString();
			SetBrightnessContrast();
			UpdatePanel();
		}

		private void radioButtonFlipNone_CheckedChanged(object sender, System.EventArgs e)
		{
			// These handlers don't test Checked, so they run when their button is unchecked as
			// well as when it is checked. A single switch therefore runs two handlers, each of
			// which repaints.
			this.bltOptions = 0;
			// Moves both LSLO scroll bars back to 0 so the newly rotated image is shown from its
			// start.
			InitScrollBar();
			UpdatePanel();
		}

		private void radioButtonFlip90_CheckedChanged(object sender, System.EventArgs e)
		{
			this.bltOptions = 1;
			InitScrollBar();
			UpdatePanel();
		}

		private void radioButtonFlip270_CheckedChanged(object sender, System.EventArgs e)
		{
			this.bltOptions = 2;
			InitScrollBar();
			UpdatePanel();
		}

		private void checkBoxPseudoColor_CheckedChanged(object sender, System.EventArgs e)
		{
			if (checkBoxPseudoColor.Checked)
			{
				// The pseudo-color table replaces the brightness/contrast table. Unchecking
				// rebuilds that table from the current slider values.
				SetPseudoColor();
			}
			else
			{
				SetBrightnessContrast();
			}
			UpdatePanel();

			// Disables both sliders while pseudo-color is on, so they can't overwrite the
			// pseudo-color table.
			UpdateUI();
		}

		private void SetPseudoColor()
		{
			formMain.Frodo.LSLO.SetLookupTablePseudoColor();
		}

		private void SetBrightnessContrast()
		{
			formMain.Frodo.LSLO.SetBrightnessContrast(trackBarBrightness.Value, trackBarContrast.Value);
		}

		private void UpdatePanel()
		{
			formMain.UpdateUI();
			// Passing false invalidates only the panel and not its child controls.
			this.formMain.panelLSLO.Invalidate(false);
		}

		private void InitScrollBar()
		{
			formMain.hScrollBarLSLO.Value	= 0;
			formMain.vScrollBarLSLO.Value	= 0;
		}

		private void UpdateUI()
		{
			this.trackBarBrightness.Enabled	= !checkBoxPseudoColor.Checked;
			this.trackBarContrast.Enabled	= !checkBoxPseudoColor.Checked;
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// ControlBox is false, so this button is the only built-in way to dismiss the window.
			// Hide keeps the instance alive.
			this.Hide();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if( components != null )
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.buttonClose = new System.Windows.Forms.Button();
			this.checkBoxPseudoColor = new System.Windows.Forms.CheckBox();
			this.checkBoxInverse = new System.Windows.Forms.CheckBox();
			this.textBoxContrast = new System.Windows.Forms.TextBox();
			this.groupBoxFlip = new System.Windows.Forms.GroupBox();
			this.radioButtonFlipNone = new System.Windows.Forms.RadioButton();
			this.radioButtonFlip90 = new System.Windows.Forms.RadioButton();
			this.radioButtonFlip270 = new System.Windows.Forms.RadioButton();
			this.textBoxBrightness = new System.Windows.Forms.TextBox();
			this.labelContrast = new System.Windows.Forms.Label();
			this.labelBrightness = new System.Windows.Forms.Label();
			this.trackBarBrightness = new System.Windows.Forms.TrackBar();
			this.trackBarContrast = new System.Windows.Forms.TrackBar();
			this.checkBoxOverlay = new System.Windows.Forms.CheckBox();
			this.checkBoxFitToWindow = new System.Windows.Forms.CheckBox();
			this.groupBoxFlip.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(194, 154);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 5;
			this.buttonClose.Text = "Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// checkBoxPseudoColor
			// 
			this.checkBoxPseudoColor.Location = new System.Drawing.Point(357, 114);
			this.checkBoxPseudoColor.Name = "checkBoxPseudoColor";
			this.checkBoxPseudoColor.Size = new System.Drawing.Size(104, 24);
			this.checkBoxPseudoColor.TabIndex = 20;
			this.checkBoxPseudoColor.Text = "Pseudo Color";
			this.checkBoxPseudoColor.CheckedChanged += new System.EventHandler(this.checkBoxPseudoColor_CheckedChanged);
			// 
			// checkBoxInverse
			// 
			this.checkBoxInverse.Location = new System.Drawing.Point(221, 21);
			this.checkBoxInverse.Name = "checkBoxInverse";
			this.checkBoxInverse.Size = new System.Drawing.Size(104, 24);
			this.checkBoxInverse.TabIndex = 13;
			this.checkBoxInverse.Text = "Inverse Image";
			this.checkBoxInverse.CheckedChanged += new System.EventHandler(this.checkBoxInverse_CheckedChanged);
			// 
			// textBoxContrast
			// 
			this.textBoxContrast.Location = new System.Drawing.Point(269, 110);
			this.textBoxContrast.Name = "textBoxContrast";
			this.textBoxContrast.ReadOnly = true;
			this.textBoxContrast.Size = new System.Drawing.Size(64, 20);
			this.textBoxContrast.TabIndex = 19;
			this.textBoxContrast.Text = "0";
			this.textBoxContrast.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBoxFlip
			// 
			this.groupBoxFlip.Controls.Add(this.radioButtonFlipNone);
			this.groupBoxFlip.Controls.Add(this.radioButtonFlip90);
			this.groupBoxFlip.Controls.Add(this.radioButtonFlip270);
			this.groupBoxFlip.Location = new System.Drawing.Point(345, 10);
			this.groupBoxFlip.Name = "groupBoxFlip";
			this.groupBoxFlip.Size = new System.Drawing.Size(130, 96);
			this.groupBoxFlip.TabIndex = 21;
			this.groupBoxFlip.TabStop = false;
			this.groupBoxFlip.Text = "Transformation";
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
			// textBoxBrightness
			// 
			this.textBoxBrightness.Location = new System.Drawing.Point(269, 60);
			this.textBoxBrightness.Name = "textBoxBrightness";
			this.textBoxBrightness.ReadOnly = true;
			this.textBoxBrightness.Size = new System.Drawing.Size(64, 20);
			this.textBoxBrightness.TabIndex = 16;
			this.textBoxBrightness.Text = "0";
			this.textBoxBrightness.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelContrast
			// 
			this.labelContrast.Location = new System.Drawing.Point(2, 110);
			this.labelContrast.Name = "labelContrast";
			this.labelContrast.Size = new System.Drawing.Size(56, 23);
			this.labelContrast.TabIndex = 17;
			this.labelContrast.Text = "Contrast";
			// 
			// labelBrightness
			// 
			this.labelBrightness.Location = new System.Drawing.Point(2, 60);
			this.labelBrightness.Name = "labelBrightness";
			this.labelBrightness.Size = new System.Drawing.Size(64, 23);
			this.labelBrightness.TabIndex = 14;
			this.labelBrightness.Text = "Brightness";
			// 
			// trackBarBrightness
			// 
			this.trackBarBrightness.Location = new System.Drawing.Point(74, 52);
			this.trackBarBrightness.Maximum = 100;
			this.trackBarBrightness.Minimum = -100;
			this.trackBarBrightness.Name = "trackBarBrightness";
			this.trackBarBrightness.Size = new System.Drawing.Size(192, 42);
			this.trackBarBrightness.TabIndex = 15;
			this.trackBarBrightness.TickFrequency = 8;
			this.trackBarBrightness.ValueChanged += new System.EventHandler(this.trackBarBrightness_ValueChanged);
			// 
			// trackBarContrast
			// 
			this.trackBarContrast.Location = new System.Drawing.Point(74, 102);
			this.trackBarContrast.Maximum = 100;
			this.trackBarContrast.Minimum = -100;
			this.trackBarContrast.Name = "trackBarContrast";
			this.trackBarContrast.Size = new System.Drawing.Size(192, 42);
			this.trackBarContrast.TabIndex = 18;
			this.trackBarContrast.TickFrequency = 8;
			this.trackBarContrast.ValueChanged += new System.EventHandler(this.trackBarContrast_ValueChanged);
			// 
			// checkBoxOverlay
			// 
			this.checkBoxOverlay.Location = new System.Drawing.Point(109, 21);
			this.checkBoxOverlay.Name = "checkBoxOverlay";
			this.checkBoxOverlay.Size = new System.Drawing.Size(104, 24);
			this.checkBoxOverlay.TabIndex = 12;
			this.checkBoxOverlay.Text = "Draw Overlay";
			this.checkBoxOverlay.CheckedChanged += new System.EventHandler(this.checkBoxOverlay_CheckedChanged);
			// 
			// checkBoxFitToWindow
			// 
			this.checkBoxFitToWindow.Location = new System.Drawing.Point(5, 21);
			this.checkBoxFitToWindow.Name = "checkBoxFitToWindow";
			this.checkBoxFitToWindow.Size = new System.Drawing.Size(96, 24);
			this.checkBoxFitToWindow.TabIndex = 11;
			this.checkBoxFitToWindow.Text = "Fit to Window";
			this.checkBoxFitToWindow.CheckedChanged += new System.EventHandler(this.checkBoxFitToWindow_CheckedChanged);
			// 
			// FormDisplayLSLO
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(480, 184);
			this.ControlBox = false;
			this.Controls.Add(this.checkBoxPseudoColor);
			this.Controls.Add(this.checkBoxInverse);
			this.Controls.Add(this.textBoxContrast);
			this.Controls.Add(this.groupBoxFlip);
			this.Controls.Add(this.textBoxBrightness);
			this.Controls.Add(this.labelContrast);
			this.Controls.Add(this.labelBrightness);
			this.Controls.Add(this.trackBarBrightness);
			this.Controls.Add(this.trackBarContrast);
			this.Controls.Add(this.checkBoxOverlay);
			this.Controls.Add(this.checkBoxFitToWindow);
			this.Controls.Add(this.buttonClose);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormDisplayLSLO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Display LSLO";
			this.TopMost = true;
			this.groupBoxFlip.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.trackBarBrightness)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.trackBarContrast)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
