/*
 * Edits the reconstruction parameters behind Frodo.OCT in a fixed dialog. The constructor reads
 * each scalar and the rotation matrix into fields and controls, then sizes the offset, background
 * and resampling-start panels from the array lengths the device reports. Scalar Apply handlers
 * parse text, send it, and restore the text from the cached field on refusal. Array panels pair
 * Load, which uploads at once, with Apply, which only sets a ramp and needs Upload afterwards.
 * Compute fills resampling factor and start tables locally and sets both without uploading.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Windows.Forms;

using CZM.Sdoct.Coreco.Api;

namespace AlbeVik
{
	public class FormReconstructionParametersOCT : Form
	{
		// Member variables -------------------------------------------------
		Frodo Frodo;
		int frameWidth;
		/// <summary>
		/// These fields cache the last values the device accepted. The constructor's Get calls fill
		/// them, and only a successful Set replaces them, so Apply handlers can put the controls
		/// back when the device refuses a value.
		/// </summary>
		ushort backgroundLines;
		double inverseRangeFactor;
		double scalingFactor;
		ushort enfaceNormalizationFactor;
		/// <summary>
		/// All seven rotation controls are restored from this cache when SetRotationMatrix fails.
		/// </summary>
		FrodoOCT.RotationMatrix rotationMatrix;
		// GUI elements -----------------------------------------------------
		private Button buttonUploadOffset;
		private TextBox textBoxInverseRangeFactor;
		private Button buttonApplyInverseRangeFactor;
		private TextBox textBoxBackgroundLines;
		private Button buttonApplyBackgroundLines;
		private TextBox textBoxScalingFactor;
		private Button buttonApplyScalingFactor;
		private Button buttonClose;
		private GroupBox groupBoxInverseRangeFactor;
		private GroupBox groupBoxBackgroundLines;
		private GroupBox groupBoxScalingFactor;
		private GroupBox groupBoxOffset;
		private GroupBox groupBoxBackground;
		private Button buttonUploadBackground;
		private GroupBox groupBoxResamplingStart;
		private Button buttonUploadResamplingStart;
		private GroupBox groupBoxResamplingFactor;
		private Button buttonUploadResamplingFactor;
		private Label labelOffsetEndValue;
		private Label labelOffsetLength;
		private Label labelOffsetStartValue;
		private Label labelOffsetStartIndex;
		private NumericUpDown numericUpDownOffsetEndValue;
		private NumericUpDown numericUpDownOffsetLength;
		private NumericUpDown numericUpDownOffsetStartValue;
		private NumericUpDown numericUpDownOffsetStartIndex;
		private Label labelBackgroundEndValue;
		private Label labelBackgroundLength;
		private Label labelBackgroundStartValue;
		private Label labelBackgroundStartIndex;
		private NumericUpDown numericUpDownBackgroundEndValue;
		private NumericUpDown numericUpDownBackgroundLength;
		private NumericUpDown numericUpDownBackgroundStartValue;
		private NumericUpDown numericUpDownBackgroundStartIndex;
		private Button buttonApplyOffset;
		private Button buttonApplyBackground;
		private System.ComponentModel.IContainer components;
		private ToolTip toolTip;
		private Button buttonLoadOffset;
		private Button buttonSaveOffset;
		private Button buttonSaveBackground;
		private Button buttonLoadBackground;
		private OpenFileDialog openFileDialog;
		private SaveFileDialog saveFileDialog;
		private Button buttonSaveResamplingStart;
		private Button buttonLoadResamplingStart;
		private Button buttonSaveResamplingFactor;
		private Button buttonLoadResamplingFactor;
		private Button buttonApplyResamplingStart;
		private Label labelResamplingStartEndValue;
		private Label labelResamplingStartLength;
		private Label labelResamplingStartStartValue;
		private Label labelResamplingStartStartIndex;
		private NumericUpDown numericUpDownResamplingStartEndValue;
		private NumericUpDown numericUpDownResamplingStartLength;
		private NumericUpDown numericUpDownResamplingStartStartValue;
		private NumericUpDown numericUpDownResamplingStartStartIndex;
		private Button buttonComputeResamplingFactor;
		private CheckBox checkBoxEnableReconstruction;
		/// <summary>
		/// Mutable pair of doubles used as scratch in ComputeResamplingFactorAndStart. The final
		/// taps are packed into Complex values as shorts instead.
		/// </summary>
		internal class ComplexFloat
		{
			internal double re;
			internal double im;

			internal ComplexFloat() { re = 0.0; im = 0.0;}
		}
		private GroupBox groupBoxEnfaceNormalizationFactor;
		private TextBox textBoxEnfaceNormalizationFactor;
		private Button buttonApplyEnfaceNormalizationFactor;
		private GroupBox groupBoxRotationMatrix;
		private Label labelRotationAngle;
		private NumericUpDown numericUpDownRotationTy;
		private Label labelRotationTy;
		private NumericUpDown numericUpDownRotationTx;
		private Label labelRotationTx;
		private NumericUpDown numericUpDownRotationCy;
		private Label labelRotationCy;
		private NumericUpDown numericUpDownRotationCx;
		private Label labelRotationCx;
		private Button buttonApplyRotationMatrix;
		private TextBox textBoxRotationSx;
		private Label labelRotationSy;
		private Label labelRotationSx;
		private TextBox textBoxRotationSy;
		private TextBox textBoxRotationAngle;

		/// <summary>
		/// The ref parameter is only read: the reference is stored and never reassigned.
		/// </summary>
		public FormReconstructionParametersOCT(ref Frodo Frodo)
		{
			// This must run first, because every following line writes to controls it creates.
			InitializeComponent();
			frameWidth = 0;
			backgroundLines = 0;
			inverseRangeFactor = 0.0;
			scalingFactor = 0.0;
			enfaceNormalizationFactor = 0;
			rotationMatrix = new FrodoOCT.RotationMatrix();
			this.Frodo = Frodo;
			// A failed Get only shows a message. The field keeps the zero default set above, and
			// construction continues.
			if (!Frodo.OCT.GetFrameWidth(ref frameWidth)) MessageBox.Show("Unable to retrieve frame width");
			if (!Frodo.OCT.GetBackgroundLines(ref backgroundLines)) MessageBox.Show("Unable to retrieve number of background lines");
			if (!Frodo.OCT.GetInverseRangeFactor(ref inverseRangeFactor)) MessageBox.Show("Unable to retrieve inverse range factor");
			if (!Frodo.OCT.GetScalingFactor(ref scalingFactor)) MessageBox.Show("Unable to retrieve scaling factor");
			if (!Frodo.OCT.GetEnfaceNormalizationFactor(ref enfaceNormalizationFactor)) MessageBox.Show("Unable to retrieve enface normalization factor");
			if (!Frodo.OCT.GetRotationMatrix(ref rotationMatrix)) MessageBox.Show("Unable to retrieve rotation matrix parameters");
			textBoxRotationAngle.Text = rotationMatrix.Angle.ToString();
			// Bounds are set before Value because NumericUpDown throws ArgumentOutOfRangeException
			// for a Value outside Minimum..Maximum. These ranges replace the designer's
			// -32768..65536.
			numericUpDownRotationCx.Minimum = -32768;
			numericUpDownRotationCx.Maximum = 65535;
			numericUpDownRotationCx.Increment = 1;
			numericUpDownRotationCx.Value = rotationMatrix.Cx;
			numericUpDownRotationCy.Minimum = -32768;
			numericUpDownRotationCy.Maximum = 65535;
			numericUpDownRotationCy.Increment = 1;
			numericUpDownRotationCy.Value = rotationMatrix.Cy;
			numericUpDownRotationTx.Minimum = -32768;
			numericUpDownRotationTx.Maximum = 65535;
			numericUpDownRotationTx.Increment = 1;
			numericUpDownRotationTx.Value = rotationMatrix.Tx;
			numericUpDownRotationTy.Minimum = -32768;
			numericUpDownRotationTy.Maximum = 65535;
			numericUpDownRotationTy.Increment = 1;
			numericUpDownRotationTy.Value = rotationMatrix.Ty;
			textBoxRotationSx.Text = rotationMatrix.Sx.ToString();
			textBoxRotationSy.Text = rotationMatrix.Sy.ToString();
			textBoxScalingFactor.Text = scalingFactor.ToString();
			textBoxEnfaceNormalizationFactor.Text = enfaceNormalizationFactor.ToString();
			textBoxBackgroundLines.Text = backgroundLines.ToString();
			textBoxInverseRangeFactor.Text = inverseRangeFactor.ToString();
			
			// One variable is reused for three array lengths in turn. A failed query returns
			// early, which leaves the later panels with designer ranges and the reconstruction
			// checkbox unsynced.
			uint totArrayLength = 0;
			if (!Frodo.OCT.GetOffsetDataLength( ref totArrayLength))
			{
				MessageBox.Show("Unable to get offset data length");
				return;
			}
			numericUpDownOffsetStartIndex.Minimum = 0;
			// With a reported length of 4096 the index runs 0..4095 and Length defaults to 4096,
			// so a default Apply ramps the whole array.
			numericUpDownOffsetStartIndex.Maximum = totArrayLength - 1;
			numericUpDownOffsetStartIndex.Increment = 1;
			numericUpDownOffsetStartIndex.Value = 0;
			numericUpDownOffsetLength.Minimum = 1;
			numericUpDownOffsetLength.Maximum = totArrayLength;
			numericUpDownOffsetLength.Increment = 1;
			numericUpDownOffsetLength.Value = totArrayLength;
			numericUpDownOffsetStartValue.Minimum = 0;
			// Start and end values span the full ushort range because the array elements are
			// ushort.
			numericUpDownOffsetStartValue.Maximum = 0xffff;
			numericUpDownOffsetStartValue.Increment = 1;
			numericUpDownOffsetStartValue.Value = 0;
			numericUpDownOffsetEndValue.Minimum = 0;
			numericUpDownOffsetEndValue.Maximum = 0xffff;
			numericUpDownOffsetEndValue.Increment = 1;
			numericUpDownOffsetEndValue.Value = 0;
			if (!Frodo.OCT.GetBackgroundDataLength( ref totArrayLength))
			{
				MessageBox.Show("Unable to get background data length");
				return;
			}
			numericUpDownBackgroundStartIndex.Maximum = totArrayLength;
			numericUpDownBackgroundStartIndex.Value = 0;
			numericUpDownBackgroundLength.Minimum = 1;
			numericUpDownBackgroundLength.Maximum = totArrayLength;
			numericUpDownBackgroundLength.Increment = 1;
			numericUpDownBackgroundLength.Value = totArrayLength;
			numericUpDownBackgroundStartValue.Minimum = 0;
			numericUpDownBackgroundStartValue.Maximum = 0xffff;
			numericUpDownBackgroundStartValue.Increment = 1;
			numericUpDownBackgroundStartValue.Value = 0;
			numericUpDownBackgroundEndValue.Minimum = 0;
			numericUpDownBackgroundEndValue.Maximum = 0xffff;
			numericUpDownBackgroundEndValue.Increment = 1;
			numericUpDownBackgroundEndValue.Value = 0;
			if (!Frodo.OCT.GetResamplingStartDataLength( ref totArrayLength))
			{
				MessageBox.Show("Unable to get resampling start data length");
				return;
			}
			numericUpDownResamplingStartStartIndex.Minimum = 0;
			numericUpDownResamplingStartStartIndex.Maximum = totArrayLength;
			numericUpDownResamplingStartStartIndex.Increment = 1;
			numericUpDownResamplingStartStartIndex.Value = 0;
			numericUpDownResamplingStartLength.Minimum = 1;
			numericUpDownResamplingStartLength.Maximum = totArrayLength;
			numericUpDownResamplingStartLength.Increment = 1;
			numericUpDownResamplingStartLength.Value = totArrayLength;
			numericUpDownResamplingStartStartValue.Minimum = 0;
			// For resampling start, the value bounds follow the array length rather than 0xffff.
			numericUpDownResamplingStartStartValue.Maximum = totArrayLength - 1;
			numericUpDownResamplingStartStartValue.Increment = 1;
			numericUpDownResamplingStartStartValue.Value = 0;
			numericUpDownResamplingStartEndValue.Minimum = 0;
			numericUpDownResamplingStartEndValue.Maximum = totArrayLength - 1;
			numericUpDownResamplingStartEndValue.Increment = 1;
			numericUpDownResamplingStartEndValue.Value = 0;
			// The handler is attached in InitializeComponent. So if the device reports true, this
			// assignment fires CheckedChanged and calls EnableReconstruction(true) once during
			// construction.
			checkBoxEnableReconstruction.Checked = Frodo.OCT.IsReconstructionEnabled();
		}

		/// <summary>
		/// components owns the ToolTip, so it is disposed here before the base form disposes the
		/// controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) components.Dispose();
			}
			base.Dispose (disposing);
		}
	
		// GUI methods ---------------------------------------------

		private void buttonClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}

		/// <summary>
		/// Designer layout creates every control, wires each Click and CheckedChanged handler, and
		/// nests the panels in group boxes. Layout is suspended, and the numeric controls are
		/// wrapped in BeginInit/EndInit, so Minimum, Maximum and Value settle together. The
		/// constructor later overwrites most of the numeric ranges set here.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonUploadOffset = new System.Windows.Forms.Button();
			this.textBoxInverseRangeFactor = new System.Windows.Forms.TextBox();
			this.buttonApplyInverseRangeFactor = new System.Windows.Forms.Button();
			this.groupBoxInverseRangeFactor = new System.Windows.Forms.GroupBox();
			this.groupBoxBackgroundLines = new System.Windows.Forms.GroupBox();
			this.textBoxBackgroundLines = new System.Windows.Forms.TextBox();
			this.buttonApplyBackgroundLines = new System.Windows.Forms.Button();
			this.groupBoxScalingFactor = new System.Windows.Forms.GroupBox();
			this.textBoxScalingFactor = new System.Windows.Forms.TextBox();
			this.buttonApplyScalingFactor = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.groupBoxOffset = new System.Windows.Forms.GroupBox();
			this.buttonSaveOffset = new System.Windows.Forms.Button();
			this.buttonLoadOffset = new System.Windows.Forms.Button();
			this.buttonApplyOffset = new System.Windows.Forms.Button();
			this.labelOffsetEndValue = new System.Windows.Forms.Label();
			this.labelOffsetLength = new System.Windows.Forms.Label();
			this.labelOffsetStartValue = new System.Windows.Forms.Label();
			this.labelOffsetStartIndex = new System.Windows.Forms.Label();
			this.numericUpDownOffsetEndValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownOffsetLength = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownOffsetStartValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownOffsetStartIndex = new System.Windows.Forms.NumericUpDown();
			this.groupBoxBackground = new System.Windows.Forms.GroupBox();
			this.buttonSaveBackground = new System.Windows.Forms.Button();
			this.buttonLoadBackground = new System.Windows.Forms.Button();
			this.buttonApplyBackground = new System.Windows.Forms.Button();
			this.labelBackgroundEndValue = new System.Windows.Forms.Label();
			this.labelBackgroundLength = new System.Windows.Forms.Label();
			this.labelBackgroundStartValue = new System.Windows.Forms.Label();
			this.labelBackgroundStartIndex = new System.Windows.Forms.Label();
			this.numericUpDownBackgroundEndValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBackgroundLength = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBackgroundStartValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownBackgroundStartIndex = new System.Windows.Forms.NumericUpDown();
			this.buttonUploadBackground = new System.Windows.Forms.Button();
			this.groupBoxResamplingStart = new System.Windows.Forms.GroupBox();
			this.buttonApplyResamplingStart = new System.Windows.Forms.Button();
			this.labelResamplingStartEndValue = new System.Windows.Forms.Label();
			this.labelResamplingStartLength = new System.Windows.Forms.Label();
			this.labelResamplingStartStartValue = new System.Windows.Forms.Label();
			this.labelResamplingStartStartIndex = new System.Windows.Forms.Label();
			this.numericUpDownResamplingStartEndValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownResamplingStartLength = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownResamplingStartStartValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownResamplingStartStartIndex = new System.Windows.Forms.NumericUpDown();
			this.buttonSaveResamplingStart = new System.Windows.Forms.Button();
			this.buttonLoadResamplingStart = new System.Windows.Forms.Button();
			this.buttonUploadResamplingStart = new System.Windows.Forms.Button();
			this.groupBoxResamplingFactor = new System.Windows.Forms.GroupBox();
			this.buttonComputeResamplingFactor = new System.Windows.Forms.Button();
			this.buttonSaveResamplingFactor = new System.Windows.Forms.Button();
			this.buttonLoadResamplingFactor = new System.Windows.Forms.Button();
			this.buttonUploadResamplingFactor = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(components);
			this.textBoxEnfaceNormalizationFactor = new System.Windows.Forms.TextBox();
			this.buttonApplyEnfaceNormalizationFactor = new System.Windows.Forms.Button();
			this.buttonApplyRotationMatrix = new System.Windows.Forms.Button();
			this.labelRotationCx = new System.Windows.Forms.Label();
			this.numericUpDownRotationCx = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownRotationCy = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownRotationTy = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownRotationTx = new System.Windows.Forms.NumericUpDown();
			this.textBoxRotationSx = new System.Windows.Forms.TextBox();
			this.textBoxRotationSy = new System.Windows.Forms.TextBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.checkBoxEnableReconstruction = new System.Windows.Forms.CheckBox();
			this.groupBoxEnfaceNormalizationFactor = new System.Windows.Forms.GroupBox();
			this.groupBoxRotationMatrix = new System.Windows.Forms.GroupBox();
			this.textBoxRotationAngle = new System.Windows.Forms.TextBox();
			this.labelRotationSy = new System.Windows.Forms.Label();
			this.labelRotationSx = new System.Windows.Forms.Label();
			this.labelRotationTy = new System.Windows.Forms.Label();
			this.labelRotationTx = new System.Windows.Forms.Label();
			this.labelRotationCy = new System.Windows.Forms.Label();
			this.labelRotationAngle = new System.Windows.Forms.Label();
			this.groupBoxInverseRangeFactor.SuspendLayout();
			this.groupBoxBackgroundLines.SuspendLayout();
			this.groupBoxScalingFactor.SuspendLayout();
			this.groupBoxOffset.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetEndValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetStartValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetStartIndex)).BeginInit();
			this.groupBoxBackground.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackgroundEndValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackgroundLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackgroundStartValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackgroundStartIndex)).BeginInit();
			this.groupBoxResamplingStart.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResamplingStartEndValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResamplingStartLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResamplingStartStartValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResamplingStartStartIndex)).BeginInit();
			this.groupBoxResamplingFactor.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationCx)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationCy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationTy)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationTx)).BeginInit();
			this.groupBoxEnfaceNormalizationFactor.SuspendLayout();
			this.groupBoxRotationMatrix.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonUploadOffset
			// 
			this.buttonUploadOffset.Location = new System.Drawing.Point(432, 47);
			this.buttonUploadOffset.Name = "buttonUploadOffset";
			this.buttonUploadOffset.Size = new System.Drawing.Size(80, 23);
			this.buttonUploadOffset.TabIndex = 11;
			this.buttonUploadOffset.Text = "Upload";
			this.toolTip.SetToolTip(this.buttonUploadOffset, "Upload offset data into onboard memory");
			this.buttonUploadOffset.Click += new System.EventHandler(this.buttonUploadOffset_Click);
			// 
			// textBoxInverseRangeFactor
			// 
			this.textBoxInverseRangeFactor.Location = new System.Drawing.Point(24, 24);
			this.textBoxInverseRangeFactor.Name = "textBoxInverseRangeFactor";
			this.textBoxInverseRangeFactor.Size = new System.Drawing.Size(100, 20);
			this.textBoxInverseRangeFactor.TabIndex = 0;
			this.textBoxInverseRangeFactor.Text = "0.0";
			this.textBoxInverseRangeFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.textBoxInverseRangeFactor, "Inverse Range Factor = 10.0 * log( 2.0)/range");
			// 
			// buttonApplyInverseRangeFactor
			// 
			this.buttonApplyInverseRangeFactor.Location = new System.Drawing.Point(168, 24);
			this.buttonApplyInverseRangeFactor.Name = "buttonApplyInverseRangeFactor";
			this.buttonApplyInverseRangeFactor.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyInverseRangeFactor.TabIndex = 1;
			this.buttonApplyInverseRangeFactor.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonApplyInverseRangeFactor, "Apply modification to inverse range factor");
			this.buttonApplyInverseRangeFactor.Click += new System.EventHandler(this.buttonApplyInverseRangeFactor_Click);
			// 
			// groupBoxInverseRangeFactor
			// 
			this.groupBoxInverseRangeFactor.Controls.Add(this.textBoxInverseRangeFactor);
			this.groupBoxInverseRangeFactor.Controls.Add(this.buttonApplyInverseRangeFactor);
			this.groupBoxInverseRangeFactor.Location = new System.Drawing.Point(16, 34);
			this.groupBoxInverseRangeFactor.Name = "groupBoxInverseRangeFactor";
			this.groupBoxInverseRangeFactor.Size = new System.Drawing.Size(256, 55);
			this.groupBoxInverseRangeFactor.TabIndex = 0;
			this.groupBoxInverseRangeFactor.TabStop = false;
			this.groupBoxInverseRangeFactor.Text = "Inverse Range Factor";
			// 
			// groupBoxBackgroundLines
			// 
			this.groupBoxBackgroundLines.Controls.Add(this.textBoxBackgroundLines);
			this.groupBoxBackgroundLines.Controls.Add(this.buttonApplyBackgroundLines);
			this.groupBoxBackgroundLines.Location = new System.Drawing.Point(280, 34);
			this.groupBoxBackgroundLines.Name = "groupBoxBackgroundLines";
			this.groupBoxBackgroundLines.Size = new System.Drawing.Size(256, 55);
			this.groupBoxBackgroundLines.TabIndex = 1;
			this.groupBoxBackgroundLines.TabStop = false;
			this.groupBoxBackgroundLines.Text = "Background Lines";
			// 
			// textBoxBackgroundLines
			// 
			this.textBoxBackgroundLines.Location = new System.Drawing.Point(24, 24);
			this.textBoxBackgroundLines.Name = "textBoxBackgroundLines";
			this.textBoxBackgroundLines.Size = new System.Drawing.Size(100, 20);
			this.textBoxBackgroundLines.TabIndex = 0;
			this.textBoxBackgroundLines.Text = "255";
			this.textBoxBackgroundLines.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// buttonApplyBackgroundLines
			// 
			this.buttonApplyBackgroundLines.Location = new System.Drawing.Point(168, 24);
			this.buttonApplyBackgroundLines.Name = "buttonApplyBackgroundLines";
			this.buttonApplyBackgroundLines.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyBackgroundLines.TabIndex = 1;
			this.buttonApplyBackgroundLines.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonApplyBackgroundLines, "Apply modification to number of background lines");
			this.buttonApplyBackgroundLines.Click += new System.EventHandler(this.buttonApplyBackgroundLines_Click);
			// 
			// groupBoxScalingFactor
			// 
			this.groupBoxScalingFactor.Controls.Add(this.textBoxScalingFactor);
			this.groupBoxScalingFactor.Controls.Add(this.buttonApplyScalingFactor);
			this.groupBoxScalingFactor.Location = new System.Drawing.Point(16, 95);
			this.groupBoxScalingFactor.Name = "groupBoxScalingFactor";
			this.groupBoxScalingFactor.Size = new System.Drawing.Size(256, 55);
			this.groupBoxScalingFactor.TabIndex = 2;
			this.groupBoxScalingFactor.TabStop = false;
			this.groupBoxScalingFactor.Text = "Scaling Factor";
			// 
			// textBoxScalingFactor
			// 
			this.textBoxScalingFactor.Location = new System.Drawing.Point(24, 22);
			this.textBoxScalingFactor.Name = "textBoxScalingFactor";
			this.textBoxScalingFactor.Size = new System.Drawing.Size(100, 20);
			this.textBoxScalingFactor.TabIndex = 0;
			this.textBoxScalingFactor.Text = "0.0";
			this.textBoxScalingFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.textBoxScalingFactor, "Scaling Factor = pow( 10.0, BlackLevel / 10.0) * (Pcornea / Pref)");
			// 
			// buttonApplyScalingFactor
			// 
			this.buttonApplyScalingFactor.Location = new System.Drawing.Point(168, 22);
			this.buttonApplyScalingFactor.Name = "buttonApplyScalingFactor";
			this.buttonApplyScalingFactor.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyScalingFactor.TabIndex = 1;
			this.buttonApplyScalingFactor.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonApplyScalingFactor, "Apply modification to scaling factor");
			this.buttonApplyScalingFactor.Click += new System.EventHandler(this.buttonApplyScalingFactor_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(448, 640);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(80, 23);
			this.buttonClose.TabIndex = 8;
			this.buttonClose.Text = "&Close";
			this.toolTip.SetToolTip(this.buttonClose, "Close this form");
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// groupBoxOffset
			// 
			this.groupBoxOffset.Controls.Add(this.buttonSaveOffset);
			this.groupBoxOffset.Controls.Add(this.buttonLoadOffset);
			this.groupBoxOffset.Controls.Add(this.buttonApplyOffset);
			this.groupBoxOffset.Controls.Add(this.labelOffsetEndValue);
			this.groupBoxOffset.Controls.Add(this.labelOffsetLength);
			this.groupBoxOffset.Controls.Add(this.labelOffsetStartValue);
			this.groupBoxOffset.Controls.Add(this.labelOffsetStartIndex);
			this.groupBoxOffset.Controls.Add(this.numericUpDownOffsetEndValue);
			this.groupBoxOffset.Controls.Add(this.numericUpDownOffsetLength);
			this.groupBoxOffset.Controls.Add(this.numericUpDownOffsetStartValue);
			this.groupBoxOffset.Controls.Add(this.numericUpDownOffsetStartIndex);
			this.groupBoxOffset.Controls.Add(this.buttonUploadOffset);
			this.groupBoxOffset.Location = new System.Drawing.Point(16, 156);
			this.groupBoxOffset.Name = "groupBoxOffset";
			this.groupBoxOffset.Size = new System.Drawing.Size(520, 78);
			this.groupBoxOffset.TabIndex = 4;
			this.groupBoxOffset.TabStop = false;
			this.groupBoxOffset.Text = "Offset";
			// 
			// buttonSaveOffset
			// 
			this.buttonSaveOffset.Location = new System.Drawing.Point(344, 47);
			this.buttonSaveOffset.Name = "buttonSaveOffset";
			this.buttonSaveOffset.Size = new System.Drawing.Size(75, 23);
			this.buttonSaveOffset.TabIndex = 9;
			this.buttonSaveOffset.Text = "Save";
			this.buttonSaveOffset.Click += new System.EventHandler(this.buttonSaveOffset_Click);
			// 
			// buttonLoadOffset
			// 
			this.buttonLoadOffset.Location = new System.Drawing.Point(344, 16);
			this.buttonLoadOffset.Name = "buttonLoadOffset";
			this.buttonLoadOffset.Size = new System.Drawing.Size(75, 23);
			this.buttonLoadOffset.TabIndex = 8;
			this.buttonLoadOffset.Text = "Load";
			this.buttonLoadOffset.Click += new System.EventHandler(this.buttonLoadOffset_Click);
			// 
			// buttonApplyOffset
			// 
			this.buttonApplyOffset.Location = new System.Drawing.Point(432, 16);
			this.buttonApplyOffset.Name = "buttonApplyOffset";
			this.buttonApplyOffset.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyOffset.TabIndex = 10;
			this.buttonApplyOffset.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonApplyOffset, "Apply modification to offset data");
			this.buttonApplyOffset.Click += new System.EventHandler(this.buttonApplyOffset_Click);
			// 
			// labelOffsetEndValue
			// 
			this.labelOffsetEndValue.Location = new System.Drawing.Point(248, 24);
			this.labelOffsetEndValue.Name = "labelOffsetEndValue";
			this.labelOffsetEndValue.Size = new System.Drawing.Size(64, 16);
			this.labelOffsetEndValue.TabIndex = 6;
			this.labelOffsetEndValue.Text = "End Value";
			// 
			// labelOffsetLength
			// 
			this.labelOffsetLength.Location = new System.Drawing.Point(88, 24);
			this.labelOffsetLength.Name = "labelOffsetLength";
			this.labelOffsetLength.Size = new System.Drawing.Size(64, 16);
			this.labelOffsetLength.TabIndex = 2;
			this.labelOffsetLength.Text = "Length";
			// 
			// labelOffsetStartValue
			// 
			this.labelOffsetStartValue.Location = new System.Drawing.Point(168, 24);
			this.labelOffsetStartValue.Name = "labelOffsetStartValue";
			this.labelOffsetStartValue.Size = new System.Drawing.Size(64, 16);
			this.labelOffsetStartValue.TabIndex = 4;
			this.labelOffsetStartValue.Text = "Start Value";
			// 
			// labelOffsetStartIndex
			// 
			this.labelOffsetStartIndex.Location = new System.Drawing.Point(8, 24);
			this.labelOffsetStartIndex.Name = "labelOffsetStartIndex";
			this.labelOffsetStartIndex.Size = new System.Drawing.Size(64, 16);
			this.labelOffsetStartIndex.TabIndex = 0;
			this.labelOffsetStartIndex.Text = "Start Index";
			// 
			// numericUpDownOffsetEndValue
			// 
			this.numericUpDownOffsetEndValue.Location = new System.Drawing.Point(248, 48);
			this.numericUpDownOffsetEndValue.Maximum = new System.Decimal(new int[] {
																						65535,
																						0,
																						0,
																						0});
			this.numericUpDownOffsetEndValue.Name = "numericUpDownOffsetEndValue";
			this.numericUpDownOffsetEndValue.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownOffsetEndValue.TabIndex = 7;
			this.numericUpDownOffsetEndValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownOffsetLength
			// 
			this.numericUpDownOffsetLength.Location = new System.Drawing.Point(88, 48);
			this.numericUpDownOffsetLength.Maximum = new System.Decimal(new int[] {
																					  73727,
																					  0,
																					  0,
																					  0});
			this.numericUpDownOffsetLength.Name = "numericUpDownOffsetLength";
			this.numericUpDownOffsetLength.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownOffsetLength.TabIndex = 3;
			this.numericUpDownOffsetLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownOffsetStartValue
			// 
			this.numericUpDownOffsetStartValue.Location = new System.Drawing.Point(168, 48);
			this.numericUpDownOffsetStartValue.Maximum = new System.Decimal(new int[] {
																						  65535,
																						  0,
																						  0,
																						  0});
			this.numericUpDownOffsetStartValue.Name = "numericUpDownOffsetStartValue";
			this.numericUpDownOffsetStartValue.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownOffsetStartValue.TabIndex = 5;
			this.numericUpDownOffsetStartValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownOffsetStartIndex
			// 
			this.numericUpDownOffsetStartIndex.Location = new System.Drawing.Point(8, 48);
			this.numericUpDownOffsetStartIndex.Maximum = new System.Decimal(new int[] {
																						  73727,
																						  0,
																						  0,
																						  0});
			this.numericUpDownOffsetStartIndex.Name = "numericUpDownOffsetStartIndex";
			this.numericUpDownOffsetStartIndex.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownOffsetStartIndex.TabIndex = 1;
			this.numericUpDownOffsetStartIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBoxBackground
			// 
			this.groupBoxBackground.Controls.Add(this.buttonSaveBackground);
			this.groupBoxBackground.Controls.Add(this.buttonLoadBackground);
			this.groupBoxBackground.Controls.Add(this.buttonApplyBackground);
			this.groupBoxBackground.Controls.Add(this.labelBackgroundEndValue);
			this.groupBoxBackground.Controls.Add(this.labelBackgroundLength);
			this.groupBoxBackground.Controls.Add(this.labelBackgroundStartValue);
			this.groupBoxBackground.Controls.Add(this.labelBackgroundStartIndex);
			this.groupBoxBackground.Controls.Add(this.numericUpDownBackgroundEndValue);
			this.groupBoxBackground.Controls.Add(this.numericUpDownBackgroundLength);
			this.groupBoxBackground.Controls.Add(this.numericUpDownBackgroundStartValue);
			this.groupBoxBackground.Controls.Add(this.numericUpDownBackgroundStartIndex);
			this.groupBoxBackground.Controls.Add(this.buttonUploadBackground);
			this.groupBoxBackground.Location = new System.Drawing.Point(16, 239);
			this.groupBoxBackground.Name = "groupBoxBackground";
			this.groupBoxBackground.Size = new System.Drawing.Size(520, 79);
			this.groupBoxBackground.TabIndex = 5;
			this.groupBoxBackground.TabStop = false;
			this.groupBoxBackground.Text = "Background";
			// 
			// buttonSaveBackground
			// 
			this.buttonSaveBackground.Location = new System.Drawing.Point(344, 47);
			this.buttonSaveBackground.Name = "buttonSaveBackground";
			this.buttonSaveBackground.Size = new System.Drawing.Size(75, 23);
			this.buttonSaveBackground.TabIndex = 9;
			this.buttonSaveBackground.Text = "Save";
			this.buttonSaveBackground.Click += new System.EventHandler(this.buttonSaveBackground_Click);
			// 
			// buttonLoadBackground
			// 
			this.buttonLoadBackground.Location = new System.Drawing.Point(344, 16);
			this.buttonLoadBackground.Name = "buttonLoadBackground";
			this.buttonLoadBackground.Size = new System.Drawing.Size(75, 23);
			this.buttonLoadBackground.TabIndex = 8;
			this.buttonLoadBackground.Text = "Load";
			this.buttonLoadBackground.Click += new System.EventHandler(this.buttonLoadBackground_Click);
			// 
			// buttonApplyBackground
			// 
			this.buttonApplyBackground.Location = new System.Drawing.Point(432, 16);
			this.buttonApplyBackground.Name = "buttonApplyBackground";
			this.buttonApplyBackground.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyBackground.TabIndex = 10;
			this.buttonApplyBackground.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonApplyBackground, "Apply modification to background data");
			this.buttonApplyBackground.Click += new System.EventHandler(this.buttonApplyBackground_Click);
			// 
			// labelBackgroundEndValue
			// 
			this.labelBackgroundEndValue.Location = new System.Drawing.Point(248, 24);
			this.labelBackgroundEndValue.Name = "labelBackgroundEndValue";
			this.labelBackgroundEndValue.Size = new System.Drawing.Size(64, 16);
			this.labelBackgroundEndValue.TabIndex = 6;
			this.labelBackgroundEndValue.Text = "End Value";
			// 
			// labelBackgroundLength
			// 
			this.labelBackgroundLength.Location = new System.Drawing.Point(88, 24);
			this.labelBackgroundLength.Name = "labelBackgroundLength";
			this.labelBackgroundLength.Size = new System.Drawing.Size(64, 16);
			this.labelBackgroundLength.TabIndex = 2;
			this.labelBackgroundLength.Text = "Length";
			// 
			// labelBackgroundStartValue
			// 
			this.labelBackgroundStartValue.Location = new System.Drawing.Point(168, 24);
			this.labelBackgroundStartValue.Name = "labelBackgroundStartValue";
			this.labelBackgroundStartValue.Size = new System.Drawing.Size(64, 16);
			this.labelBackgroundStartValue.TabIndex = 4;
			this.labelBackgroundStartValue.Text = "Start Value";
			// 
			// labelBackgroundStartIndex
			// 
			this.labelBackgroundStartIndex.Location = new System.Drawing.Point(8, 24);
			this.labelBackgroundStartIndex.Name = "labelBackgroundStartIndex";
			this.labelBackgroundStartIndex.Size = new System.Drawing.Size(64, 16);
			this.labelBackgroundStartIndex.TabIndex = 0;
			this.labelBackgroundStartIndex.Text = "Start Index";
			// 
			// numericUpDownBackgroundEndValue
			// 
			this.numericUpDownBackgroundEndValue.Location = new System.Drawing.Point(248, 48);
			this.numericUpDownBackgroundEndValue.Maximum = new System.Decimal(new int[] {
																							65535,
																							0,
																							0,
																							0});
			this.numericUpDownBackgroundEndValue.Name = "numericUpDownBackgroundEndValue";
			this.numericUpDownBackgroundEndValue.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownBackgroundEndValue.TabIndex = 7;
			this.numericUpDownBackgroundEndValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownBackgroundLength
			// 
			this.numericUpDownBackgroundLength.Location = new System.Drawing.Point(88, 48);
			this.numericUpDownBackgroundLength.Maximum = new System.Decimal(new int[] {
																						  73727,
																						  0,
																						  0,
																						  0});
			this.numericUpDownBackgroundLength.Name = "numericUpDownBackgroundLength";
			this.numericUpDownBackgroundLength.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownBackgroundLength.TabIndex = 3;
			this.numericUpDownBackgroundLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownBackgroundStartValue
			// 
			this.numericUpDownBackgroundStartValue.Location = new System.Drawing.Point(168, 48);
			this.numericUpDownBackgroundStartValue.Maximum = new System.Decimal(new int[] {
																							  65535,
																							  0,
																							  0,
																							  0});
			this.numericUpDownBackgroundStartValue.Name = "numericUpDownBackgroundStartValue";
			this.numericUpDownBackgroundStartValue.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownBackgroundStartValue.TabIndex = 5;
			this.numericUpDownBackgroundStartValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownBackgroundStartIndex
			// 
			this.numericUpDownBackgroundStartIndex.Location = new System.Drawing.Point(8, 48);
			this.numericUpDownBackgroundStartIndex.Maximum = new System.Decimal(new int[] {
																							  73727,
																							  0,
																							  0,
																							  0});
			this.numericUpDownBackgroundStartIndex.Name = "numericUpDownBackgroundStartIndex";
			this.numericUpDownBackgroundStartIndex.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownBackgroundStartIndex.TabIndex = 1;
			this.numericUpDownBackgroundStartIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// buttonUploadBackground
			// 
			this.buttonUploadBackground.Location = new System.Drawing.Point(432, 47);
			this.buttonUploadBackground.Name = "buttonUploadBackground";
			this.buttonUploadBackground.Size = new System.Drawing.Size(80, 23);
			this.buttonUploadBackground.TabIndex = 11;
			this.buttonUploadBackground.Text = "Upload";
			this.toolTip.SetToolTip(this.buttonUploadBackground, "Upload bakcground data to onboard memory");
			this.buttonUploadBackground.Click += new System.EventHandler(this.buttonUploadBackground_Click);
			// 
			// groupBoxResamplingStart
			// 
			this.groupBoxResamplingStart.Controls.Add(this.buttonApplyResamplingStart);
			this.groupBoxResamplingStart.Controls.Add(this.labelResamplingStartEndValue);
			this.groupBoxResamplingStart.Controls.Add(this.labelResamplingStartLength);
			this.groupBoxResamplingStart.Controls.Add(this.labelResamplingStartStartValue);
			this.groupBoxResamplingStart.Controls.Add(this.labelResamplingStartStartIndex);
			this.groupBoxResamplingStart.Controls.Add(this.numericUpDownResamplingStartEndValue);
			this.groupBoxResamplingStart.Controls.Add(this.numericUpDownResamplingStartLength);
			this.groupBoxResamplingStart.Controls.Add(this.numericUpDownResamplingStartStartValue);
			this.groupBoxResamplingStart.Controls.Add(this.numericUpDownResamplingStartStartIndex);
			this.groupBoxResamplingStart.Controls.Add(this.buttonSaveResamplingStart);
			this.groupBoxResamplingStart.Controls.Add(this.buttonLoadResamplingStart);
			this.groupBoxResamplingStart.Controls.Add(this.buttonUploadResamplingStart);
			this.groupBoxResamplingStart.Location = new System.Drawing.Point(16, 323);
			this.groupBoxResamplingStart.Name = "groupBoxResamplingStart";
			this.groupBoxResamplingStart.Size = new System.Drawing.Size(520, 80);
			this.groupBoxResamplingStart.TabIndex = 6;
			this.groupBoxResamplingStart.TabStop = false;
			this.groupBoxResamplingStart.Text = "Resampling Start";
			// 
			// buttonApplyResamplingStart
			// 
			this.buttonApplyResamplingStart.Location = new System.Drawing.Point(432, 18);
			this.buttonApplyResamplingStart.Name = "buttonApplyResamplingStart";
			this.buttonApplyResamplingStart.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyResamplingStart.TabIndex = 19;
			this.buttonApplyResamplingStart.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonApplyResamplingStart, "Apply modification to background data");
			this.buttonApplyResamplingStart.Click += new System.EventHandler(this.buttonApplyResamplingStart_Click);
			// 
			// labelResamplingStartEndValue
			// 
			this.labelResamplingStartEndValue.Location = new System.Drawing.Point(248, 22);
			this.labelResamplingStartEndValue.Name = "labelResamplingStartEndValue";
			this.labelResamplingStartEndValue.Size = new System.Drawing.Size(64, 16);
			this.labelResamplingStartEndValue.TabIndex = 17;
			this.labelResamplingStartEndValue.Text = "End Value";
			// 
			// labelResamplingStartLength
			// 
			this.labelResamplingStartLength.Location = new System.Drawing.Point(88, 22);
			this.labelResamplingStartLength.Name = "labelResamplingStartLength";
			this.labelResamplingStartLength.Size = new System.Drawing.Size(64, 16);
			this.labelResamplingStartLength.TabIndex = 13;
			this.labelResamplingStartLength.Text = "Length";
			// 
			// labelResamplingStartStartValue
			// 
			this.labelResamplingStartStartValue.Location = new System.Drawing.Point(168, 22);
			this.labelResamplingStartStartValue.Name = "labelResamplingStartStartValue";
			this.labelResamplingStartStartValue.Size = new System.Drawing.Size(64, 16);
			this.labelResamplingStartStartValue.TabIndex = 15;
			this.labelResamplingStartStartValue.Text = "Start Value";
			// 
			// labelResamplingStartStartIndex
			// 
			this.labelResamplingStartStartIndex.Location = new System.Drawing.Point(8, 22);
			this.labelResamplingStartStartIndex.Name = "labelResamplingStartStartIndex";
			this.labelResamplingStartStartIndex.Size = new System.Drawing.Size(64, 16);
			this.labelResamplingStartStartIndex.TabIndex = 11;
			this.labelResamplingStartStartIndex.Text = "Start Index";
			// 
			// numericUpDownResamplingStartEndValue
			// 
			this.numericUpDownResamplingStartEndValue.Location = new System.Drawing.Point(248, 46);
			this.numericUpDownResamplingStartEndValue.Maximum = new System.Decimal(new int[] {
																								 65535,
																								 0,
																								 0,
																								 0});
			this.numericUpDownResamplingStartEndValue.Name = "numericUpDownResamplingStartEndValue";
			this.numericUpDownResamplingStartEndValue.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownResamplingStartEndValue.TabIndex = 18;
			this.numericUpDownResamplingStartEndValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownResamplingStartLength
			// 
			this.numericUpDownResamplingStartLength.Location = new System.Drawing.Point(88, 46);
			this.numericUpDownResamplingStartLength.Maximum = new System.Decimal(new int[] {
																							   73727,
																							   0,
																							   0,
																							   0});
			this.numericUpDownResamplingStartLength.Name = "numericUpDownResamplingStartLength";
			this.numericUpDownResamplingStartLength.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownResamplingStartLength.TabIndex = 14;
			this.numericUpDownResamplingStartLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownResamplingStartStartValue
			// 
			this.numericUpDownResamplingStartStartValue.Location = new System.Drawing.Point(168, 46);
			this.numericUpDownResamplingStartStartValue.Maximum = new System.Decimal(new int[] {
																								   65535,
																								   0,
																								   0,
																								   0});
			this.numericUpDownResamplingStartStartValue.Name = "numericUpDownResamplingStartStartValue";
			this.numericUpDownResamplingStartStartValue.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownResamplingStartStartValue.TabIndex = 16;
			this.numericUpDownResamplingStartStartValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownResamplingStartStartIndex
			// 
			this.numericUpDownResamplingStartStartIndex.Location = new System.Drawing.Point(8, 46);
			this.numericUpDownResamplingStartStartIndex.Maximum = new System.Decimal(new int[] {
																								   73727,
																								   0,
																								   0,
																								   0});
			this.numericUpDownResamplingStartStartIndex.Name = "numericUpDownResamplingStartStartIndex";
			this.numericUpDownResamplingStartStartIndex.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownResamplingStartStartIndex.TabIndex = 12;
			this.numericUpDownResamplingStartStartIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// buttonSaveResamplingStart
			// 
			this.buttonSaveResamplingStart.Location = new System.Drawing.Point(344, 47);
			this.buttonSaveResamplingStart.Name = "buttonSaveResamplingStart";
			this.buttonSaveResamplingStart.Size = new System.Drawing.Size(75, 23);
			this.buttonSaveResamplingStart.TabIndex = 1;
			this.buttonSaveResamplingStart.Text = "Save";
			this.buttonSaveResamplingStart.Click += new System.EventHandler(this.buttonSaveResamplingStart_Click);
			// 
			// buttonLoadResamplingStart
			// 
			this.buttonLoadResamplingStart.Location = new System.Drawing.Point(344, 16);
			this.buttonLoadResamplingStart.Name = "buttonLoadResamplingStart";
			this.buttonLoadResamplingStart.Size = new System.Drawing.Size(75, 23);
			this.buttonLoadResamplingStart.TabIndex = 0;
			this.buttonLoadResamplingStart.Text = "Load";
			this.buttonLoadResamplingStart.Click += new System.EventHandler(this.buttonLoadResamplingStart_Click);
			// 
			// buttonUploadResamplingStart
			// 
			this.buttonUploadResamplingStart.Location = new System.Drawing.Point(432, 47);
			this.buttonUploadResamplingStart.Name = "buttonUploadResamplingStart";
			this.buttonUploadResamplingStart.Size = new System.Drawing.Size(80, 23);
			this.buttonUploadResamplingStart.TabIndex = 2;
			this.buttonUploadResamplingStart.Text = "Upload";
			this.toolTip.SetToolTip(this.buttonUploadResamplingStart, "Upload resampling start data to onboard memory");
			this.buttonUploadResamplingStart.Click += new System.EventHandler(this.buttonUploadResamplingStart_Click);
			// 
			// groupBoxResamplingFactor
			// 
			this.groupBoxResamplingFactor.Controls.Add(this.buttonComputeResamplingFactor);
			this.groupBoxResamplingFactor.Controls.Add(this.buttonSaveResamplingFactor);
			this.groupBoxResamplingFactor.Controls.Add(this.buttonLoadResamplingFactor);
			this.groupBoxResamplingFactor.Controls.Add(this.buttonUploadResamplingFactor);
			this.groupBoxResamplingFactor.Location = new System.Drawing.Point(16, 409);
			this.groupBoxResamplingFactor.Name = "groupBoxResamplingFactor";
			this.groupBoxResamplingFactor.Size = new System.Drawing.Size(520, 74);
			this.groupBoxResamplingFactor.TabIndex = 7;
			this.groupBoxResamplingFactor.TabStop = false;
			this.groupBoxResamplingFactor.Text = "Resampling Factor";
			// 
			// buttonComputeResamplingFactor
			// 
			this.buttonComputeResamplingFactor.Location = new System.Drawing.Point(432, 14);
			this.buttonComputeResamplingFactor.Name = "buttonComputeResamplingFactor";
			this.buttonComputeResamplingFactor.Size = new System.Drawing.Size(80, 23);
			this.buttonComputeResamplingFactor.TabIndex = 3;
			this.buttonComputeResamplingFactor.Text = "Compute";
			this.buttonComputeResamplingFactor.Click += new System.EventHandler(this.buttonComputeResamplingFactor_Click);
			// 
			// buttonSaveResamplingFactor
			// 
			this.buttonSaveResamplingFactor.Location = new System.Drawing.Point(344, 43);
			this.buttonSaveResamplingFactor.Name = "buttonSaveResamplingFactor";
			this.buttonSaveResamplingFactor.Size = new System.Drawing.Size(75, 23);
			this.buttonSaveResamplingFactor.TabIndex = 1;
			this.buttonSaveResamplingFactor.Text = "Save";
			this.buttonSaveResamplingFactor.Click += new System.EventHandler(this.buttonSaveResamplingFactor_Click);
			// 
			// buttonLoadResamplingFactor
			// 
			this.buttonLoadResamplingFactor.Location = new System.Drawing.Point(344, 14);
			this.buttonLoadResamplingFactor.Name = "buttonLoadResamplingFactor";
			this.buttonLoadResamplingFactor.Size = new System.Drawing.Size(75, 23);
			this.buttonLoadResamplingFactor.TabIndex = 0;
			this.buttonLoadResamplingFactor.Text = "Load";
			this.buttonLoadResamplingFactor.Click += new System.EventHandler(this.buttonLoadResamplingFactor_Click);
			// 
			// buttonUploadResamplingFactor
			// 
			this.buttonUploadResamplingFactor.Location = new System.Drawing.Point(432, 43);
			this.buttonUploadResamplingFactor.Name = "buttonUploadResamplingFactor";
			this.buttonUploadResamplingFactor.Size = new System.Drawing.Size(80, 23);
			this.buttonUploadResamplingFactor.TabIndex = 2;
			this.buttonUploadResamplingFactor.Text = "Upload";
			this.toolTip.SetToolTip(this.buttonUploadResamplingFactor, "Upload resampling factor data to onboard memory");
			this.buttonUploadResamplingFactor.Click += new System.EventHandler(this.buttonUploadResamplingFactor_Click);
			// 
			// textBoxEnfaceNormalizationFactor
			// 
			this.textBoxEnfaceNormalizationFactor.Location = new System.Drawing.Point(24, 22);
			this.textBoxEnfaceNormalizationFactor.Name = "textBoxEnfaceNormalizationFactor";
			this.textBoxEnfaceNormalizationFactor.Size = new System.Drawing.Size(100, 20);
			this.textBoxEnfaceNormalizationFactor.TabIndex = 0;
			this.textBoxEnfaceNormalizationFactor.Text = "0.0";
			this.textBoxEnfaceNormalizationFactor.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.textBoxEnfaceNormalizationFactor, "Scaling Factor = pow( 10.0, BlackLevel / 10.0) * (Pcornea / Pref)");
			// 
			// buttonApplyEnfaceNormalizationFactor
			// 
			this.buttonApplyEnfaceNormalizationFactor.Location = new System.Drawing.Point(168, 22);
			this.buttonApplyEnfaceNormalizationFactor.Name = "buttonApplyEnfaceNormalizationFactor";
			this.buttonApplyEnfaceNormalizationFactor.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyEnfaceNormalizationFactor.TabIndex = 1;
			this.buttonApplyEnfaceNormalizationFactor.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonApplyEnfaceNormalizationFactor, "Apply modification to scaling factor");
			this.buttonApplyEnfaceNormalizationFactor.Click += new System.EventHandler(this.buttonApplyEnfaceNormalizationFactor_Click);
			// 
			// buttonApplyRotationMatrix
			// 
			this.buttonApplyRotationMatrix.Location = new System.Drawing.Point(432, 109);
			this.buttonApplyRotationMatrix.Name = "buttonApplyRotationMatrix";
			this.buttonApplyRotationMatrix.Size = new System.Drawing.Size(80, 23);
			this.buttonApplyRotationMatrix.TabIndex = 2;
			this.buttonApplyRotationMatrix.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonApplyRotationMatrix, "Apply modification to scaling factor");
			this.buttonApplyRotationMatrix.Click += new System.EventHandler(this.buttonApplyRotationMatrix_Click);
			// 
			// labelRotationCx
			// 
			this.labelRotationCx.AutoSize = true;
			this.labelRotationCx.Location = new System.Drawing.Point(139, 19);
			this.labelRotationCx.Name = "labelRotationCx";
			this.labelRotationCx.Size = new System.Drawing.Size(19, 13);
			this.labelRotationCx.TabIndex = 3;
			this.labelRotationCx.Text = "Cx";
			this.toolTip.SetToolTip(this.labelRotationCx, "Center");
			// 
			// numericUpDownRotationCx
			// 
			this.numericUpDownRotationCx.Location = new System.Drawing.Point(139, 37);
			this.numericUpDownRotationCx.Maximum = new System.Decimal(new int[] {
																					65536,
																					0,
																					0,
																					0});
			this.numericUpDownRotationCx.Minimum = new System.Decimal(new int[] {
																					32768,
																					0,
																					0,
																					-2147483648});
			this.numericUpDownRotationCx.Name = "numericUpDownRotationCx";
			this.numericUpDownRotationCx.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numericUpDownRotationCx.Size = new System.Drawing.Size(120, 20);
			this.numericUpDownRotationCx.TabIndex = 4;
			this.numericUpDownRotationCx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownRotationCx, "Center along X axis");
			// 
			// numericUpDownRotationCy
			// 
			this.numericUpDownRotationCy.Location = new System.Drawing.Point(139, 79);
			this.numericUpDownRotationCy.Maximum = new System.Decimal(new int[] {
																					65536,
																					0,
																					0,
																					0});
			this.numericUpDownRotationCy.Minimum = new System.Decimal(new int[] {
																					32768,
																					0,
																					0,
																					-2147483648});
			this.numericUpDownRotationCy.Name = "numericUpDownRotationCy";
			this.numericUpDownRotationCy.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numericUpDownRotationCy.Size = new System.Drawing.Size(120, 20);
			this.numericUpDownRotationCy.TabIndex = 6;
			this.numericUpDownRotationCy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownRotationCy, "Center along Y axis");
			// 
			// numericUpDownRotationTy
			// 
			this.numericUpDownRotationTy.Location = new System.Drawing.Point(392, 79);
			this.numericUpDownRotationTy.Maximum = new System.Decimal(new int[] {
																					65536,
																					0,
																					0,
																					0});
			this.numericUpDownRotationTy.Minimum = new System.Decimal(new int[] {
																					32768,
																					0,
																					0,
																					-2147483648});
			this.numericUpDownRotationTy.Name = "numericUpDownRotationTy";
			this.numericUpDownRotationTy.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numericUpDownRotationTy.Size = new System.Drawing.Size(120, 20);
			this.numericUpDownRotationTy.TabIndex = 10;
			this.numericUpDownRotationTy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownRotationTy, "Tranlation along Y axis");
			// 
			// numericUpDownRotationTx
			// 
			this.numericUpDownRotationTx.Location = new System.Drawing.Point(392, 37);
			this.numericUpDownRotationTx.Maximum = new System.Decimal(new int[] {
																					65536,
																					0,
																					0,
																					0});
			this.numericUpDownRotationTx.Minimum = new System.Decimal(new int[] {
																					32768,
																					0,
																					0,
																					-2147483648});
			this.numericUpDownRotationTx.Name = "numericUpDownRotationTx";
			this.numericUpDownRotationTx.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numericUpDownRotationTx.Size = new System.Drawing.Size(120, 20);
			this.numericUpDownRotationTx.TabIndex = 8;
			this.numericUpDownRotationTx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownRotationTx, "Translation along X axis");
			// 
			// textBoxRotationSx
			// 
			this.textBoxRotationSx.Location = new System.Drawing.Point(278, 37);
			this.textBoxRotationSx.Name = "textBoxRotationSx";
			this.textBoxRotationSx.Size = new System.Drawing.Size(100, 20);
			this.textBoxRotationSx.TabIndex = 13;
			this.textBoxRotationSx.Text = "0.0";
			this.textBoxRotationSx.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.textBoxRotationSx, "Scaling Factor along X axis");
			// 
			// textBoxRotationSy
			// 
			this.textBoxRotationSy.Location = new System.Drawing.Point(278, 79);
			this.textBoxRotationSy.Name = "textBoxRotationSy";
			this.textBoxRotationSy.Size = new System.Drawing.Size(100, 20);
			this.textBoxRotationSy.TabIndex = 14;
			this.textBoxRotationSy.Text = "0.0";
			this.textBoxRotationSy.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.textBoxRotationSy, "Scaling Factor along Y axis");
			// 
			// checkBoxEnableReconstruction
			// 
			this.checkBoxEnableReconstruction.Location = new System.Drawing.Point(16, 4);
			this.checkBoxEnableReconstruction.Name = "checkBoxEnableReconstruction";
			this.checkBoxEnableReconstruction.Size = new System.Drawing.Size(152, 24);
			this.checkBoxEnableReconstruction.TabIndex = 9;
			this.checkBoxEnableReconstruction.Text = "Enable Reconstruction";
			this.checkBoxEnableReconstruction.CheckedChanged += new System.EventHandler(this.checkBoxEnableReconstruction_CheckedChanged);
			// 
			// groupBoxEnfaceNormalizationFactor
			// 
			this.groupBoxEnfaceNormalizationFactor.Controls.Add(this.textBoxEnfaceNormalizationFactor);
			this.groupBoxEnfaceNormalizationFactor.Controls.Add(this.buttonApplyEnfaceNormalizationFactor);
			this.groupBoxEnfaceNormalizationFactor.Location = new System.Drawing.Point(280, 96);
			this.groupBoxEnfaceNormalizationFactor.Name = "groupBoxEnfaceNormalizationFactor";
			this.groupBoxEnfaceNormalizationFactor.Size = new System.Drawing.Size(256, 55);
			this.groupBoxEnfaceNormalizationFactor.TabIndex = 3;
			this.groupBoxEnfaceNormalizationFactor.TabStop = false;
			this.groupBoxEnfaceNormalizationFactor.Text = "Enface Normalization Factor";
			// 
			// groupBoxRotationMatrix
			// 
			this.groupBoxRotationMatrix.Controls.Add(this.textBoxRotationAngle);
			this.groupBoxRotationMatrix.Controls.Add(this.textBoxRotationSy);
			this.groupBoxRotationMatrix.Controls.Add(this.textBoxRotationSx);
			this.groupBoxRotationMatrix.Controls.Add(this.labelRotationSy);
			this.groupBoxRotationMatrix.Controls.Add(this.labelRotationSx);
			this.groupBoxRotationMatrix.Controls.Add(this.numericUpDownRotationTy);
			this.groupBoxRotationMatrix.Controls.Add(this.labelRotationTy);
			this.groupBoxRotationMatrix.Controls.Add(this.numericUpDownRotationTx);
			this.groupBoxRotationMatrix.Controls.Add(this.labelRotationTx);
			this.groupBoxRotationMatrix.Controls.Add(this.numericUpDownRotationCy);
			this.groupBoxRotationMatrix.Controls.Add(this.labelRotationCy);
			this.groupBoxRotationMatrix.Controls.Add(this.numericUpDownRotationCx);
			this.groupBoxRotationMatrix.Controls.Add(this.labelRotationCx);
			this.groupBoxRotationMatrix.Controls.Add(this.buttonApplyRotationMatrix);
			this.groupBoxRotationMatrix.Controls.Add(this.labelRotationAngle);
			this.groupBoxRotationMatrix.Location = new System.Drawing.Point(16, 487);
			this.groupBoxRotationMatrix.Name = "groupBoxRotationMatrix";
			this.groupBoxRotationMatrix.Size = new System.Drawing.Size(520, 138);
			this.groupBoxRotationMatrix.TabIndex = 10;
			this.groupBoxRotationMatrix.TabStop = false;
			this.groupBoxRotationMatrix.Text = "Rotation Matrix";
			// 
			// textBoxRotationAngle
			// 
			this.textBoxRotationAngle.Location = new System.Drawing.Point(8, 37);
			this.textBoxRotationAngle.Name = "textBoxRotationAngle";
			this.textBoxRotationAngle.Size = new System.Drawing.Size(100, 20);
			this.textBoxRotationAngle.TabIndex = 15;
			this.textBoxRotationAngle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelRotationSy
			// 
			this.labelRotationSy.AutoSize = true;
			this.labelRotationSy.Location = new System.Drawing.Point(275, 61);
			this.labelRotationSy.Name = "labelRotationSy";
			this.labelRotationSy.Size = new System.Drawing.Size(19, 13);
			this.labelRotationSy.TabIndex = 12;
			this.labelRotationSy.Text = "Sy";
			// 
			// labelRotationSx
			// 
			this.labelRotationSx.AutoSize = true;
			this.labelRotationSx.Location = new System.Drawing.Point(275, 19);
			this.labelRotationSx.Name = "labelRotationSx";
			this.labelRotationSx.Size = new System.Drawing.Size(19, 13);
			this.labelRotationSx.TabIndex = 11;
			this.labelRotationSx.Text = "Sx";
			// 
			// labelRotationTy
			// 
			this.labelRotationTy.AutoSize = true;
			this.labelRotationTy.Location = new System.Drawing.Point(392, 61);
			this.labelRotationTy.Name = "labelRotationTy";
			this.labelRotationTy.Size = new System.Drawing.Size(19, 13);
			this.labelRotationTy.TabIndex = 9;
			this.labelRotationTy.Text = "Ty";
			// 
			// labelRotationTx
			// 
			this.labelRotationTx.AutoSize = true;
			this.labelRotationTx.Location = new System.Drawing.Point(392, 19);
			this.labelRotationTx.Name = "labelRotationTx";
			this.labelRotationTx.Size = new System.Drawing.Size(19, 13);
			this.labelRotationTx.TabIndex = 7;
			this.labelRotationTx.Text = "Tx";
			// 
			// labelRotationCy
			// 
			this.labelRotationCy.AutoSize = true;
			this.labelRotationCy.Location = new System.Drawing.Point(139, 61);
			this.labelRotationCy.Name = "labelRotationCy";
			this.labelRotationCy.Size = new System.Drawing.Size(19, 13);
			this.labelRotationCy.TabIndex = 5;
			this.labelRotationCy.Text = "Cy";
			// 
			// labelRotationAngle
			// 
			this.labelRotationAngle.AutoSize = true;
			this.labelRotationAngle.Location = new System.Drawing.Point(8, 19);
			this.labelRotationAngle.Name = "labelRotationAngle";
			this.labelRotationAngle.Size = new System.Drawing.Size(34, 13);
			this.labelRotationAngle.TabIndex = 1;
			this.labelRotationAngle.Text = "Angle";
			// 
			// FormReconstructionParametersOCT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(546, 670);
			this.Controls.Add(this.groupBoxRotationMatrix);
			this.Controls.Add(this.checkBoxEnableReconstruction);
			this.Controls.Add(this.groupBoxResamplingFactor);
			this.Controls.Add(this.groupBoxResamplingStart);
			this.Controls.Add(this.groupBoxBackground);
			this.Controls.Add(this.groupBoxOffset);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.groupBoxScalingFactor);
			this.Controls.Add(this.groupBoxBackgroundLines);
			this.Controls.Add(this.groupBoxInverseRangeFactor);
			this.Controls.Add(this.groupBoxEnfaceNormalizationFactor);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormReconstructionParametersOCT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "OCT Reconstruction Parameters Setup";
			this.groupBoxInverseRangeFactor.ResumeLayout(false);
			this.groupBoxInverseRangeFactor.PerformLayout();
			this.groupBoxBackgroundLines.ResumeLayout(false);
			this.groupBoxBackgroundLines.PerformLayout();
			this.groupBoxScalingFactor.ResumeLayout(false);
			this.groupBoxScalingFactor.PerformLayout();
			this.groupBoxOffset.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetEndValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetStartValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetStartIndex)).EndInit();
			this.groupBoxBackground.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackgroundEndValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackgroundLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackgroundStartValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownBackgroundStartIndex)).EndInit();
			this.groupBoxResamplingStart.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResamplingStartEndValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResamplingStartLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResamplingStartStartValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownResamplingStartStartIndex)).EndInit();
			this.groupBoxResamplingFactor.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationCx)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationCy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationTy)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRotationTx)).EndInit();
			this.groupBoxEnfaceNormalizationFactor.ResumeLayout(false);
			this.groupBoxEnfaceNormalizationFactor.PerformLayout();
			this.groupBoxRotationMatrix.ResumeLayout(false);
			this.groupBoxRotationMatrix.PerformLayout();
			this.ResumeLayout(false);

		}

		/// <summary>
		/// After a failure Checked is reverted with this handler detached, so a device that refuses
		/// both states is not asked again and again.
		/// </summary>
		private void checkBoxEnableReconstruction_CheckedChanged(object sender, EventArgs e)
		{
			// The wait cursor covers the device call and is reset at the end whether or not the
			// call succeeded.
			Cursor.Current = Cursors.WaitCursor;
			if (!Frodo.OCT.EnableReconstruction(checkBoxEnableReconstruction.Checked))
			{
				checkBoxEnableReconstruction.CheckedChanged -= checkBoxEnableReconstruction_CheckedChanged;
				if (checkBoxEnableReconstruction.Checked)
				{
					MessageBox.Show("Unable to enable OCT reconstruction");
					checkBoxEnableReconstruction.Checked = false;
				}
				else
				{
					MessageBox.Show("Unable to disable OCT reconstruction");
					checkBoxEnableReconstruction.Checked = true;
				}
				checkBoxEnableReconstruction.CheckedChanged += checkBoxEnableReconstruction_CheckedChanged;
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// Names ending in ".raw" (case-sensitive) go straight to LoadOffsetData. Any other file is
		/// read here as text, one hex value per line, for exactly the device's offset length. Both
		/// paths end in UploadOffsetData.
		/// </summary>
		private void buttonLoadOffset_Click(object sender, EventArgs e)
		{
			uint totArrayLength = 0;
			openFileDialog.DefaultExt = "raw";
			openFileDialog.Filter = "Binary (*.raw)|*.raw|Text (*.txt)|*.txt|All files (*.*)|*.*";
			openFileDialog.Title = "Load offset data";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (openFileDialog.FileName.EndsWith(".raw"))
				{
					// A failed binary load shows no message here and skips the upload.
					if (!Frodo.OCT.LoadOffsetData(openFileDialog.FileName)) return;
					}
				else
				{
					if (!Frodo.OCT.GetOffsetDataLength(ref totArrayLength))
					{ 
						MessageBox.Show("Unable to get offset data length"); 
						return; 
					}
					ushort[] offsetData = new ushort[totArrayLength];
					if (offsetData == null)
					{
						MessageBox.Show("Unable to allocate array");
						return;
					}
					StreamReader sr = File.OpenText(openFileDialog.FileName);
					try
					{
						string line;
						// Extra lines are ignored. A short file makes ReadLine return null, so
						// Parse throws into the catch. "0FFF" parses to 4095, while "0x0FFF" or
						// anything above FFFF throws.
						for (uint i = 0; i < totArrayLength; i++)
						{
							line = sr.ReadLine();
							offsetData[i] = ushort.Parse(line, NumberStyles.HexNumber);
						}
					}
					catch (Exception ex)
					{
						// The reader is closed by hand on both paths. This early return skips
						// SetOffsetData, so the device keeps its previous offsets.
						sr.Close();
						MessageBox.Show("The file cannot be read:\n '" + ex.Message + "'");
						return;
					}
					sr.Close();
					if (!Frodo.OCT.SetOffsetData(offsetData))
					{
						MessageBox.Show("Unable to set offset data");
						return;
					}
				}
				if (!Frodo.OCT.UploadOffsetData()) MessageBox.Show("Unable to upload offset data");
			}
		}

		/// <summary>
		/// A failed save returns silently; unlike Load, no message is shown.
		/// </summary>
		private void buttonSaveOffset_Click(object sender, EventArgs e)
		{
			saveFileDialog.DefaultExt = "raw";
			saveFileDialog.Filter = "Binary (*.raw)|*.raw|All files (*.*)|*.*";
			saveFileDialog.Title = "Save offset data";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!Frodo.OCT.SaveOffsetData(saveFileDialog.FileName)) return;
			}
		}

		/// <summary>
		/// Fetches the device's current offsets, overwrites a ramp range and sets the array back.
		/// Nothing is uploaded, so Upload must follow for the change to reach onboard memory.
		/// </summary>
		private void buttonApplyOffset_Click(object sender, EventArgs e)
		{
			uint totArrayLength = 0;
			if (!Frodo.OCT.GetOffsetDataLength(ref totArrayLength))
			{
				MessageBox.Show("Unable to get offset data length");
				return;
			}
			ushort[] offset = new ushort[totArrayLength];
			if (offset == null)
			{
				MessageBox.Show("Unable to allocate array");
				return;
			}
			if (!Frodo.OCT.GetOffsetData(offset)) 
			{ 
				MessageBox.Show("Unable to get offset data");
				return; 
			}
			double value = (double)numericUpDownOffsetStartValue.Value;
			// The step is (End - Start) / Length. With Start 0, End 1000, Length 4 and StartIndex
			// 0, the step is 250 and elements 0..3 get 0, 250, 500, 750. The End value itself is
			// never written.
			double inc = ((double)numericUpDownOffsetEndValue.Value - (double)numericUpDownOffsetStartValue.Value) / (double)numericUpDownOffsetLength.Value;
			// The bound is Length itself, not StartIndex + Length. With StartIndex 2 and Length 4,
			// only elements 2 and 3 are written, starting from Start Value. If StartIndex is at
			// least Length, nothing changes. Elements outside the range keep the values
			// GetOffsetData returned.
			for (uint i = (uint)numericUpDownOffsetStartIndex.Value; i < (uint)numericUpDownOffsetLength.Value; i++)
			{
				// Adding 0.5 before truncation rounds half up: 249.5 becomes 250 and 249.4 becomes
				// 249.
				offset[i] = (ushort)(value + 0.5);
				value += inc;
			}
			if (!Frodo.OCT.SetOffsetData(offset)) MessageBox.Show("Unable to set offset data");
		}

		private void buttonUploadOffset_Click(object sender, EventArgs e)
		{
			if (!Frodo.OCT.UploadOffsetData()) MessageBox.Show("Unable to upload offset data");
		}

		/// <summary>
		/// Same flow as offset loading: .raw through the device, other names as hex text, then an
		/// upload.
		/// </summary>
		private void buttonLoadBackground_Click(object sender, EventArgs e)
		{
			uint totArrayLength = 0;
			openFileDialog.DefaultExt = "raw";
			openFileDialog.Filter = "Binary (*.raw)|*.raw|Text (*.txt)|*.txt|All files (*.*)|*.*";
			openFileDialog.Title = "Load background data";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (openFileDialog.FileName.EndsWith(".raw"))
				{
					if (!Frodo.OCT.LoadBackgroundData(openFileDialog.FileName)) return;
					}
				else
				{
					if (!Frodo.OCT.GetBackgroundDataLength(ref totArrayLength))
					{ 
						MessageBox.Show("Unable to get background data length"); 
						return; 
					}
					ushort[] backgroundData = new ushort[totArrayLength];
					if (backgroundData == null)
					{
						MessageBox.Show("Unable to allocate array");
						return;
					}
					StreamReader sr = File.OpenText(openFileDialog.FileName);
					try
					{
						string line;
						for (uint i = 0; i < totArrayLength; i++)
						{
							line = sr.ReadLine();
							backgroundData[i] = ushort.Parse(line, NumberStyles.HexNumber);
						}
					}
					catch (Exception ex)
					{
						sr.Close();
						MessageBox.Show("The file cannot be read:\n '" + ex.Message + "'");
						return;
					}
					sr.Close();
					if (!Frodo.OCT.SetBackgroundData(backgroundData))
					{
						MessageBox.Show("Unable to set background data");
						return;
					}
				}
				if (!Frodo.OCT.UploadBackgroundData()) MessageBox.Show("Unable to upload background data");
			}
		}

		private void buttonSaveBackground_Click(object sender, EventArgs e)
		{
			saveFileDialog.DefaultExt = "raw";
			saveFileDialog.Filter = "Binary (*.raw)|*.raw|All files (*.*)|*.*";
			saveFileDialog.Title = "Save background data";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!Frodo.OCT.SaveBackgroundData(saveFileDialog.FileName)) return;
			}
		}

		/// <summary>
		/// Same ramp as the offset Apply, read back from GetBackgroundData first. The constructor
		/// lets StartIndex reach the full length, and in that case the loop writes nothing.
		/// </summary>
		private void buttonApplyBackground_Click(object sender, EventArgs e)
		{
			uint totArrayLength = 0;
			if (!Frodo.OCT.GetBackgroundDataLength(ref totArrayLength)) 
			{
				MessageBox.Show("Unable to get background data length");
				return; 
			}
			ushort[] background = new ushort[totArrayLength];
			if (background == null)
			{
				MessageBox.Show("Unable to allocate array");
				return;
			}
			if (!Frodo.OCT.GetBackgroundData(background)) 
			{ 
				MessageBox.Show("Unable to get background data"); 
				return; 
			}
			double value = (double)numericUpDownBackgroundStartValue.Value;
			double inc = ((double)numericUpDownBackgroundEndValue.Value - (double)numericUpDownBackgroundStartValue.Value) / (double)numericUpDownBackgroundLength.Value;
			for (uint i = (uint)numericUpDownBackgroundStartIndex.Value; i < (uint)numericUpDownBackgroundLength.Value; i++)
			{
				background[i] = (ushort)(value + 0.5);
				value += inc;
			}
			if (!Frodo.OCT.SetBackgroundData(background)) MessageBox.Show("Unable to set background data");
		}

		private void buttonUploadBackground_Click(object sender, EventArgs e)
		{
			if (!Frodo.OCT.UploadBackgroundData()) MessageBox.Show("Unable to upload background data");
		}

		/// <summary>
		/// Same load-then-upload flow as offset loading, using the resampling-start calls.
		/// </summary>
		private void buttonLoadResamplingStart_Click(object sender, EventArgs e)
		{
			uint totArrayLength = 0;
			openFileDialog.DefaultExt = "raw";
			openFileDialog.Filter = "Binary (*.raw)|*.raw|Text (*.txt)|*.txt|All files (*.*)|*.*";
			openFileDialog.Title = "Load resampling start data";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (openFileDialog.FileName.EndsWith(".raw"))
				{
					if (!Frodo.OCT.LoadResamplingStartData(openFileDialog.FileName)) return;
					}
				else
				{
					if (!Frodo.OCT.GetResamplingStartDataLength(ref totArrayLength))
					{ 
						MessageBox.Show("Unable to get resampling start data length"); 
						return; 
					}
					ushort[] resamplingStartData = new ushort[totArrayLength];
					if (resamplingStartData == null)
					{
						MessageBox.Show("Unable to allocate array");
						return;
					}
					StreamReader sr = File.OpenText(openFileDialog.FileName);
					try
					{
						string line;
						for (uint i = 0; i < totArrayLength; i++)
						{
							line = sr.ReadLine();
							resamplingStartData[i] = ushort.Parse(line, NumberStyles.HexNumber);
						}
					}
					catch (Exception ex)
					{
						sr.Close();
						MessageBox.Show("The file cannot be read:\n '" + ex.Message + "'");
						return;
					}
					sr.Close();
					if (!Frodo.OCT.SetResamplingStartData(resamplingStartData))
					{
						MessageBox.Show("Unable to set resampling start data");
						return;
					}
				}
				if (!Frodo.OCT.UploadResamplingStartData()) MessageBox.Show("Unable to upload resampling start data");
			}
		}

		private void buttonSaveResamplingStart_Click(object sender, EventArgs e)
		{
			saveFileDialog.DefaultExt = "raw";
			saveFileDialog.Filter = "Binary (*.raw)|*.raw|All files (*.*)|*.*";
			saveFileDialog.Title = "Save resampling start data";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!Frodo.OCT.SaveResamplingStartData(saveFileDialog.FileName)) return;
			}
		}

		/// <summary>
		/// Unlike the offset and background handlers, this one does not read the current data
		/// first. Elements outside the ramp range are therefore sent as zero.
		/// </summary>
		private void buttonApplyResamplingStart_Click(object sender, EventArgs e)
		{
			uint totArrayLength = 0;
			if (!Frodo.OCT.GetResamplingStartDataLength(ref totArrayLength)) 
			{
				MessageBox.Show("Unable to get resampling start data length");
				return; 
			}
			ushort[] resamplingStart = new ushort [totArrayLength];
			if (resamplingStart == null)
			{
				MessageBox.Show("Unable to allocate array");
				return;
			}
			double value = (double)numericUpDownResamplingStartStartValue.Value;
			// The constructor bounds Start and End Value here to 0..length-1, so the ramp values
			// are indices into the sample array.
			double inc = ((double)numericUpDownResamplingStartEndValue.Value - (double)numericUpDownResamplingStartStartValue.Value) / (double)numericUpDownResamplingStartLength.Value;
			for (uint i = (uint)numericUpDownResamplingStartStartIndex.Value; i < (uint)numericUpDownResamplingStartLength.Value; i++)
			{
				resamplingStart[i] = (ushort)(value + 0.5);
				value += inc;
			}
			if (!Frodo.OCT.SetResamplingStartData(resamplingStart)) MessageBox.Show("Unable to set resampling start data");
		}

		private void buttonUploadResamplingStart_Click(object sender, EventArgs e)
		{
			if (!Frodo.OCT.UploadResamplingStartData()) MessageBox.Show("Unable to upload resampling start data");
		}

		/// <summary>
		/// The text path reads width × length lines, each holding a hex real part and imaginary
		/// part separated by a space or tab.
		/// </summary>
		private void buttonLoadResamplingFactor_Click(object sender, EventArgs e)
		{
			uint resamplingFactorLength = 0, resamplingFactorWidth = 0;
			openFileDialog.DefaultExt = "raw";
			openFileDialog.Filter = "Binary (*.raw)|*.raw|Text (*.txt)|*.txt|All files (*.*)|*.*";
			openFileDialog.Title = "Load resampling factor data";
			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (openFileDialog.FileName.EndsWith(".raw"))
				{
					if (!Frodo.OCT.LoadResamplingFactorData(openFileDialog.FileName)) return;
				}
				else
				{
					if (!Frodo.OCT.GetResamplingFactorDataSize(ref resamplingFactorLength, ref resamplingFactorWidth))
					{ 
						MessageBox.Show("Unable to get resampling factor data size"); 
						return; 
					}
					// The array is indexed [length, width], and the file is read column by column.
					// With length 2 and width 2, the lines fill [0,0], [1,0], [0,1], [1,1] in that
					// order.
					Complex[,] resamplingFactor = new Complex[resamplingFactorLength, resamplingFactorWidth];
					if (resamplingFactor == null)
					{
						MessageBox.Show("Unable to allocate array");
						return;
					}
					try
					{
						using (StreamReader sr = File.OpenText(openFileDialog.FileName))
						{
							short resamplingFactorReal;
							short resamplingFactorImag;
							string line;
							char[] delimiters = new char[] { ' ', '\t' };
							string[] sData;
							uint i, j;
							for (i = 0; i < resamplingFactorWidth; i++)
							{
								for (j = 0; j < resamplingFactorLength; j++)
								{
									line = sr.ReadLine();
									// A count of 2 keeps everything after the first delimiter in
									// the second part. So "1A  FF" gives "1A" and " FF", and
									// TrimStart removes the extra space. A line with a leading
									// delimiter yields an empty first part, and Parse then throws.
									sData = line.Split(delimiters, 2);
									if (sData.Length != 2)
									{
										MessageBox.Show("Unable to read real and imaginary parts (" + line + ")!");
										// This path shows its own message. The using block still
										// closes the reader, and set and upload are skipped.
										return;
									}
									// Each part is parsed as 32-bit hex and then cast, so "FFFF"
									// becomes -1 and "8000" becomes -32768. In an unchecked
									// context only the low 16 bits survive.
									resamplingFactorReal = (short)int.Parse(sData[0].TrimStart(delimiters), NumberStyles.AllowHexSpecifier);
									resamplingFactorImag = (short)int.Parse(sData[1].TrimStart(delimiters), NumberStyles.AllowHexSpecifier);
									resamplingFactor[j, i] = new Complex(resamplingFactorReal, resamplingFactorImag);
								}
							}
						}
					}
					catch (Exception ex)
					{
						MessageBox.Show("The file cannot be read:\n '" + ex.Message + "'");
						return;
					}
					if (!Frodo.OCT.SetResamplingFactorData(resamplingFactor))
					{
						MessageBox.Show("Unable to set resampling factor data");
						return;
					}
				}
				if (!Frodo.OCT.UploadResamplingFactorData()) MessageBox.Show("Unable to upload resampling factor data");
			}
		}

		private void buttonSaveResamplingFactor_Click(object sender, EventArgs e)
		{
			saveFileDialog.DefaultExt = "raw";
			saveFileDialog.Filter = "Binary (*.raw)|*.raw|All files (*.*)|*.*";
			saveFileDialog.Title = "Save resampling factor data";
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				if (!Frodo.OCT.SaveResamplingFactorData(saveFileDialog.FileName)) return;
			}
		}

		/// <summary>
		/// Queries the factor size, builds a start array of the same length and lets
		/// ComputeResamplingFactorAndStart fill both. It sets start, then factor, and uploads
		/// neither. If setting start fails it returns silently without setting the factor.
		/// </summary>
		private void buttonComputeResamplingFactor_Click(object sender, EventArgs e)
		{
			uint resamplingFactorLength = 0, resamplingFactorWidth = 0;
			if (!Frodo.OCT.GetResamplingFactorDataSize(ref resamplingFactorLength, ref resamplingFactorWidth))
			{
				MessageBox.Show("Unable to get resampling factor data length and width");
				return;
			}
			Complex[,] resamplingFactor = new Complex[resamplingFactorLength, resamplingFactorWidth];
			if (resamplingFactor == null) 
			{ 
				MessageBox.Show("Unable to allocate resampling factor array"); 
				return; 
			}
			ushort[] resamplingStart = new ushort[resamplingFactorLength];
			if (resamplingStart == null) 
			{ 
				MessageBox.Show("Unable to allocate resampling start array"); 
				return; 
			}
			ComputeResamplingFactorAndStart( resamplingFactorLength, resamplingFactorWidth, resamplingFactor, resamplingStart);
			if (!Frodo.OCT.SetResamplingStartData(resamplingStart)) return;
			if (!Frodo.OCT.SetResamplingFactorData(resamplingFactor)) MessageBox.Show("Unable to set resampling factor data");
		}

		private void buttonUploadResamplingFactor_Click(object sender, EventArgs e)
		{
			if (!Frodo.OCT.UploadResamplingFactorData()) MessageBox.Show("Unable to upload resampling factor data");
		}

		/// <summary>
		/// For each row i, evaluates a cubic in omega to get a fractional source position and
		/// places a width-long tap window around it. Each tap is a windowed sinc times a dispersion
		/// phase factor, stored as fixed point. Row i of resamplingFactor pairs with
		/// resamplingStart[i].
		/// </summary>
		private void ComputeResamplingFactorAndStart(uint length, uint width, Complex[,] resamplingFactor, ushort[] resamplingStart)
		{
			ComplexFloat pFactor = new ComplexFloat();
			ComplexFloat pDispersion = new ComplexFloat();
			// Both arrays hold cubic coefficients, constant term first, evaluated by Horner's rule
			// below.
			double[] resamplingCurve = new double[] {1028.1, 2101.0, 249.5, -123.7};
			double[] dispersionCurve = new double[] {0.0, 0.0, 200.0, 30.00};
			double[] tmpArray = new double[4];
			uint i;
			for (i = 0; i < length; i++)
			{
				// The subtraction is in double because length / 2.0 is double, so i below length/2
				// cannot wrap the uint. omega runs from -0.256π at i = 0 and crosses zero at i =
				// length/2.
				double omega = (i - length / 2.0) * Math.PI / length * 0.5120;
				// At i = length/2, omega is 0, so the position equals resamplingCurve[0], 1028.1.
				double wavelength = ((resamplingCurve[3] * omega + resamplingCurve[2]) * omega + resamplingCurve[1]) * omega + resamplingCurve[0];
				// Centres the tap window on the position, clamped at 0 before the cast to ushort.
				// width / 2 is integer division on uint, so with width 8 and a position of 1028.1
				// the start is 1029 - 4 = 1025.
				resamplingStart[i] = (ushort)Math.Max(0.0, Math.Ceiling(wavelength) - width / 2);
				// Pulls the window back inside the array. With length 2048 and width 8, a start of
				// 2045 becomes 2040.
				if (resamplingStart[i] + width >= length) resamplingStart[i] = (ushort)(length - width);
				uint j = 0;
				// m is a uint, but m - wavelength is computed in double. The tap slot j advances
				// with m from 0 to width-1.
				for (uint m = resamplingStart[i]; m < resamplingStart[i] + width; m++)
				{
					// A tap that lands on the position gets exactly 1, which avoids sin(0)/0
					// below.
					if (Math.Abs(m - wavelength) < 0.01) 
					{
						pFactor.re = 1.0; 
						pFactor.im = 0.0;
					}
					else if (Math.Abs(m - wavelength) < width + 0.5) 
					{
						// A half-rate sinc, sin(πx/2)/(πx/2), is multiplied by a raised cosine
						// over width + 0.5 and rotated by the phase 0.3πx. For width 8, position
						// 1028.1 and m 1027, x is -1.1.
						double tmp = 0.3 * Math.PI * (m - wavelength);
						double sin_cos = Math.Sin(Math.PI / 2 * (m - wavelength)) / (Math.PI / 2 * (m - wavelength)) * 0.5 * (1 + Math.Cos(Math.PI * (m - wavelength) / (width + 0.5)));
						pFactor.re = Math.Cos(tmp) * sin_cos;
						pFactor.im = Math.Sin(tmp) * sin_cos;
					}
					else
					{
						// Taps reach this branch when clamping moved the window away from the
						// position, for example when the position lies past the array end.
						pFactor.re = 0;
						pFactor.im = 0;
					}
					// The phase depends only on i, so every tap in a row gets the same factor. The
					// negative sine makes it e^{-i·phase}, which equals 1 at omega 0.
					double phase = ((dispersionCurve[3] * omega + dispersionCurve[2]) * omega + dispersionCurve[1]) * omega + dispersionCurve[0];
					pDispersion.re = Math.Cos(phase);
					pDispersion.im = -Math.Sin(phase);
					// A position outside [0, length) zeroes the dispersion factor, so every tap in
					// that row becomes zero.
					if (wavelength < 0) 
					{
						pDispersion.re = 0; 
						pDispersion.im = 0;
					}
					else if (wavelength >= length) 
					{
						pDispersion.re = 0; 
						pDispersion.im = 0;
					}
					else
					{
						// 1 - cos(2π·pos/length) is 0 at position 0 and peaks at 2 when the
						// position equals length/2.
						double window = 1 - Math.Cos(2 * Math.PI * wavelength / length);
						pDispersion.re *= window;
						pDispersion.im *= window;
					}
					// The complex product is scaled so 1.0 maps to 16384. The cast truncates
					// toward zero, so 0.99999 gives 16383.
					short resamplingFactorReal = (short)((pFactor.re * pDispersion.re - pFactor.im * pDispersion.im) * 16384);
					short resamplingFactorImag = (short)((pFactor.re * pDispersion.im + pFactor.im * pDispersion.re) * 16384);
					// Indexed [i, j] with rows by length and columns by width, matching the [j, i]
					// order used by the text loader.
					resamplingFactor[i, j] = new Complex(resamplingFactorReal, resamplingFactorImag);
					j++;
				}
			}
		}

		/// <summary>
		/// double.Parse and the constructor's ToString both use the current culture, so the decimal
		/// separator follows the user's locale. A parse failure leaves the typed text in place. A
		/// device refusal restores the cached value, and only success updates the cache.
		/// </summary>
		private void buttonApplyInverseRangeFactor_Click(object sender, EventArgs e)
		{
			double value;
			try { value = double.Parse(textBoxInverseRangeFactor.Text); }
			catch (Exception ex)
			{
				MessageBox.Show("Inverse range factor value is invalid:\n '" + ex.Message + "'");
				return;
			}
			if (!Frodo.OCT.SetInverseRangeFactor(value))
			{
				MessageBox.Show("Unable to set inverse range factor");
				textBoxInverseRangeFactor.Text = inverseRangeFactor.ToString();
				return;
			}
			inverseRangeFactor = value;
		}

		/// <summary>
		/// Same parse, set and restore pattern as the inverse range factor.
		/// </summary>
		private void buttonApplyScalingFactor_Click(object sender, EventArgs e)
		{
			double value;
			try { value = double.Parse(textBoxScalingFactor.Text); }
			catch (Exception ex)
			{
				MessageBox.Show("Scaling factor value is invalid:\n '" + ex.Message + "'");
				return;
			}
			if (!Frodo.OCT.SetScalingFactor(value))
			{
				MessageBox.Show("Unable to set scaling factor");
				textBoxScalingFactor.Text = scalingFactor.ToString();
				return;
			}
			scalingFactor = value;
		}

		/// <summary>
		/// ushort.Parse rejects decimals, negatives and values above 65535. The designer text "0.0"
		/// would fail, but the constructor replaces it with the device value.
		/// </summary>
		private void buttonApplyEnfaceNormalizationFactor_Click(object sender, EventArgs e)
		{
			ushort value;
			try { value = ushort.Parse(textBoxEnfaceNormalizationFactor.Text); }
			catch (Exception ex)
			{
				MessageBox.Show("Enface normalization factor value is invald:\n '" + ex.Message + "'");
				return;
			}
			if (!Frodo.OCT.SetEnfaceNormalizationFactor(value))
			{
				MessageBox.Show("Unable to set enface normalization factor");
				textBoxEnfaceNormalizationFactor.Text = enfaceNormalizationFactor.ToString();
				return;
			}
			enfaceNormalizationFactor = value;
		}

		/// <summary>
		/// Same pattern with ushort parsing, so "255" is accepted and "-1" or "70000" is reported
		/// as invalid.
		/// </summary>
		private void buttonApplyBackgroundLines_Click(object sender, EventArgs e)
		{
			ushort value;
			try { value = ushort.Parse(textBoxBackgroundLines.Text); }
			catch (Exception ex)
			{
				MessageBox.Show("Background lines value is invalid:\n '" + ex.Message + "'");
				return;
			}
			if (!Frodo.OCT.SetBackgroundLines(value))
			{
				MessageBox.Show("Unable to set background lines");
				textBoxBackgroundLines.Text = backgroundLines.ToString();
				return;
			}
			backgroundLines = value;
		}

		/// <summary>
		/// Builds a new matrix from all seven controls, and any parse failure aborts before the
		/// device is called. The decimal-to-int casts truncate, though the controls step in whole
		/// units. On refusal every control is restored from the cached matrix; on success the cache
		/// is replaced.
		/// </summary>
		private void buttonApplyRotationMatrix_Click(object sender, EventArgs e)
		{
			FrodoOCT.RotationMatrix rotationMatrixSetup = new FrodoOCT.RotationMatrix();
			try 
			{ 
				rotationMatrixSetup.Angle = Double.Parse(textBoxRotationAngle.Text);
				rotationMatrixSetup.Cx = (int)numericUpDownRotationCx.Value;
				rotationMatrixSetup.Cy = (int)numericUpDownRotationCy.Value;
				rotationMatrixSetup.Sx = Double.Parse(textBoxRotationSx.Text);
				rotationMatrixSetup.Sy = Double.Parse(textBoxRotationSy.Text);
				rotationMatrixSetup.Tx = (int)numericUpDownRotationTx.Value;
				rotationMatrixSetup.Ty = (int)numericUpDownRotationTy.Value;
			}
			catch (Exception ex)
			{
				MessageBox.Show("At least one rotation matrix coefficient value is invalid:\n '" + ex.Message + "'");
				return;
			}
			if (!Frodo.OCT.SetRotationMatrix(rotationMatrixSetup))
			{
				MessageBox.Show("Unable to set rotation matrix");
				textBoxRotationAngle.Text = rotationMatrix.Angle.ToString();
				numericUpDownRotationCx.Value = rotationMatrix.Cx;
				numericUpDownRotationCy.Value = rotationMatrix.Cy;
				textBoxRotationSx.Text = rotationMatrix.Sx.ToString();
				textBoxRotationSy.Text = rotationMatrix.Sy.ToString();
				numericUpDownRotationTx.Value = rotationMatrix.Tx;
				numericUpDownRotationTy.Value = rotationMatrix.Ty;
				return;
			}
			rotationMatrix = rotationMatrixSetup;
		}
	}
}
