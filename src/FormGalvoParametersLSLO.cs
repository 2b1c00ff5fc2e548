/*
 * Lets the user view and edit the galvo tables and line trigger settings that Frodo.LSLO exposes.
 * The constructor reads every value once, fits each NumericUpDown's range to what was read, and
 * shows the selected table's entries in a DataGrid bound to a DataTable. Each numeric control
 * turns on its Apply button when typed in or changed; the Apply handler sends the value to
 * Frodo.LSLO, keeps it in the matching field only on success, and turns the button off again. Grid
 * edits are written back entry by entry through RowChanged. InitDataGrid reads tableIndex and
 * tableLength, so every handler sets both before rebuilding the grid.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;

namespace AlbeVik
{
	/// <summary>
	/// LSLO Galvo Parameters Setup Form
	/// </summary>
	public class FormGalvoParametersLSLO : System.Windows.Forms.Form
	{
		#region Members
		
		/// <summary>
		/// Every read and write in this form goes through this object's LSLO member. It is set once
		/// in the constructor.
		/// </summary>
		Frodo Frodo;

		/// <summary>
		/// Number of tables read at construction. It is used only to set the index control's
		/// Maximum to tableNumber-1, so 4 tables give indexes 0..3.
		/// </summary>
		private uint				tableNumber;
		/// <summary>
		/// The table that the grid, Modify, Save, Upload and the length and repeat handlers work
		/// on. It changes only in numericUpDownTableIndex_ValueChanged, and only after both reads
		/// there succeed.
		/// </summary>
		private uint				tableIndex;
		/// <summary>
		/// The table last known to be active on the board. The Activate button is enabled only
		/// while it differs from tableIndex.
		/// </summary>
		private uint				tableIndexActive;
		/// <summary>
		/// Entry count of the selected table. It bounds the loops in InitDataGrid and
		/// ModifyGalvoTable, so a value of 0 gives an empty grid and makes Modify do nothing.
		/// </summary>
		private uint				tableLength;
		/// <summary>
		/// Repeat start index of the selected table. Applying a new length resets it to 0 when it
		/// would fall at or past the new end.
		/// </summary>
		private uint				tableRepeatStartIndex;

		/// <summary>
		/// Stored copies of board settings. Each is replaced only after its matching Set call
		/// reports success.
		/// </summary>
		private uint				numExecutions;				
		private ushort				defaultPosition;
		private int					galvoOffset;

		/// <summary>
		/// Line trigger settings as last read or successfully applied. The Apply handlers write the
		/// ushort they sent into these uint fields.
		/// </summary>
		private uint				lineTriggerPeriod;
		private uint				lineTriggerDelay;
		private uint				lineTriggerDuration;
		private uint				lineTriggerMethod;

		/// <summary>
		/// Rows per frame. It sets the table length minimum (never below 32), the step of the
		/// Modify index and length controls, the span that RowChanged spreads retrieve/lock bits
		/// over, and the spacing of start-of-frame marks when a length is applied.
		/// </summary>
		private int					frameHeight;
		/// <summary>
		/// Replaced with a new table on every InitDataGrid call. UpdateDataGrid reloads rows into
		/// the current one in place.
		/// </summary>
		System.Data.DataTable		dataTable;
	
		private System.Windows.Forms.Button buttonLineTriggerPeriodApply;
		private System.Windows.Forms.NumericUpDown numericUpDownLineTriggerPeriod;
		private System.Windows.Forms.Label labelLineTriggerPeriod;
		private System.Windows.Forms.Button buttonNumExecutionsApply;
		private System.Windows.Forms.NumericUpDown numericUpDownNumExecutions;
		private System.Windows.Forms.Label labelNumExecutions;
		private System.Windows.Forms.Button buttonDefaultPositionApply;
		private System.Windows.Forms.NumericUpDown numericUpDownDefaultPosition;
		private System.Windows.Forms.Label labelDefaultPosition;
		private System.Windows.Forms.Button buttonGalvoOffsetApply;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoOffset;
		private System.Windows.Forms.Label labelGalvoOffset;
		private System.Windows.Forms.Button buttonTableRepeatStartIndexApply;
		private System.Windows.Forms.NumericUpDown numericUpDownTableRepeatStartIndex;
		private System.Windows.Forms.Button buttonTableLengthApply;
		private System.Windows.Forms.NumericUpDown numericUpDownTableLength;
		private System.Windows.Forms.Label labelTableLength;
		private System.Windows.Forms.Label labelTableRepeatStartIndex;
		private System.Windows.Forms.NumericUpDown numericUpDownTableIndex;
		private System.Windows.Forms.Button buttonUpload;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.DataGrid dataGrid;
		private System.Windows.Forms.Label labelTableIndex;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.Button buttonLineTriggerDelayApply;
		private System.Windows.Forms.NumericUpDown numericUpDownLineTriggerDelay;
		private System.Windows.Forms.Label labelLineTriggerDelay;
		private System.Windows.Forms.Button buttonTableIndexActivate;
		private System.Windows.Forms.Label labelModifyEndValue;
		private System.Windows.Forms.Label labelModifyStartValue;
		private System.Windows.Forms.Label labelModifyStartIndex;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyEndValue;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyStartValue;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyStartIndex;
		private System.Windows.Forms.Label labelModifyLength;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyLength;
		private System.Windows.Forms.Button buttonModify;
		private System.Windows.Forms.GroupBox groupBoxModifyPosition;
		private System.Windows.Forms.Button buttonLineTriggerDurationApply;
		private System.Windows.Forms.NumericUpDown numericUpDownLineTriggerDuration;
		private System.Windows.Forms.Label labelLineTriggerDuration;
		private System.Windows.Forms.Button buttonLineTriggerMethodApply;
		private System.Windows.Forms.NumericUpDown numericUpDownLineTriggerMethod;
		private System.Windows.Forms.Label labelLineTriggerMethod;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		
		#endregion

		#region LSLO Galvo Parameters Setup Form...

	    /// <summary>
  	    ///  FormGalvoParametersLSLO constructor
        /// </summary> 
        /// <param name="Frodo"> a reference to demo application's Frodo object</param>
		public FormGalvoParametersLSLO(ref Frodo Frodo)
		{
		
			//==========================
			//
			// Required for Windows Form Designer support
			//
			//==========================
			
			InitializeComponent();

			//==========================
			// Default initialization 
			//==========================
			
			this.Frodo	= Frodo;
			// These zeros stay in place for any value whose read below fails, since most failures
			// only show a message and carry on.
			tableIndex			= 0;
			tableIndexActive	= 0;
			tableLength			= 0;
			tableRepeatStartIndex = 0;

			numExecutions		= 0;
			defaultPosition		= 0;
			galvoOffset			= 0;

			lineTriggerPeriod	= 0;
			lineTriggerDelay	= 0;
			lineTriggerDuration	= 0;
			lineTriggerMethod	= 0;

			frameHeight			= 0;

			//==========================
			// Query board parameters
			//==========================
			
			// Get frame height
			// Used for validating table length
			if(!Frodo.LSLO.GetFrameHeight(ref frameHeight))
			{
				// Frame height is the one read whose failure stops the constructor. The controls
				// then keep their designer values and the grid is never built.
				MessageBox.Show("Unable to get frame height");
				return;
			}

			// Get total number of galvo tables available
			if(!Frodo.LSLO.GetGalvoTableNumber(ref tableNumber))
			{
				MessageBox.Show("Unable to retrieve number of galvo table");
			}

			// Get current active galvo table
			if(!Frodo.LSLO.GetGalvoTableActive(ref tableIndex))
			{
				MessageBox.Show("Unable to retrieve active galvo table");
			}
			// The active and selected tables start out equal, so Activate begins disabled.
			tableIndexActive = tableIndex;

			// Get table length and repeat start index of active galvo table
			if(!Frodo.LSLO.GetGalvoTableLength(tableIndex, ref tableLength))
			{
				// If the length read fails, tableLength stays 0 and the grid built next has no
				// rows.
				MessageBox.Show("Unable to retrieve galvo table length");
			}

			// Fill grid with speicifed galvo table entries
			InitDataGrid();

			// Get repeat start index of active galvo table
			if(!Frodo.LSLO.GetGalvoTableRepeatStartIndex(tableIndex, ref tableRepeatStartIndex))
			{
				MessageBox.Show("Unable to retrieve galvo table repeat start index");
			}

			// Get number of executions of active galvo table
			if(!Frodo.LSLO.GetGalvoTableNumExecutions(ref numExecutions))
			{
				MessageBox.Show("Unable to retrieve galvo table number of executions");
			}

			// Get default position of active galvo table
			if(!Frodo.LSLO.GetGalvoTableDefaultPosition(ref defaultPosition))
			{
				MessageBox.Show("Unable to retrieve galvo table default defaultPosition");
			}
			
			// Get galvo offset of active galvo table
			if(!Frodo.LSLO.GetGalvoTableOffset(ref galvoOffset))
			{
				MessageBox.Show("Unable to retrieve galvo offset");
			}

			// Get galvo line trigger period
			if(!Frodo.LSLO.GetLineTriggerPeriod(ref lineTriggerPeriod))
			{
				MessageBox.Show("Unable to retrieve line trigger period");
			}

			// Get galvo line trigger delay
			if(!Frodo.LSLO.GetLineTriggerDelay(ref lineTriggerDelay))
			{
				MessageBox.Show("Unable to retrieve line trigger delay");
			}

			// Get galvo line trigger duration
			if(!Frodo.LSLO.GetLineTriggerDuration(ref lineTriggerDuration))
			{
				MessageBox.Show("Unable to retrieve line trigger duration");
			}

			// Get galvo line trigger method
			if(!Frodo.LSLO.GetLineTriggerMethod(ref lineTriggerMethod))
			{
				MessageBox.Show("Unable to retrieve line trigger method");
			}

			//==========================
			// Initialize form
			//==========================
		
			numericUpDownTableIndex.Minimum	= 0;
			// Setting a Value outside Minimum..Maximum throws, so each range below is set before
			// its Value. If tableIndex is not 0, the Value assignment fires
			// numericUpDownTableIndex_ValueChanged, which reads the table and rebuilds the grid a
			// second time.
			numericUpDownTableIndex.Maximum	= tableNumber-1;
			numericUpDownTableIndex.Value	= tableIndex;
			
			numericUpDownTableRepeatStartIndex.Minimum	= 0;
			// The repeat index must point inside the table. A 1024-entry table allows 0..1023.
			numericUpDownTableRepeatStartIndex.Maximum	= tableLength-1;
			numericUpDownTableRepeatStartIndex.Value	= tableRepeatStartIndex;

			// Table length may not be less than one frame or 32, whichever is larger. A
			// frameHeight of 512 gives 512..2048, and a frameHeight of 16 gives 32..2048.
			numericUpDownTableLength.Minimum= (frameHeight < 32) ? 32 : frameHeight;
			numericUpDownTableLength.Maximum= 2048;
			numericUpDownTableLength.Value	= tableLength;
			
			// Number of executions is kept to 1..65535.
			numericUpDownNumExecutions.Minimum	= 1;
			numericUpDownNumExecutions.Maximum	= 65535;
			numericUpDownNumExecutions.Value	= numExecutions;
			
			numericUpDownModifyStartIndex.Minimum	= 0;
			numericUpDownModifyStartIndex.Maximum	= tableLength-1;
			// The arrows step by whole frames. With frameHeight 512 the start index steps 0, 512,
			// 1024.
			numericUpDownModifyStartIndex.Increment	= frameHeight;
			numericUpDownModifyStartIndex.Value		= 0;
			
			numericUpDownModifyLength.Minimum	= 1;
			numericUpDownModifyLength.Maximum	= tableLength;
			numericUpDownModifyLength.Increment	= frameHeight;
			// Modify starts with a range of one frame.
			numericUpDownModifyLength.Value		= frameHeight;

			numericUpDownModifyStartValue.Minimum	= 0;
			numericUpDownModifyStartValue.Maximum	= 65535;
			// Both Modify values cover 0..65535 and step by 1024. Start defaults to 0 and end to
			// 65535, a full rising ramp.
			numericUpDownModifyStartValue.Increment	= 1024;
			numericUpDownModifyStartValue.Value		= 0;
			
			numericUpDownModifyEndValue.Minimum	= 0;
			numericUpDownModifyEndValue.Maximum	= 65535;
			numericUpDownModifyEndValue.Increment= 1024;
			numericUpDownModifyEndValue.Value	= 65535;

			// The offset accepts negative values down to -32768 as well as values up to 65535.
			numericUpDownGalvoOffset.Minimum	= -32768;
			numericUpDownGalvoOffset.Maximum	= 65535;
			numericUpDownGalvoOffset.Value		= galvoOffset;

			numericUpDownDefaultPosition.Minimum	= 0;
			numericUpDownDefaultPosition.Maximum	= 65535;
			numericUpDownDefaultPosition.Value		= defaultPosition;

			numericUpDownLineTriggerPeriod.Minimum	= 3583;
			numericUpDownLineTriggerPeriod.Maximum	= 65535;
			// A period that could not be read (0) shows as the minimum; Value below Minimum throws.
			numericUpDownLineTriggerPeriod.Value	= Math.Max(lineTriggerPeriod, 3583u);

			numericUpDownLineTriggerDelay.Minimum	= 0;
			numericUpDownLineTriggerDelay.Maximum	= 65535;
			numericUpDownLineTriggerDelay.Value		= lineTriggerDelay;

			numericUpDownLineTriggerDuration.Minimum= 0;
			numericUpDownLineTriggerDuration.Maximum= 65535;
			numericUpDownLineTriggerDuration.Value	= lineTriggerDuration;

			numericUpDownLineTriggerMethod.Minimum  = 0;
			// The method control accepts only 0 or 1.
			numericUpDownLineTriggerMethod.Maximum	= 1;
			numericUpDownLineTriggerMethod.Value	= lineTriggerMethod;

			// The Value assignments above fire each control's ValueChanged handler, which turns
			// its Apply button on. Turning the buttons off here makes the form open with nothing
			// pending.
			buttonTableIndexActivate.Enabled		= false;
			buttonTableLengthApply.Enabled			= false;
			buttonTableRepeatStartIndexApply.Enabled= false; 
			buttonDefaultPositionApply.Enabled		= false;
			buttonGalvoOffsetApply.Enabled			= false;
			buttonNumExecutionsApply.Enabled		= false;
			buttonLineTriggerPeriodApply.Enabled	= false;
			buttonLineTriggerDelayApply.Enabled		= false;
			buttonLineTriggerDurationApply.Enabled	= false;
			buttonLineTriggerMethodApply.Enabled	= false;

		}

		#endregion


		#region Destructor

	    /// <summary>
 		/// Clean up any resources being used.
        /// </summary> 
		protected override void Dispose(bool disposing)
		{
			// toolTip was created with this container, so disposing it also releases the tooltip.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion


		#region Windows Form Designer generated code...
		
	    /// <summary>
		/// Close button
        /// </summary> 
		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			// Settings already applied stay on the board. Values typed but not applied are lost.
			Close();
		}

	    /// <summary>
		/// Windows Form Designer generated code
		/// Required member initialization function for Windows form
		/// Do not modify contents with the code editor, use Forms Designer instead
        /// </summary> 
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonLineTriggerPeriodApply = new System.Windows.Forms.Button();
			this.numericUpDownLineTriggerPeriod = new System.Windows.Forms.NumericUpDown();
			this.labelLineTriggerPeriod = new System.Windows.Forms.Label();
			this.buttonNumExecutionsApply = new System.Windows.Forms.Button();
			this.numericUpDownNumExecutions = new System.Windows.Forms.NumericUpDown();
			this.labelNumExecutions = new System.Windows.Forms.Label();
			this.buttonDefaultPositionApply = new System.Windows.Forms.Button();
			this.numericUpDownDefaultPosition = new System.Windows.Forms.NumericUpDown();
			this.labelDefaultPosition = new System.Windows.Forms.Label();
			this.buttonGalvoOffsetApply = new System.Windows.Forms.Button();
			this.numericUpDownGalvoOffset = new System.Windows.Forms.NumericUpDown();
			this.labelGalvoOffset = new System.Windows.Forms.Label();
			this.buttonModify = new System.Windows.Forms.Button();
			this.buttonTableRepeatStartIndexApply = new System.Windows.Forms.Button();
			this.numericUpDownTableRepeatStartIndex = new System.Windows.Forms.NumericUpDown();
			this.buttonTableLengthApply = new System.Windows.Forms.Button();
			this.numericUpDownTableLength = new System.Windows.Forms.NumericUpDown();
			this.labelTableLength = new System.Windows.Forms.Label();
			this.labelTableRepeatStartIndex = new System.Windows.Forms.Label();
			this.numericUpDownTableIndex = new System.Windows.Forms.NumericUpDown();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.labelTableIndex = new System.Windows.Forms.Label();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonLineTriggerDelayApply = new System.Windows.Forms.Button();
			this.numericUpDownLineTriggerDelay = new System.Windows.Forms.NumericUpDown();
			this.buttonLineTriggerDurationApply = new System.Windows.Forms.Button();
			this.numericUpDownLineTriggerDuration = new System.Windows.Forms.NumericUpDown();
			this.buttonLineTriggerMethodApply = new System.Windows.Forms.Button();
			this.numericUpDownLineTriggerMethod = new System.Windows.Forms.NumericUpDown();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.labelLineTriggerDelay = new System.Windows.Forms.Label();
			this.buttonTableIndexActivate = new System.Windows.Forms.Button();
			this.labelModifyEndValue = new System.Windows.Forms.Label();
			this.labelModifyLength = new System.Windows.Forms.Label();
			this.labelModifyStartValue = new System.Windows.Forms.Label();
			this.labelModifyStartIndex = new System.Windows.Forms.Label();
			this.numericUpDownModifyEndValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyLength = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyStartValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyStartIndex = new System.Windows.Forms.NumericUpDown();
			this.groupBoxModifyPosition = new System.Windows.Forms.GroupBox();
			this.labelLineTriggerDuration = new System.Windows.Forms.Label();
			this.labelLineTriggerMethod = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerPeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumExecutions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDefaultPosition)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoOffset)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableRepeatStartIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerMethod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyEndValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartIndex)).BeginInit();
			this.groupBoxModifyPosition.SuspendLayout();
			this.SuspendLayout();
			// 
			// buttonLineTriggerPeriodApply
			// 
			this.buttonLineTriggerPeriodApply.Enabled = false;
			this.buttonLineTriggerPeriodApply.Location = new System.Drawing.Point(834, 172);
			this.buttonLineTriggerPeriodApply.Name = "buttonLineTriggerPeriodApply";
			this.buttonLineTriggerPeriodApply.Size = new System.Drawing.Size(75, 23);
			this.buttonLineTriggerPeriodApply.TabIndex = 20;
			this.buttonLineTriggerPeriodApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonLineTriggerPeriodApply, "Apply modification to line trigger period");
			this.buttonLineTriggerPeriodApply.Click += new System.EventHandler(this.buttonLineTriggerPeriodApply_Click);
			// 
			// numericUpDownLineTriggerPeriod
			// 
			this.numericUpDownLineTriggerPeriod.Location = new System.Drawing.Point(730, 172);
			this.numericUpDownLineTriggerPeriod.Maximum = new System.Decimal(new int[] {
																						   65535,
																						   0,
																						   0,
																						   0});
			this.numericUpDownLineTriggerPeriod.Minimum = new System.Decimal(new int[] {
																						   3583,
																						   0,
																						   0,
																						   0});
			this.numericUpDownLineTriggerPeriod.Name = "numericUpDownLineTriggerPeriod";
			this.numericUpDownLineTriggerPeriod.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownLineTriggerPeriod.TabIndex = 19;
			this.numericUpDownLineTriggerPeriod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownLineTriggerPeriod, "Change line trigger period");
			this.numericUpDownLineTriggerPeriod.Value = new System.Decimal(new int[] {
																						 3583,
																						 0,
																						 0,
																						 0});
			this.numericUpDownLineTriggerPeriod.ValueChanged += new System.EventHandler(this.numericUpDownLineTriggerPeriod_ValueChanged);
			this.numericUpDownLineTriggerPeriod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownLineTriggerPeriod_KeyPress);
			// 
			// labelLineTriggerPeriod
			// 
			this.labelLineTriggerPeriod.Location = new System.Drawing.Point(522, 172);
			this.labelLineTriggerPeriod.Name = "labelLineTriggerPeriod";
			this.labelLineTriggerPeriod.Size = new System.Drawing.Size(168, 23);
			this.labelLineTriggerPeriod.TabIndex = 18;
			this.labelLineTriggerPeriod.Text = "Line Trigger Period (clock)";
			// 
			// buttonNumExecutionsApply
			// 
			this.buttonNumExecutionsApply.Enabled = false;
			this.buttonNumExecutionsApply.Location = new System.Drawing.Point(834, 148);
			this.buttonNumExecutionsApply.Name = "buttonNumExecutionsApply";
			this.buttonNumExecutionsApply.Size = new System.Drawing.Size(75, 23);
			this.buttonNumExecutionsApply.TabIndex = 17;
			this.buttonNumExecutionsApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonNumExecutionsApply, "Apply modification to galvo table number of executions");
			this.buttonNumExecutionsApply.Click += new System.EventHandler(this.buttonNumExecutionsApply_Click);
			// 
			// numericUpDownNumExecutions
			// 
			this.numericUpDownNumExecutions.Location = new System.Drawing.Point(730, 148);
			this.numericUpDownNumExecutions.Maximum = new System.Decimal(new int[] {
																					   65535,
																					   0,
																					   0,
																					   0});
			this.numericUpDownNumExecutions.Name = "numericUpDownNumExecutions";
			this.numericUpDownNumExecutions.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownNumExecutions.TabIndex = 16;
			this.numericUpDownNumExecutions.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownNumExecutions, "Change galvo table number of executions");
			this.numericUpDownNumExecutions.ValueChanged += new System.EventHandler(this.numericUpDownNumExecutions_ValueChanged);
			this.numericUpDownNumExecutions.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownNumExecutions_KeyPress);
			// 
			// labelNumExecutions
			// 
			this.labelNumExecutions.Location = new System.Drawing.Point(522, 148);
			this.labelNumExecutions.Name = "labelNumExecutions";
			this.labelNumExecutions.Size = new System.Drawing.Size(184, 23);
			this.labelNumExecutions.TabIndex = 15;
			this.labelNumExecutions.Text = "Galvo Table Number Of Executions";
			// 
			// buttonDefaultPositionApply
			// 
			this.buttonDefaultPositionApply.Enabled = false;
			this.buttonDefaultPositionApply.Location = new System.Drawing.Point(834, 124);
			this.buttonDefaultPositionApply.Name = "buttonDefaultPositionApply";
			this.buttonDefaultPositionApply.Size = new System.Drawing.Size(75, 23);
			this.buttonDefaultPositionApply.TabIndex = 14;
			this.buttonDefaultPositionApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonDefaultPositionApply, "Apply modification to galvo default position");
			this.buttonDefaultPositionApply.Click += new System.EventHandler(this.buttonDefaultPositionApply_Click);
			// 
			// numericUpDownDefaultPosition
			// 
			this.numericUpDownDefaultPosition.Location = new System.Drawing.Point(730, 124);
			this.numericUpDownDefaultPosition.Maximum = new System.Decimal(new int[] {
																						 65535,
																						 0,
																						 0,
																						 0});
			this.numericUpDownDefaultPosition.Name = "numericUpDownDefaultPosition";
			this.numericUpDownDefaultPosition.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownDefaultPosition.TabIndex = 13;
			this.numericUpDownDefaultPosition.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownDefaultPosition, "Change galvo default position");
			this.numericUpDownDefaultPosition.ValueChanged += new System.EventHandler(this.numericUpDownDefaultPosition_ValueChanged);
			this.numericUpDownDefaultPosition.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownDefaultPosition_KeyPress);
			// 
			// labelDefaultPosition
			// 
			this.labelDefaultPosition.Location = new System.Drawing.Point(522, 124);
			this.labelDefaultPosition.Name = "labelDefaultPosition";
			this.labelDefaultPosition.Size = new System.Drawing.Size(165, 23);
			this.labelDefaultPosition.TabIndex = 12;
			this.labelDefaultPosition.Text = "Galvo Table Default Position";
			// 
			// buttonGalvoOffsetApply
			// 
			this.buttonGalvoOffsetApply.Enabled = false;
			this.buttonGalvoOffsetApply.Location = new System.Drawing.Point(834, 100);
			this.buttonGalvoOffsetApply.Name = "buttonGalvoOffsetApply";
			this.buttonGalvoOffsetApply.Size = new System.Drawing.Size(75, 23);
			this.buttonGalvoOffsetApply.TabIndex = 11;
			this.buttonGalvoOffsetApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonGalvoOffsetApply, "Apply modification to galvo offset");
			this.buttonGalvoOffsetApply.Click += new System.EventHandler(this.buttonGalvoOffsetApply_Click);
			// 
			// numericUpDownGalvoOffset
			// 
			this.numericUpDownGalvoOffset.Location = new System.Drawing.Point(730, 100);
			this.numericUpDownGalvoOffset.Maximum = new System.Decimal(new int[] {
																					 65535,
																					 0,
																					 0,
																					 0});
			this.numericUpDownGalvoOffset.Minimum = new System.Decimal(new int[] {
																					 32768,
																					 0,
																					 0,
																					 -2147483648});
			this.numericUpDownGalvoOffset.Name = "numericUpDownGalvoOffset";
			this.numericUpDownGalvoOffset.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownGalvoOffset.TabIndex = 10;
			this.numericUpDownGalvoOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownGalvoOffset, "Change galvo offset");
			this.numericUpDownGalvoOffset.ValueChanged += new System.EventHandler(this.numericUpDownGalvoOffset_ValueChanged);
			this.numericUpDownGalvoOffset.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownGalvoOffset_KeyPress);
			// 
			// labelGalvoOffset
			// 
			this.labelGalvoOffset.Location = new System.Drawing.Point(522, 100);
			this.labelGalvoOffset.Name = "labelGalvoOffset";
			this.labelGalvoOffset.Size = new System.Drawing.Size(165, 23);
			this.labelGalvoOffset.TabIndex = 9;
			this.labelGalvoOffset.Text = "Galvo Table Offset";
			// 
			// buttonModify
			// 
			this.buttonModify.Location = new System.Drawing.Point(329, 44);
			this.buttonModify.Name = "buttonModify";
			this.buttonModify.Size = new System.Drawing.Size(75, 23);
			this.buttonModify.TabIndex = 8;
			this.buttonModify.Text = "&Modify";
			this.toolTip.SetToolTip(this.buttonModify, "Initialize galvo table");
			this.buttonModify.Click += new System.EventHandler(this.buttonModify_Click);
			// 
			// buttonTableRepeatStartIndexApply
			// 
			this.buttonTableRepeatStartIndexApply.Enabled = false;
			this.buttonTableRepeatStartIndexApply.Location = new System.Drawing.Point(834, 76);
			this.buttonTableRepeatStartIndexApply.Name = "buttonTableRepeatStartIndexApply";
			this.buttonTableRepeatStartIndexApply.Size = new System.Drawing.Size(75, 23);
			this.buttonTableRepeatStartIndexApply.TabIndex = 8;
			this.buttonTableRepeatStartIndexApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonTableRepeatStartIndexApply, "Apply modification to galvo table repeat start index");
			this.buttonTableRepeatStartIndexApply.Click += new System.EventHandler(this.buttonTableRepeatStartIndexApply_Click);
			// 
			// numericUpDownTableRepeatStartIndex
			// 
			this.numericUpDownTableRepeatStartIndex.Location = new System.Drawing.Point(730, 76);
			this.numericUpDownTableRepeatStartIndex.Maximum = new System.Decimal(new int[] {
																							   73728,
																							   0,
																							   0,
																							   0});
			this.numericUpDownTableRepeatStartIndex.Name = "numericUpDownTableRepeatStartIndex";
			this.numericUpDownTableRepeatStartIndex.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownTableRepeatStartIndex.TabIndex = 7;
			this.numericUpDownTableRepeatStartIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownTableRepeatStartIndex, "Change galvo table repeat start index");
			this.numericUpDownTableRepeatStartIndex.ValueChanged += new System.EventHandler(this.numericUpDownTableRepeatStartIndex_ValueChanged);
			this.numericUpDownTableRepeatStartIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownTableRepeatStartIndex_KeyPress);
			// 
			// buttonTableLengthApply
			// 
			this.buttonTableLengthApply.Enabled = false;
			this.buttonTableLengthApply.Location = new System.Drawing.Point(834, 52);
			this.buttonTableLengthApply.Name = "buttonTableLengthApply";
			this.buttonTableLengthApply.Size = new System.Drawing.Size(75, 23);
			this.buttonTableLengthApply.TabIndex = 5;
			this.buttonTableLengthApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonTableLengthApply, "Apply modification to galvo table length");
			this.buttonTableLengthApply.Click += new System.EventHandler(this.buttonTableLengthApply_Click);
			// 
			// numericUpDownTableLength
			// 
			this.numericUpDownTableLength.Increment = new System.Decimal(new int[] {
																					   1024,
																					   0,
																					   0,
																					   0});
			this.numericUpDownTableLength.Location = new System.Drawing.Point(730, 52);
			this.numericUpDownTableLength.Maximum = new System.Decimal(new int[] {
																					 73728,
																					 0,
																					 0,
																					 0});
			this.numericUpDownTableLength.Minimum = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 0});
			this.numericUpDownTableLength.Name = "numericUpDownTableLength";
			this.numericUpDownTableLength.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownTableLength.TabIndex = 4;
			this.numericUpDownTableLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownTableLength, "Change galvo table length");
			this.numericUpDownTableLength.Value = new System.Decimal(new int[] {
																				   1024,
																				   0,
																				   0,
																				   0});
			this.numericUpDownTableLength.ValueChanged += new System.EventHandler(this.numericUpDownTableLength_ValueChanged);
			this.numericUpDownTableLength.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownTableLength_KeyPress);
			// 
			// labelTableLength
			// 
			this.labelTableLength.Location = new System.Drawing.Point(522, 52);
			this.labelTableLength.Name = "labelTableLength";
			this.labelTableLength.Size = new System.Drawing.Size(141, 23);
			this.labelTableLength.TabIndex = 3;
			this.labelTableLength.Text = "Galvo Table Length";
			// 
			// labelTableRepeatStartIndex
			// 
			this.labelTableRepeatStartIndex.Location = new System.Drawing.Point(522, 76);
			this.labelTableRepeatStartIndex.Name = "labelTableRepeatStartIndex";
			this.labelTableRepeatStartIndex.Size = new System.Drawing.Size(181, 23);
			this.labelTableRepeatStartIndex.TabIndex = 6;
			this.labelTableRepeatStartIndex.Text = "Galvo Table Repeat Start Index";
			// 
			// numericUpDownTableIndex
			// 
			this.numericUpDownTableIndex.Location = new System.Drawing.Point(730, 28);
			this.numericUpDownTableIndex.Maximum = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					0});
			this.numericUpDownTableIndex.Name = "numericUpDownTableIndex";
			this.numericUpDownTableIndex.ReadOnly = true;
			this.numericUpDownTableIndex.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownTableIndex.TabIndex = 1;
			this.numericUpDownTableIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownTableIndex, "Change galvo table index");
			this.numericUpDownTableIndex.ValueChanged += new System.EventHandler(this.numericUpDownTableIndex_ValueChanged);
			// 
			// buttonUpload
			// 
			this.buttonUpload.Location = new System.Drawing.Point(765, 477);
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Size = new System.Drawing.Size(75, 23);
			this.buttonUpload.TabIndex = 33;
			this.buttonUpload.Text = "&Upload";
			this.toolTip.SetToolTip(this.buttonUpload, "Upload galvo table on board");
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(853, 477);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 34;
			this.buttonClose.Text = "&Close";
			this.toolTip.SetToolTip(this.buttonClose, "Close this form");
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(677, 477);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 32;
			this.buttonSave.Text = "&Save";
			this.toolTip.SetToolTip(this.buttonSave, "Save galvo table to file");
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new System.Drawing.Point(589, 477);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(75, 23);
			this.buttonLoad.TabIndex = 31;
			this.buttonLoad.Text = "&Load";
			this.toolTip.SetToolTip(this.buttonLoad, "Load galvo table from file");
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// dataGrid
			// 
			this.dataGrid.AllowSorting = false;
			this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid.CaptionVisible = false;
			this.dataGrid.DataMember = "";
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(4, -1);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(502, 515);
			this.dataGrid.TabIndex = 35;
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "LSLO";
			this.openFileDialog.Filter = "LSLO files (*.LSLO)|*.LSLO|All files (*.*)|*.*";
			this.openFileDialog.Title = "Load galvo table";
			// 
			// labelTableIndex
			// 
			this.labelTableIndex.Location = new System.Drawing.Point(522, 28);
			this.labelTableIndex.Name = "labelTableIndex";
			this.labelTableIndex.Size = new System.Drawing.Size(165, 23);
			this.labelTableIndex.TabIndex = 0;
			this.labelTableIndex.Text = "Galvo Table Index";
			// 
			// buttonLineTriggerDelayApply
			// 
			this.buttonLineTriggerDelayApply.Enabled = false;
			this.buttonLineTriggerDelayApply.Location = new System.Drawing.Point(834, 196);
			this.buttonLineTriggerDelayApply.Name = "buttonLineTriggerDelayApply";
			this.buttonLineTriggerDelayApply.Size = new System.Drawing.Size(75, 23);
			this.buttonLineTriggerDelayApply.TabIndex = 23;
			this.buttonLineTriggerDelayApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonLineTriggerDelayApply, "Apply modification to line trigger delay");
			this.buttonLineTriggerDelayApply.Click += new System.EventHandler(this.buttonLineTriggerDelayApply_Click);
			// 
			// numericUpDownLineTriggerDelay
			// 
			this.numericUpDownLineTriggerDelay.Location = new System.Drawing.Point(730, 196);
			this.numericUpDownLineTriggerDelay.Maximum = new System.Decimal(new int[] {
																						  65535,
																						  0,
																						  0,
																						  0});
			this.numericUpDownLineTriggerDelay.Name = "numericUpDownLineTriggerDelay";
			this.numericUpDownLineTriggerDelay.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownLineTriggerDelay.TabIndex = 22;
			this.numericUpDownLineTriggerDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownLineTriggerDelay, "Change line trigger delay");
			this.numericUpDownLineTriggerDelay.Value = new System.Decimal(new int[] {
																						1,
																						0,
																						0,
																						0});
			this.numericUpDownLineTriggerDelay.ValueChanged += new System.EventHandler(this.numericUpDownLineTriggerDelay_ValueChanged);
			this.numericUpDownLineTriggerDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownLineTriggerDelay_KeyPress);
			// 
			// buttonLineTriggerDurationApply
			// 
			this.buttonLineTriggerDurationApply.Enabled = false;
			this.buttonLineTriggerDurationApply.Location = new System.Drawing.Point(834, 220);
			this.buttonLineTriggerDurationApply.Name = "buttonLineTriggerDurationApply";
			this.buttonLineTriggerDurationApply.Size = new System.Drawing.Size(75, 23);
			this.buttonLineTriggerDurationApply.TabIndex = 26;
			this.buttonLineTriggerDurationApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonLineTriggerDurationApply, "Apply modification to line trigger duration");
			this.buttonLineTriggerDurationApply.Click += new System.EventHandler(this.buttonLineTriggerDurationApply_Click);
			// 
			// numericUpDownLineTriggerDuration
			// 
			this.numericUpDownLineTriggerDuration.Location = new System.Drawing.Point(730, 220);
			this.numericUpDownLineTriggerDuration.Maximum = new System.Decimal(new int[] {
																							 65535,
																							 0,
																							 0,
																							 0});
			this.numericUpDownLineTriggerDuration.Name = "numericUpDownLineTriggerDuration";
			this.numericUpDownLineTriggerDuration.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownLineTriggerDuration.TabIndex = 25;
			this.numericUpDownLineTriggerDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownLineTriggerDuration, "Change line trigger duration");
			this.numericUpDownLineTriggerDuration.Value = new System.Decimal(new int[] {
																						   1,
																						   0,
																						   0,
																						   0});
			this.numericUpDownLineTriggerDuration.ValueChanged += new System.EventHandler(this.numericUpDownLineTriggerDuration_ValueChanged);
			this.numericUpDownLineTriggerDuration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownLineTriggerDuration_KeyPress);
			// 
			// buttonLineTriggerMethodApply
			// 
			this.buttonLineTriggerMethodApply.Enabled = false;
			this.buttonLineTriggerMethodApply.Location = new System.Drawing.Point(834, 244);
			this.buttonLineTriggerMethodApply.Name = "buttonLineTriggerMethodApply";
			this.buttonLineTriggerMethodApply.Size = new System.Drawing.Size(75, 23);
			this.buttonLineTriggerMethodApply.TabIndex = 29;
			this.buttonLineTriggerMethodApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonLineTriggerMethodApply, "Apply modification to line trigger method");
			this.buttonLineTriggerMethodApply.Click += new System.EventHandler(this.buttonLineTriggerMethodApply_Click);
			// 
			// numericUpDownLineTriggerMethod
			// 
			this.numericUpDownLineTriggerMethod.Location = new System.Drawing.Point(730, 244);
			this.numericUpDownLineTriggerMethod.Maximum = new System.Decimal(new int[] {
																						   65535,
																						   0,
																						   0,
																						   0});
			this.numericUpDownLineTriggerMethod.Name = "numericUpDownLineTriggerMethod";
			this.numericUpDownLineTriggerMethod.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownLineTriggerMethod.TabIndex = 28;
			this.numericUpDownLineTriggerMethod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownLineTriggerMethod, "Change line trigger method");
			this.numericUpDownLineTriggerMethod.Value = new System.Decimal(new int[] {
																						 1,
																						 0,
																						 0,
																						 0});
			this.numericUpDownLineTriggerMethod.ValueChanged += new System.EventHandler(this.numericUpDownLineTriggerMethod_ValueChanged);
			this.numericUpDownLineTriggerMethod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownLineTriggerMethod_KeyPress);
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "LSLO";
			this.saveFileDialog.Filter = "LSLO files (*.LSLO)|*.LSLO|All files (*.*)|*.*";
			this.saveFileDialog.Title = "Save galvo table";
			// 
			// labelLineTriggerDelay
			// 
			this.labelLineTriggerDelay.Location = new System.Drawing.Point(522, 196);
			this.labelLineTriggerDelay.Name = "labelLineTriggerDelay";
			this.labelLineTriggerDelay.Size = new System.Drawing.Size(168, 23);
			this.labelLineTriggerDelay.TabIndex = 21;
			this.labelLineTriggerDelay.Text = "Line Trigger Delay (clock)";
			// 
			// buttonTableIndexActivate
			// 
			this.buttonTableIndexActivate.Location = new System.Drawing.Point(834, 28);
			this.buttonTableIndexActivate.Name = "buttonTableIndexActivate";
			this.buttonTableIndexActivate.Size = new System.Drawing.Size(75, 23);
			this.buttonTableIndexActivate.TabIndex = 2;
			this.buttonTableIndexActivate.Text = "Activate";
			this.buttonTableIndexActivate.Click += new System.EventHandler(this.buttonTableIndexActivate_Click);
			// 
			// labelModifyEndValue
			// 
			this.labelModifyEndValue.Location = new System.Drawing.Point(250, 24);
			this.labelModifyEndValue.Name = "labelModifyEndValue";
			this.labelModifyEndValue.Size = new System.Drawing.Size(64, 16);
			this.labelModifyEndValue.TabIndex = 3;
			this.labelModifyEndValue.Text = "End Value";
			// 
			// labelModifyLength
			// 
			this.labelModifyLength.Location = new System.Drawing.Point(90, 24);
			this.labelModifyLength.Name = "labelModifyLength";
			this.labelModifyLength.Size = new System.Drawing.Size(64, 16);
			this.labelModifyLength.TabIndex = 1;
			this.labelModifyLength.Text = "Length";
			// 
			// labelModifyStartValue
			// 
			this.labelModifyStartValue.Location = new System.Drawing.Point(170, 24);
			this.labelModifyStartValue.Name = "labelModifyStartValue";
			this.labelModifyStartValue.Size = new System.Drawing.Size(64, 16);
			this.labelModifyStartValue.TabIndex = 2;
			this.labelModifyStartValue.Text = "Start Value";
			// 
			// labelModifyStartIndex
			// 
			this.labelModifyStartIndex.Location = new System.Drawing.Point(10, 24);
			this.labelModifyStartIndex.Name = "labelModifyStartIndex";
			this.labelModifyStartIndex.Size = new System.Drawing.Size(64, 16);
			this.labelModifyStartIndex.TabIndex = 0;
			this.labelModifyStartIndex.Text = "Start Index";
			// 
			// numericUpDownModifyEndValue
			// 
			this.numericUpDownModifyEndValue.Location = new System.Drawing.Point(250, 48);
			this.numericUpDownModifyEndValue.Maximum = new System.Decimal(new int[] {
																						65535,
																						0,
																						0,
																						0});
			this.numericUpDownModifyEndValue.Name = "numericUpDownModifyEndValue";
			this.numericUpDownModifyEndValue.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyEndValue.TabIndex = 7;
			this.numericUpDownModifyEndValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyLength
			// 
			this.numericUpDownModifyLength.Location = new System.Drawing.Point(90, 48);
			this.numericUpDownModifyLength.Maximum = new System.Decimal(new int[] {
																					  73727,
																					  0,
																					  0,
																					  0});
			this.numericUpDownModifyLength.Name = "numericUpDownModifyLength";
			this.numericUpDownModifyLength.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyLength.TabIndex = 5;
			this.numericUpDownModifyLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyStartValue
			// 
			this.numericUpDownModifyStartValue.Location = new System.Drawing.Point(170, 48);
			this.numericUpDownModifyStartValue.Maximum = new System.Decimal(new int[] {
																						  65535,
																						  0,
																						  0,
																						  0});
			this.numericUpDownModifyStartValue.Name = "numericUpDownModifyStartValue";
			this.numericUpDownModifyStartValue.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyStartValue.TabIndex = 6;
			this.numericUpDownModifyStartValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyStartIndex
			// 
			this.numericUpDownModifyStartIndex.Location = new System.Drawing.Point(10, 48);
			this.numericUpDownModifyStartIndex.Maximum = new System.Decimal(new int[] {
																						  73727,
																						  0,
																						  0,
																						  0});
			this.numericUpDownModifyStartIndex.Name = "numericUpDownModifyStartIndex";
			this.numericUpDownModifyStartIndex.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyStartIndex.TabIndex = 4;
			this.numericUpDownModifyStartIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBoxModifyPosition
			// 
			this.groupBoxModifyPosition.Controls.AddRange(new System.Windows.Forms.Control[] {
																								 this.labelModifyEndValue,
																								 this.labelModifyLength,
																								 this.labelModifyStartValue,
																								 this.labelModifyStartIndex,
																								 this.numericUpDownModifyEndValue,
																								 this.numericUpDownModifyLength,
																								 this.numericUpDownModifyStartValue,
																								 this.numericUpDownModifyStartIndex,
																								 this.buttonModify});
			this.groupBoxModifyPosition.Location = new System.Drawing.Point(513, 287);
			this.groupBoxModifyPosition.Name = "groupBoxModifyPosition";
			this.groupBoxModifyPosition.Size = new System.Drawing.Size(416, 80);
			this.groupBoxModifyPosition.TabIndex = 30;
			this.groupBoxModifyPosition.TabStop = false;
			this.groupBoxModifyPosition.Text = "Galvo Table Position";
			// 
			// labelLineTriggerDuration
			// 
			this.labelLineTriggerDuration.Location = new System.Drawing.Point(522, 220);
			this.labelLineTriggerDuration.Name = "labelLineTriggerDuration";
			this.labelLineTriggerDuration.Size = new System.Drawing.Size(168, 23);
			this.labelLineTriggerDuration.TabIndex = 24;
			this.labelLineTriggerDuration.Text = "Line Trigger Duration (clock)";
			// 
			// labelLineTriggerMethod
			// 
			this.labelLineTriggerMethod.Location = new System.Drawing.Point(522, 244);
			this.labelLineTriggerMethod.Name = "labelLineTriggerMethod";
			this.labelLineTriggerMethod.Size = new System.Drawing.Size(168, 23);
			this.labelLineTriggerMethod.TabIndex = 27;
			this.labelLineTriggerMethod.Text = "Line Trigger Method";
			// 
			// FormGalvoParametersLSLO
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(935, 512);
			this.Controls.Add(this.buttonLineTriggerMethodApply);
			this.Controls.Add(this.numericUpDownLineTriggerMethod);
			this.Controls.Add(this.labelLineTriggerMethod);
			this.Controls.Add(this.buttonLineTriggerDurationApply);
			this.Controls.Add(this.numericUpDownLineTriggerDuration);
			this.Controls.Add(this.labelLineTriggerDuration);
			this.Controls.Add(this.groupBoxModifyPosition);
			this.Controls.Add(this.buttonTableIndexActivate);
			this.Controls.Add(this.buttonLineTriggerDelayApply);
			this.Controls.Add(this.numericUpDownLineTriggerDelay);
			this.Controls.Add(this.labelLineTriggerDelay);
			this.Controls.Add(this.buttonNumExecutionsApply);
			this.Controls.Add(this.numericUpDownNumExecutions);
			this.Controls.Add(this.labelNumExecutions);
			this.Controls.Add(this.buttonDefaultPositionApply);
			this.Controls.Add(this.numericUpDownDefaultPosition);
			this.Controls.Add(this.labelDefaultPosition);
			this.Controls.Add(this.buttonGalvoOffsetApply);
			this.Controls.Add(this.numericUpDownGalvoOffset);
			this.Controls.Add(this.labelGalvoOffset);
			this.Controls.Add(this.buttonTableRepeatStartIndexApply);
			this.Controls.Add(this.numericUpDownTableRepeatStartIndex);
			this.Controls.Add(this.buttonTableLengthApply);
			this.Controls.Add(this.numericUpDownTableLength);
			this.Controls.Add(this.labelTableLength);
			this.Controls.Add(this.labelTableRepeatStartIndex);
			this.Controls.Add(this.numericUpDownTableIndex);
			this.Controls.Add(this.buttonUpload);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonLoad);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.labelTableIndex);
			this.Controls.Add(this.buttonLineTriggerPeriodApply);
			this.Controls.Add(this.numericUpDownLineTriggerPeriod);
			this.Controls.Add(this.labelLineTriggerPeriod);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormGalvoParametersLSLO";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "LSLO Galvo Parameters Setup";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerPeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumExecutions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDefaultPosition)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoOffset)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableRepeatStartIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerMethod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyEndValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartIndex)).EndInit();
			this.groupBoxModifyPosition.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		
		#endregion
		

		#region Load galvo table

	    /// <summary>
		/// Loads galvo table from file to currently specified table namely, tableIndex.
		/// Updates form with appropiate table
        /// </summary> 
		private void buttonLoad_Click(object sender, System.EventArgs e)
		{
			// These start at 0 and are filled only by the calls below. The fields are not touched
			// until all three calls succeed.
			uint	tableIndexCur, length = 0, repeatStartIndex = 0;

			if (openFileDialog.ShowDialog() == DialogResult.OK)
			{
				// Get requested galvo table index
				tableIndexCur = (uint)numericUpDownTableIndex.Value;
                // Repaints the form right away, so the area the dialog covered is redrawn before
                // the load call blocks.
                Update();
				// Load galvo table 
				if(!Frodo.LSLO.LoadGalvoTable(openFileDialog.FileName, tableIndexCur))
				{
					// On failure the form still shows the table as it was before the load.
					MessageBox.Show("Unable to load galvo table");
					return;
				}

				// Get table length 
				if(!Frodo.LSLO.GetGalvoTableLength(tableIndexCur, ref length))
				{
					MessageBox.Show("Unable to retrieve galvo table length");
					return;
				}
				
				// Get repeat start index 
				if(!Frodo.LSLO.GetGalvoTableRepeatStartIndex(tableIndexCur, ref repeatStartIndex))
				{
					MessageBox.Show("Unable to retrieve galvo table repeat start index");
					return;
				}
				
				// Remember table length
				tableLength				= length;
				// The length and repeat index are stored before InitDataGrid runs, because it
				// reads tableLength to know how many rows to build.
				tableRepeatStartIndex	= repeatStartIndex;

				// Update form
				numericUpDownTableLength.Value			= length;
				// These assignments fire ValueChanged, so the length and repeat Apply buttons come
				// on even though the values came from the loaded table.
				numericUpDownTableRepeatStartIndex.Value= repeatStartIndex;
				
				// Fill grid with speicifed galvo table entries
				InitDataGrid();
			}
		}

		#endregion


		#region Save galvo table

	    /// <summary>
		/// Saves currently specified galvo table namely, 'tableIndex' to file
        /// </summary> 
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			// Saves the table held in tableIndex. That value matches the index control, because
			// the index change handler keeps the two in step.
			if (saveFileDialog.ShowDialog() == DialogResult.OK)
			{
                // Repaints before the save call blocks and the wait cursor is shown.
                Update();
				// Drawing cursor as the hourglass
				Cursor = System.Windows.Forms.Cursors.WaitCursor;

				// Save galvo table 
				if(!Frodo.LSLO.SaveGalvoTable(saveFileDialog.FileName, tableIndex))
				{
					// There is no return after the message, so the cursor is still reset below
					// when the save fails.
					MessageBox.Show("Unable to save galvo table");
				}

				// Drawing cursor back to initial state
				Cursor = System.Windows.Forms.Cursors.Default;
			}		
		}

		#endregion


		#region Modify

	    /// <summary>
		/// Modify button handler
        /// </summary> 
		private void buttonModify_Click(object sender, System.EventArgs e)
		{
			// ModifyGalvoTable writes the entries through Frodo.LSLO. InitDataGrid then rebuilds
			// the grid from those entries, and this runs even if the modify stopped early.
			ModifyGalvoTable();
			InitDataGrid();
		}

	    


		/// <summary>
		/// Modifies local galvo table taking parameters from form
        /// </summary> 
		private void ModifyGalvoTable()
		{
			uint		i;
			double		curValue, slope;

			// Length is at least 1 from its control's minimum, so the slope below never divides by
			// zero.
			int			startIndex	= (int)numericUpDownModifyStartIndex.Value;
			int			length		= (int)numericUpDownModifyLength.Value;
			int			startValue	= (int)numericUpDownModifyStartValue.Value;
			int			endValue	= (int)numericUpDownModifyEndValue.Value;


			// Position entry will be increased by 'slope' on a subsequent galvo
			// table index
			curValue	= startValue;  
			// Worked example: start 0, end 65535, length 512 gives slope 65535/512 ≈ 127.998. The
			// entries get about 0, 128, 256, ..., and the last one gets 65407, so the end value is
			// one step beyond the range. If start is greater than end, the slope is negative and
			// the ramp falls.
			slope		= (double)(endValue - startValue) / (double)length;


			// Local galvo table entry
			FrodoLSLO.GalvoTableEntry entry = new FrodoLSLO.GalvoTableEntry();

			// Every entry in the table is read and written back. Entries outside the range are
			// stored unchanged.
			for (i = 0; i < tableLength; i++)
			{
				// Read current galvo table entry
				if(!Frodo.LSLO.GetGalvoTableEntry(tableIndex, i, ref entry))
				{
					// The first failed read stops the loop. Entries before it are already written.
					MessageBox.Show("Unable to set galvo table entry");
					return;
				}

				// Modification
				if ((i >= startIndex) && (i < startIndex + length))
				{
					// Adding 0.5 before the truncating cast rounds to the nearest integer.
					// curValue stays between startValue and endValue, so the result fits in a
					// ushort.
					entry.setPoint = (ushort)(curValue + 0.5);
					// Both points get the same ramp value.
					entry.actualPoint = entry.setPoint;
					curValue += slope;
				}
				
				// Write local galvo table entry
				if(!Frodo.LSLO.SetGalvoTableEntry(tableIndex, i, entry))
				{
					MessageBox.Show("Unable to set galvo table entry");
					return;
				}
			}
		}

		#endregion


		#region Upload

	    /// <summary>
		/// Uploads galvo table from local memory to board
        /// </summary> 
		private void buttonUpload_Click(object sender, System.EventArgs e)
		{
			// Only the table in tableIndex is sent, and nothing on the form changes either way.
			if(!Frodo.LSLO.UploadGalvoTable(tableIndex))
			{
				MessageBox.Show("Unable to upload galvo table");
			}
		}
		
		#endregion


		#region Update data grid

	    /// <summary>
		/// Updates number of rows in the Data Table
		/// -- Each row corresponds to one galvo table entry
		/// February 20, 2006
        /// </summary> 
		/// <param name="startIndex">Start galvo table index that has been modified</param>
		/// <param name="length">Number of modified galvo tables</param>
		private void UpdateDataGrid(uint startIndex, uint length)
		{			
	
			// Local galvo table entry
			FrodoLSLO.GalvoTableEntry entry = new FrodoLSLO.GalvoTableEntry();

			// Clear data source, otherwise exceptions keep popping up from
			// grid control
			dataGrid.DataSource = null;

			// Workaround to avoid pop-ups from grid upon changing table index
			dataTable.RowChanged -= new System.Data.DataRowChangeEventHandler(RowChanged) ;

			// Make sure all pending modifications are accepeted
			// Otherwise we have an exception thrown
			dataTable.AcceptChanges();

			// Fast loading
			dataTable.BeginLoadData();

			// Creating a row
			Object [] row = new Object[6];

			// Iterating through galvo table entries beginning on 'startIndex'
			// runing for 'length' galvo table entries
			for(uint i = startIndex; i < startIndex + length; i++)
			{
				// RowChanged was detached above, so reloading these rows cannot call back into it
				// and write them to Frodo.LSLO again.
				if(!Frodo.LSLO.GetGalvoTableEntry(tableIndex, i, ref entry))
				{
					MessageBox.Show("Unable to get galvo table entry");
					// The first failed read ends the refresh. Rows before it are already updated.
					break;
				}

				// Creating a data row to be added to data table 
				row[0] = i;
				// LoadDataRow takes values by position and matches the row by the primary key in
				// position 0. The order here must therefore match InitDataGrid's column order:
				// Entry, setPoint, actualPoint, SOF, RET, LOCK.
				row[1] = entry.setPoint;
				row[2] = entry.actualPoint;
				row[3] = entry.startOfFrame;
				row[4] = entry.doRetrieve;
				row[5] = entry.doLocking;
			
				// Adding new data row to data table 
				dataTable.LoadDataRow(row, true);
			}
			
			// Ending fast loading 
			dataTable.EndLoadData();

			// Accept temporary changes 
			dataTable.AcceptChanges();

			// Workaround to avoid pop-ups from grid upon changing table index
			dataTable.RowChanged += new System.Data.DataRowChangeEventHandler(RowChanged) ;

			// Set grid data source
			dataGrid.DataSource = dataTable;
			
		}

		#endregion


		#region Initialize data grid

	    /// <summary>
		/// Initializes galvo table columns/data source and the grid itself
        /// </summary> 
		private void InitDataGrid()
		{
			// Drawing cursor as the hourglass
			Cursor = System.Windows.Forms.Cursors.WaitCursor;
			
			//===========================
			// Data table intialization
			//===========================
			
			// Create all columns dynamically
			dataTable = new System.Data.DataTable("MyDataTable");

			// Declaring a primary key column
			System.Data.DataColumn [] keys = new System.Data.DataColumn[1] ;

			// Data table columns
			// 0. System.Data.DataColumn
			//		DataType		System.Type.GetType("System.Int32")	
			//		ColumnName		Entry
			//		Caption			Entry
			//		ReadOnly		true
			//		Unique			true
			System.Data.DataColumn dataColumn;
			// Entry is the only key column. It lets LoadDataRow in UpdateDataGrid find an existing
			// row by entry number instead of adding a duplicate.
			dataColumn				= new System.Data.DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.Int32");
			dataColumn.ColumnName	= "Entry";
			dataColumn.Caption		= "Entry";
			// Entry is read-only in both the DataColumn and the grid column style, so the
			// row-to-entry mapping cannot be edited.
			dataColumn.ReadOnly		= true;
			dataColumn.Unique		= true;
			keys[0]					= dataColumn;
			dataTable.Columns.Add(dataColumn);
				
			// 1. System.Data.DataColumn
			//		DataType 		System.Type.GetType("System.Int32")	
			//		ColumnName		setPoint
			//		Caption			setPoint
			//		ReadOnly		false
			//		Unique			false
			dataColumn				= new System.Data.DataColumn();
			// The points are stored as Int32 cells. RowChanged converts them back with
			// Convert.ToUInt16, which throws OverflowException for an edited value outside
			// 0..65535.
			dataColumn.DataType		= System.Type.GetType("System.Int32");
			dataColumn.ColumnName	= "setPoint";
			dataColumn.Caption		= "setPoint";
			dataColumn.ReadOnly		= false;
			dataColumn.Unique		= false;
			dataTable.Columns.Add(dataColumn);

			// 2. System.Data.DataColumn
			//		DataType		System.Type.GetType("System.Int32")	
			//		ColumnName		actualPoint
			//		Caption			actualPoint
			//		ReadOnly		false
			//		Unique			false
			dataColumn				= new System.Data.DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.Int32");
			dataColumn.ColumnName	= "actualPoint";
			dataColumn.Caption		= "actualPoint";
			dataColumn.ReadOnly		= false;
			dataColumn.Unique		= false;
			dataTable.Columns.Add(dataColumn);

			// 3. System.Data.DataColumn
			//		DataType		System.Type.GetType("System.Boolean")	
			//		ColumnName		SOF
			//		Caption			SOF
			//		ReadOnly		false
			//		Unique			false
			dataColumn				= new System.Data.DataColumn();
			// The three flag columns map to startOfFrame, doRetrieve and doLocking of each entry.
			dataColumn.DataType		= System.Type.GetType("System.Boolean");
			dataColumn.ColumnName	= "SOF";
			dataColumn.Caption		= "SOF";
			dataColumn.ReadOnly		= false;
			dataColumn.Unique		= false;
			dataTable.Columns.Add(dataColumn);

			// 4. System.Data.DataColumn
			//		DataType		System.Type.GetType("System.Boolean")	
			//		ColumnName		RET
			//		Caption			RET
			//		ReadOnly		false
			//		Unique			false
			dataColumn				= new System.Data.DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.Boolean");
			dataColumn.ColumnName	= "RET";
			dataColumn.Caption		= "RET";
			dataColumn.ReadOnly		= false;
			dataColumn.Unique		= false;
			dataTable.Columns.Add(dataColumn);

			// 5. System.Data.DataColumn
			//		DataType		System.Type.GetType("System.Boolean")	
			//		ColumnName		LOCK
			//		Caption			LOCK
			//		ReadOnly		false
			//		Unique			false
			dataColumn				= new System.Data.DataColumn();
			dataColumn.DataType		= System.Type.GetType("System.Boolean");
			dataColumn.ColumnName	= "LOCK";
			dataColumn.Caption		= "LOCK";
			dataColumn.ReadOnly		= false;
			dataColumn.Unique		= false;
			dataTable.Columns.Add(dataColumn);

			// Set primary key column to allow data modification:
			// Set a column/columns as the data table even added after the
			// data table was created 
			dataTable.PrimaryKey = keys ;


			//========================
			// Data grid intialization
			//========================
			
			// Initialize data grid table style
			// This allows having different columns in more than
			// one data table and apply them to the data grid
			// by switching between data grid table styles
			DataGridTableStyle styleData = new DataGridTableStyle();
			// The style applies only when this name equals the DataTable's name set above.
			styleData.MappingName = "MyDataTable";

			// Reset data grid contents and data source
			dataGrid.ResetBindings();
			// Clearing first means each rebuild leaves exactly one style for MyDataTable.
			dataGrid.TableStyles.Clear();

			// Apply read only, default horizontall alignment
			// and column headers
			// 0. Entry
			DataGridTextBoxColumn columnTextData      = new DataGridTextBoxColumn();
			// Each grid column's MappingName must match a DataColumn name exactly, or that column
			// is not shown with this style.
			columnTextData.MappingName = "Entry";
			columnTextData.HeaderText = "Entry";
			columnTextData.ReadOnly = true;
			columnTextData.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			styleData.GridColumnStyles.Add(columnTextData);
		
			// 1. setPoint
			columnTextData = new DataGridTextBoxColumn();
			columnTextData.MappingName = "setPoint";
			columnTextData.HeaderText = "setPoint";
			columnTextData.ReadOnly = false;
			columnTextData.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			styleData.GridColumnStyles.Add(columnTextData);

			// 2. actualPoint
			columnTextData = new DataGridTextBoxColumn();
			columnTextData.MappingName = "actualPoint";
			columnTextData.HeaderText = "actualPoint";
			columnTextData.ReadOnly = false;
			columnTextData.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			styleData.GridColumnStyles.Add(columnTextData);

			// 3. SOF
			DataGridBoolColumn columnBoolData = new DataGridBoolColumn();
			columnBoolData.MappingName = "SOF";
			columnBoolData.HeaderText = "SOF";
			// With nulls disallowed, each check box has only two states.
			columnBoolData.AllowNull = false;
			columnBoolData.ReadOnly = false;
			columnBoolData.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			styleData.GridColumnStyles.Add(columnBoolData);

			// 4. RET
			columnBoolData = new DataGridBoolColumn();
			columnBoolData.MappingName = "RET";
			columnBoolData.HeaderText = "RET";
			columnBoolData.AllowNull = false;
			columnBoolData.ReadOnly = false;
			columnBoolData.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			styleData.GridColumnStyles.Add(columnBoolData);

			// 5. LOCK
			columnBoolData = new DataGridBoolColumn();
			columnBoolData.MappingName = "LOCK";
			columnBoolData.HeaderText = "LOCK";
			columnBoolData.AllowNull = false;
			columnBoolData.ReadOnly = false;
			columnBoolData.Alignment = System.Windows.Forms.HorizontalAlignment.Center;
			styleData.GridColumnStyles.Add(columnBoolData);

			// Add table style to data grid
			dataGrid.TableStyles.Add(styleData);

			//================
			// Fill data table
			//================
			dataTable.BeginLoadData();

			// Local galvo table entry
			FrodoLSLO.GalvoTableEntry entry = new FrodoLSLO.GalvoTableEntry();
			
			// Filling data table with galvo table entries 
			System.Data.DataRow newRow;
			// One row per entry, from 0 to tableLength-1.
			for(uint i = 0; i < tableLength ; i++)
			{
				if(!Frodo.LSLO.GetGalvoTableEntry(tableIndex, i, ref entry))
				{
					MessageBox.Show("Unable to get galvo table entry");
					// The first failed read ends the fill, so the grid shows fewer rows than
					// tableLength.
					break;
				}
				newRow = dataTable.NewRow();
				newRow["Entry"]			= i;
				newRow["setPoint"]		= entry.setPoint;
				newRow["actualPoint"]	= entry.actualPoint;
				newRow["SOF"]			= entry.startOfFrame;
				newRow["RET"]			= entry.doRetrieve;
				newRow["LOCK"]			= entry.doLocking;
				// RowChanged is attached only after filling, so adding these rows writes nothing
				// back to Frodo.LSLO.
				dataTable.Rows.Add(newRow);
			}

			// Apply data table changes
			dataTable.EndLoadData();
			// Each call builds a new DataTable. The RowChanged handler attached to the previous
			// table stays on that table, which the grid no longer shows. The grid is bound once the
			// rows are in, since a grid bound before BeginLoadData keeps the row count it saw then.
			dataGrid.DataSource = dataTable;
			
			// Attach row changed event handler -- fires whenever a row or 
			// multiple rows have changed on data grid
			dataTable.RowChanged += new System.Data.DataRowChangeEventHandler(RowChanged);

			// Drawing cursor back to initial state
			Cursor = System.Windows.Forms.Cursors.Default;
		}

		#endregion


		#region Row changed handler

	    /// <summary>
		/// Strictly speaking not a row changed handler but a row changed resulting
		/// on single/multiple cell modifications
        /// </summary> 
		private void RowChanged(object sender, System.Data.DataRowChangeEventArgs e)
		{
			// Drawing cursor as the hourglass
			Cursor = System.Windows.Forms.Cursors.WaitCursor;

			// Local galvo table entry
			FrodoLSLO.GalvoTableEntry entry = new FrodoLSLO.GalvoTableEntry();

			// Cells are read by position in InitDataGrid's column order. The handler does not
			// check e.Action, so it runs for any row change the table reports.
			uint	galvoIndex	= Convert.ToUInt32(e.Row[0]);
			entry.setPoint		= Convert.ToUInt16(e.Row[1]);
			entry.actualPoint	= Convert.ToUInt16(e.Row[2]);
			entry.startOfFrame	= Convert.ToBoolean(e.Row[3]);
			entry.doRetrieve	= Convert.ToBoolean(e.Row[4]);
			entry.doLocking		= Convert.ToBoolean(e.Row[5]);
			
			// The edited entry is written first, whatever its flags. A failure shows a message but
			// does not stop the frame pass below.
			if(!Frodo.LSLO.SetGalvoTableEntry(tableIndex, galvoIndex, entry))
			{
				MessageBox.Show("Unable to set galvo table entry");
			}

			// The edited bits are copied because the loop below reuses entry and overwrites it
			// with each read.
			bool	doRetrieve	= entry.doRetrieve;
			bool	doLocking	= entry.doLocking;
			
			// Check for start of frame
			// Having galvo table entry set as start of frame
			// the get/lock bit boxes, would be blocked all the way for the
			// entire frame-- I mean, to make sure that all the galvo table
			// entries for one frame are get, lock or get/lock as user wants
			// If the user wants particular galvo table entry that is the first 
			// start of frame in the frame to be get but not lock user doesn't need 
			// to go through all the frame and manually modify all the galvo table
			// entries get/lock bits
			// No matter what we have to do is to go through all the galvo table
			// entries in one single frame and apply user's request to them 
			if(entry.startOfFrame)
			{
				// How many galvo table entries should we apply user modifications
				for(uint i = galvoIndex; i < galvoIndex + frameHeight; i++)
				{
					// Get galvo table entry
					if(!Frodo.LSLO.GetGalvoTableEntry(tableIndex, i, ref entry))
					{
						// The first failed read or write ends the pass. Entries already handled
						// keep the new bits.
						MessageBox.Show("Unable to get galvo table entry");
						break;
					}
					// Only retrieve and lock are copied across the frame; the points and SOF of
					// each entry are kept. Example: with frameHeight 512, ticking RET on a
					// start-of-frame entry 1024 sets RET on entries 1024..1535.
					entry.doRetrieve	= doRetrieve;
					entry.doLocking		= doLocking;

					// Set galvo table entry
					if(!Frodo.LSLO.SetGalvoTableEntry(tableIndex, i, entry))
					{
						MessageBox.Show("Unable to set galvo table entry");
						// The grid refresh after the loop still runs, so it shows the entries that
						// were changed.
						break;
					}
				}
				
				// Update grid to reflect all the changes for the entire
				// frame 
				UpdateDataGrid(galvoIndex, Convert.ToUInt32(frameHeight));
			}
			
			// Drawing cursor back to initial state
			Cursor = System.Windows.Forms.Cursors.Default;
		}

		#endregion


		#region Receive table index modification

	    /// <summary>
		/// Receives galvo table index modification
        /// </summary> 
		private void numericUpDownTableIndex_ValueChanged(object sender, System.EventArgs e)
		{
			// The control is ReadOnly, so only its arrows change the index. Setting its Value from
			// code also lands here.
			uint tableIndexCur = (uint)numericUpDownTableIndex.Value;

			// Get current length
			if(!Frodo.LSLO.GetGalvoTableLength(tableIndexCur, ref tableLength))
			{
				MessageBox.Show("Unable to get galvo table length");
				// Putting the control back to the old index runs this handler again with that
				// index, which reads the old table's length and repeat index once more.
				numericUpDownTableIndex.Value = tableIndex;
				// tableIndex and the grid stay on the previous table.
				return;
			}

			// Get current repeat start index
			if(!Frodo.LSLO.GetGalvoTableRepeatStartIndex(tableIndexCur, ref tableRepeatStartIndex))
			{
				MessageBox.Show("Unable to get galvo table repeat start index");
				numericUpDownTableIndex.Value = tableIndex;
				return;
			}

			// Save galvo table index
			tableIndex = tableIndexCur;
			
			// Fill grid with speicifed galvo table entries
			InitDataGrid();

			// Update form
			numericUpDownTableLength.Value			= tableLength;
			// These assignments fire ValueChanged and turn on the two Apply buttons. The lines
			// below turn them off again, because the values came from the table and are not user
			// edits.
			numericUpDownTableRepeatStartIndex.Value = tableRepeatStartIndex;
			
			// Change activate button
			buttonTableIndexActivate.Enabled		= tableIndexCur != tableIndexActive;

			// Disable all Apply buttons
			buttonTableLengthApply.Enabled			= false;
			// The other Apply buttons keep their state, because their settings do not depend on
			// the selected table.
			buttonTableRepeatStartIndexApply.Enabled= false;
		}

		#endregion


		#region Activate table index

	    /// <summary>
		/// Activates galvo table that corresponds to index located in
		/// numericUpDownTableIndex control
        /// </summary> 
		private void buttonTableIndexActivate_Click(object sender, System.EventArgs e)
		{
			// Activate active galvo table index
			if(!Frodo.LSLO.SetGalvoTableActive(tableIndex))
			{
				// On failure the active index and the Activate button stay as they were.
				MessageBox.Show("Unable to activate galvo table");
				return;
			}

			// Save index of active galvo table
			tableIndexActive = tableIndex;

			// Disable activate table button
			buttonTableIndexActivate.Enabled = false;
		}

		#endregion
		

		#region Receive table length modification

	    /// <summary>
		/// Enables apply table length button
        /// </summary> 
		private void numericUpDownTableLength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			// KeyPress is handled as well as ValueChanged because typed text does not change Value
			// until it is committed. Typing alone should still offer Apply.
			buttonTableLengthApply.Enabled = true;
		}

	    /// <summary>
		/// Enables apply table length button
        /// </summary> 
		private void numericUpDownTableLength_ValueChanged(object sender, System.EventArgs e)
		{
			buttonTableLengthApply.Enabled = true;
		}

	    /// <summary>
		/// Applies modification in galvo table length
        /// </summary> 
		private void buttonTableLengthApply_Click(object sender, System.EventArgs e)
		{
			// The value is already within one frame (at least 32) to 2048, from the control's
			// range.
			uint length = (uint)numericUpDownTableLength.Value;

			// Set table length
			if(!Frodo.LSLO.SetGalvoTableLength(tableIndex, length))
			{
				MessageBox.Show("Unable to set galvo table length");
				// Restoring the Value fires ValueChanged and turns Apply on. The last line of this
				// method turns it off again.
				numericUpDownTableLength.Value = tableLength;
			}
			else
			{
				// Save galvo table length
				tableLength = length;
				
				// Galvo table entry
				FrodoLSLO.GalvoTableEntry entry = new FrodoLSLO.GalvoTableEntry();

				// One frame, always set get/lock
				for(uint i = 0; i < length ; i++)
				{
					// Read current galvo table entry
					if(!Frodo.LSLO.GetGalvoTableEntry(tableIndex, i, ref entry))
					{
						// Stops the rewrite at the first failed read. The grid rebuild below still
						// runs.
						MessageBox.Show("Unable to set galvo table entry");
						break;
					}
					// No start of frame only at the beggining a of the frame
					entry.startOfFrame	= (i % (uint)frameHeight) == 0;
					
					// Start of frame will imply get/lock 
					entry.doRetrieve	= false;
					// Every entry gets retrieve off and lock on, and the points are kept as read.
					// Example: with frameHeight 512 and length 1024, entries 0 and 512 become the
					// only start-of-frame entries.
					entry.doLocking		= true;
					
					// Set galvo table entry
					if(!Frodo.LSLO.SetGalvoTableEntry(tableIndex, i, entry))
					{
						MessageBox.Show("Unable to set galvo table entry");
						// The first failed write ends the pass. Entries before it are already
						// rewritten.
						break;
					}
				}
				
				// Adjust repeat start index
				if(tableRepeatStartIndex >= length)
				{
					// Example: shrinking the table from 2048 to 1024 entries with a repeat index
					// of 1500 resets the index to 0.
					tableRepeatStartIndex = 0;
				}
				if(!Frodo.LSLO.SetGalvoTableRepeatStartIndex(tableIndex, tableRepeatStartIndex))
				{
					MessageBox.Show("Unable to get galvo table repeat start index");
				}

				// The range is narrowed to the new length before Value is set, so the stored index
				// is always inside it.
				numericUpDownTableRepeatStartIndex.Minimum	= 0;
				numericUpDownTableRepeatStartIndex.Maximum	= length-1;
				numericUpDownTableRepeatStartIndex.Value	= tableRepeatStartIndex;
				
				// The Value assignment above turned this button on, but the index was already
				// sent.
				buttonTableRepeatStartIndexApply.Enabled= false; 

				// Update modify group
				numericUpDownModifyStartIndex.Minimum	= 0;
				// The Modify controls are fitted to the new length the same way the constructor
				// fits them.
				numericUpDownModifyStartIndex.Maximum	= length-1;
				numericUpDownModifyStartIndex.Increment	= frameHeight;
				numericUpDownModifyStartIndex.Value		= 0;
				
				numericUpDownModifyLength.Minimum	= 1;
				numericUpDownModifyLength.Maximum	= length;
				numericUpDownModifyLength.Increment	= frameHeight;
				numericUpDownModifyLength.Value		= frameHeight;

				// Update grid
				InitDataGrid();
			}
			// Disable apply button
			buttonTableLengthApply.Enabled = false;
		}

		#endregion


		#region Receive num executions modification

	    /// <summary>
		/// Enables apply num executions button
        /// </summary> 
		private void numericUpDownNumExecutions_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonNumExecutionsApply.Enabled = true;
		}

	    /// <summary>
		/// Enables num executions length button
        /// </summary> 
		private void numericUpDownNumExecutions_ValueChanged(object sender, System.EventArgs e)
		{
			buttonNumExecutionsApply.Enabled = true;
		}

	    /// <summary>
		/// Applies modification in galvo table number of executions
        /// </summary> 
		private void buttonNumExecutionsApply_Click(object sender, System.EventArgs e)
		{
			// The control's range is 1..65535.
			uint numExecutionsNew = (uint)numericUpDownNumExecutions.Value;

			if(!Frodo.LSLO.SetGalvoTableNumExecutions(numExecutionsNew))
			{
				// On failure the control keeps the rejected value, while the field keeps the last
				// accepted one.
				MessageBox.Show("Unable to set number of executions");
			}
			else
			{
				numExecutions = numExecutionsNew;
			}

			// Turned off in both cases; another edit turns it back on.
			buttonNumExecutionsApply.Enabled = false;
		}
		
		#endregion


		#region Receive repeat start index modification

	    /// <summary>
		/// Enables apply nrepeat start index button
        /// </summary> 
		private void numericUpDownTableRepeatStartIndex_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonTableRepeatStartIndexApply.Enabled = true;
		}

	    /// <summary>
		/// Enables apply repeat start index button
        /// </summary> 
		private void numericUpDownTableRepeatStartIndex_ValueChanged(object sender, System.EventArgs e)
		{
			buttonTableRepeatStartIndexApply.Enabled = true;
		}

	    /// <summary>
		/// Applies modification in galvo table repeat start index
        /// </summary> 
		private void buttonTableRepeatStartIndexApply_Click(object sender, System.EventArgs e)
		{

			// The control's Maximum is the table length minus one.
			uint repeatStartIndex = (uint)numericUpDownTableRepeatStartIndex.Value;

			if(!Frodo.LSLO.SetGalvoTableRepeatStartIndex(tableIndex, repeatStartIndex))
			{
				MessageBox.Show("Unable to set galvo table repeat start index");
				// Restoring the Value turns Apply on through ValueChanged. The last line turns it
				// off again.
				numericUpDownTableRepeatStartIndex.Value = tableRepeatStartIndex;
			}
			else
			{
				// Save repeat start index
				tableRepeatStartIndex	= repeatStartIndex;
			}

			buttonTableRepeatStartIndexApply.Enabled = false;
		}
		
		#endregion


		#region Receive galvo offset modification

	    /// <summary>
		/// Enables galvo offset length button
        /// </summary> 
		private void numericUpDownGalvoOffset_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonGalvoOffsetApply.Enabled = true;
		}

	    /// <summary>
		/// Enables galvo offset length button
        /// </summary> 
		private void numericUpDownGalvoOffset_ValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoOffsetApply.Enabled = true;
		}

	    /// <summary>
		/// Applies modification in galvo table galvo offset
        /// </summary> 
		private void buttonGalvoOffsetApply_Click(object sender, System.EventArgs e)
		{
			// The control spans -32768..65535, which fits in an int.
			int galvoOffsetNew = (int)numericUpDownGalvoOffset.Value;

			if(!Frodo.LSLO.SetGalvoTableOffset(galvoOffsetNew))
			{
				MessageBox.Show("Unable to set galvo offset");
			}
			else
			{
				galvoOffset = galvoOffsetNew;
			}

			buttonGalvoOffsetApply.Enabled = false;
		}
		
		#endregion


		#region Receive default galvo position modification

	    /// <summary>
		/// Enables apply default position button
        /// </summary> 
		private void numericUpDownDefaultPosition_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonDefaultPositionApply.Enabled = true;
		}

	    /// <summary>
		/// Enables apply default position button
        /// </summary> 
		private void numericUpDownDefaultPosition_ValueChanged(object sender, System.EventArgs e)
		{
			buttonDefaultPositionApply.Enabled = true;
		}

	    /// <summary>
		/// Applies modification in galvo table default position
        /// </summary> 
		private void buttonDefaultPositionApply_Click(object sender, System.EventArgs e)
		{
			// The control spans 0..65535, so the cast to ushort loses nothing.
			ushort defaultPositionNew = (ushort)numericUpDownDefaultPosition.Value;

			if(!Frodo.LSLO.SetGalvoTableDefaultPosition(defaultPositionNew))
			{
				MessageBox.Show("Unable to set galvo default position");
			}
			else
			{
				defaultPosition	= defaultPositionNew;
			}

			buttonDefaultPositionApply.Enabled = false;
		}
		
		#endregion


		#region Receive line trigger modification

		#region Line trigger period
	    /// <summary>
		/// Enables apply Line trigger period apply button
        /// </summary> 
		private void numericUpDownLineTriggerPeriod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonLineTriggerPeriodApply.Enabled = true;
		}

	    /// <summary>
		/// Enables apply Line trigger period button
        /// </summary> 
		private void numericUpDownLineTriggerPeriod_ValueChanged(object sender, System.EventArgs e)
		{
			buttonLineTriggerPeriodApply.Enabled = true;
		}

	    /// <summary>
		/// Applies modification in galvo line trigger period 
        /// </summary> 
		private void buttonLineTriggerPeriodApply_Click(object sender, System.EventArgs e)
		{
			// The control's minimum of 3583 and maximum of 65535 keep the period inside the ushort
			// range.
			ushort lineTriggerPeriodNew = (ushort)numericUpDownLineTriggerPeriod.Value;

			if(!Frodo.LSLO.SetLineTriggerPeriod(lineTriggerPeriodNew))
			{
				// On failure the control keeps the rejected value and the field is unchanged.
				MessageBox.Show("Unable to set line trigger period");
			}
			else
			{
				lineTriggerPeriod = lineTriggerPeriodNew;
			}

			buttonLineTriggerPeriodApply.Enabled = false;
		}
		#endregion


		#region Line trigger delay
	    /// <summary>
		/// Enables Line trigger delay apply button
        /// </summary> 
		private void numericUpDownLineTriggerDelay_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonLineTriggerDelayApply.Enabled = true;
		}

	    /// <summary>
		/// Enables apply Line trigger delay button
        /// </summary> 
		private void numericUpDownLineTriggerDelay_ValueChanged(object sender, System.EventArgs e)
		{
			buttonLineTriggerDelayApply.Enabled = true;
		}

	    /// <summary>
		/// Applies galvo line trigger delay modification
        /// </summary> 
		private void buttonLineTriggerDelayApply_Click(object sender, System.EventArgs e)
		{
			// The control spans 0..65535, so the cast to ushort loses nothing.
			ushort lineTriggerDelayNew = (ushort)numericUpDownLineTriggerDelay.Value;

			if(!Frodo.LSLO.SetLineTriggerDelay(lineTriggerDelayNew))
			{
				MessageBox.Show("Unable to set line trigger delay");
			}
			else
			{
				lineTriggerDelay	= lineTriggerDelayNew;
			}

			buttonLineTriggerDelayApply.Enabled = false;
		}
		#endregion


		#region Line trigger duration
	    /// <summary>
		/// Enables apply line trigger duration button
        /// </summary> 
		private void numericUpDownLineTriggerDuration_ValueChanged(object sender, System.EventArgs e)
		{
			buttonLineTriggerDurationApply.Enabled = true;
		}

	    /// <summary>
		/// Enables apply line trigger duration button
        /// </summary> 
		private void numericUpDownLineTriggerDuration_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonLineTriggerDurationApply.Enabled = true;
		}

	    /// <summary>
		/// Applies line trigger duration modification
        /// </summary> 
		private void buttonLineTriggerDurationApply_Click(object sender, System.EventArgs e)
		{
			// The control spans 0..65535, so the cast to ushort loses nothing.
			ushort lineTriggerDurationNew = (ushort)numericUpDownLineTriggerDuration.Value;

			if(!Frodo.LSLO.SetLineTriggerDuration(lineTriggerDurationNew))
			{
				MessageBox.Show("Unable to set line trigger duration");
			}
			else
			{
				lineTriggerDuration	= lineTriggerDurationNew;
			}

			buttonLineTriggerDurationApply.Enabled = false;
		}
		#endregion


		#region Line trigger method
	    /// <summary>
		/// Enables apply line trigger method button
        /// </summary> 
		private void numericUpDownLineTriggerMethod_ValueChanged(object sender, System.EventArgs e)
		{
			buttonLineTriggerMethodApply.Enabled = true;
		}

	    /// <summary>
		/// Enables apply line trigger method button
        /// </summary> 
		private void numericUpDownLineTriggerMethod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonLineTriggerMethodApply.Enabled = true;
		}

	    /// <summary>
		/// Applies line trigger method modification
        /// </summary> 
		private void buttonLineTriggerMethodApply_Click(object sender, System.EventArgs e)
		{
			// The constructor limits this control to 0 or 1.
			ushort lineTriggerMethodNew = (ushort)numericUpDownLineTriggerMethod.Value;

			if(!Frodo.LSLO.SetLineTriggerMethod(lineTriggerMethodNew))
			{
				MessageBox.Show("Unable to set line trigger method");
			}
			else
			{
				lineTriggerMethod = lineTriggerMethodNew;
			}

			buttonLineTriggerMethodApply.Enabled = false;
		}
		#endregion

		#endregion

		////////////////////////////////////////////////////////////////////

	} // End of the class
	
} // End of namespace
