/*
 * Provides a dialog for editing the galvo tables held by the Frodo frontend, together with the
 * scan and line-trigger settings that go with them. The constructor reads the frame height, and
 * InitGalvoTableUI reads every table and trigger value into the fields and fits each spinner's
 * range around what it read. Each spinner change or keypress only enables its Apply button; the
 * matching click handler writes through Frodo.OCT and updates the field only when the call reports
 * success. The grid on the left mirrors the entries of the table numbered tableIndex. InitDataGrid
 * builds it, UpdateDataGrid reloads a range of rows, and RowChanged writes grid edits back entry
 * by entry. The X and Y modify groups rewrite a range of positions by linear interpolation, and
 * the galvo table number button reallocates the tables, resets every one of them and then rereads
 * the whole form.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Data;

namespace AlbeVik
{
	/// <summary>
	/// Summary description for FormGalvoParameters.
	/// </summary>
	public class FormGalvoParametersOCT : System.Windows.Forms.Form
	{
		/// <summary>
		/// Shared handle to the frontend; every hardware read and write in the form goes through
		/// its OCT member and reports success as a bool.
		/// </summary>
		private CZM.Sdoct.Coreco.Api.Frodo		Frodo;					// frontend

		private	uint							tableIndex;				// index of galvo table to modify
		/// <summary>
		/// Compared with tableIndex to decide whether the Activate button is offered: it is enabled
		/// only when the shown table differs from the active one.
		/// </summary>
		private uint							tableIndexActive;		// index of active galvo table
		/// <summary>
		/// Length of the table numbered tableIndex. It bounds the loops in
		/// ModifyGalvoTablePositionX and ModifyGalvoTablePositionY, and InitGalvoTableUI uses it to
		/// set the range of the repeat start and modify spinners.
		/// </summary>
		private uint							tableLength;			// length of the galvo table (by default)
		private uint							tableRepeatStartIndex;	// index of repeat start point (by default)
		/// <summary>
		/// Kept as the last value the frontend accepted, because SetGalvoTableOffset takes both
		/// axes and each Apply button resends the other axis from here.
		/// </summary>
		private	int								galvoOffsetX;			// galvo table offsets
		private	int								galvoOffsetY;
		/// <summary>
		/// Held for the same reason as the offsets: SetGalvoTableDefaultPosition takes X and Y
		/// together, so applying one axis reuses the stored value of the other.
		/// </summary>
		private	ushort							defaultPositionX;		// galvo table default positions
		private	ushort							defaultPositionY;
		private	uint							lineTriggerPeriod;		// line trigger period
		private	uint							lineTriggerDelay;		// line trigger delay
		private	uint							lineTriggerDuration;	// line trigger duration
		private	uint							lineTriggerMethod;		// line trigger method
		private	uint							numExecutions;			// number of executions of galvo table
		/// <summary>
		/// Entries per frame. InitGalvoTable uses it to place frame starts and to mark the first
		/// frame as background. RowChanged uses it as the span a frame-start edit spreads to, and
		/// InitGalvoTableUI uses it as the step of the modify spinners. It falls back to 1024 when
		/// it cannot be read.
		/// </summary>
		private	int								frameHeight;			// height of 2D frame (p points)

		/// <summary>
		/// Rows are copies of the entries of table tableIndex, keyed by the Entry column. It is
		/// replaced on every InitDataGrid call, and its RowChanged event carries grid edits to the
		/// hardware.
		/// </summary>
		private	System.Data.DataTable			dataTable;

		// Our stuffs
		private System.Windows.Forms.Button buttonLoad;
		private System.Windows.Forms.Button buttonSave;
		private System.Windows.Forms.Button buttonClose;
		private System.Windows.Forms.Button buttonUpload;
		private System.Windows.Forms.NumericUpDown numericUpDownTableIndex;
		private System.Windows.Forms.Label labelTableIndex;
		private System.Windows.Forms.DataGrid dataGrid;
		private System.Windows.Forms.NumericUpDown numericUpDownTableLength;
		private System.Windows.Forms.Label labelTableLength;
		private System.Windows.Forms.Button buttonTableLengthApply;
		private System.Windows.Forms.Label labelTableRepeatStartIndex;
		private System.Windows.Forms.NumericUpDown numericUpDownTableRepeatStartIndex;
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Button buttonTableRepeatStartIndexApply;
		private System.Windows.Forms.Button buttonGalvoOffsetXApply;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoOffsetX;
		private System.Windows.Forms.Label labelGalvoOffsetX;
		private System.Windows.Forms.Button buttonGalvoOffsetYApply;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoOffsetY;
		private System.Windows.Forms.Label labelGalvoOffsetY;
		private System.Windows.Forms.Button buttonDefaultPositionXApply;
		private System.Windows.Forms.NumericUpDown numericUpDownDefaultPositionX;
		private System.Windows.Forms.Label labelDefaultPositionX;
		private System.Windows.Forms.Button buttonDefaultPositionYApply;
		private System.Windows.Forms.NumericUpDown numericUpDownDefaultPositionY;
		private System.Windows.Forms.Label labelDefaultPositionY;
		private System.Windows.Forms.Button buttonNumExecutionsApply;
		private System.Windows.Forms.NumericUpDown numericUpDownNumExecutions;
		private System.Windows.Forms.Label labelNumExecutions;
		private System.Windows.Forms.Button buttonLineTriggerPeriodApply;
		private System.Windows.Forms.NumericUpDown numericUpDownLineTriggerPeriod;
		private System.Windows.Forms.Label labelLineTriggerPeriod;
		private System.Windows.Forms.OpenFileDialog openFileDialog;
		private System.Windows.Forms.SaveFileDialog saveFileDialog;
		private System.Windows.Forms.NumericUpDown numericUpDownLineTriggerDelay;
		private System.Windows.Forms.Label labelLineTriggerDelay;
		private System.Windows.Forms.Button buttonLineTriggerDelayApply;
		private System.Windows.Forms.Button buttonTableIndexActivate;
		private System.Windows.Forms.GroupBox groupBoxModifyPositionX;
		private System.Windows.Forms.GroupBox groupBoxModifyPositionY;
		private System.Windows.Forms.Label labelModifyEndValueX;
		private System.Windows.Forms.Label labelModifyLengthX;
		private System.Windows.Forms.Label labelModifyStartValueX;
		private System.Windows.Forms.Label labelModifyStartIndexX;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyEndValueX;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyLengthX;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyStartValueX;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyStartIndexX;
		private System.Windows.Forms.Button buttonModifyPositionX;
		private System.Windows.Forms.Label labelModifyEndValueY;
		private System.Windows.Forms.Label labelModifyLengthY;
		private System.Windows.Forms.Label labelModifyStartValueY;
		private System.Windows.Forms.Label labelModifyStartIndexY;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyEndValueY;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyLengthY;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyStartValueY;
		private System.Windows.Forms.NumericUpDown numericUpDownModifyStartIndexY;
		private System.Windows.Forms.Button buttonModifyPositionY;
		private System.Windows.Forms.Button buttonReset;
		private System.Windows.Forms.Button buttonLineTriggerDurationApply;
		private System.Windows.Forms.NumericUpDown numericUpDownLineTriggerDuration;
		private System.Windows.Forms.Label labelLineTriggerDuration;
		private System.Windows.Forms.Label labelLineTriggerMethod;
		private System.Windows.Forms.Button buttonLineTriggerMethodApply;
		private System.Windows.Forms.NumericUpDown numericUpDownLineTriggerMethod;
		private System.Windows.Forms.Label labelGalvoTableFlyback;
		private System.Windows.Forms.ComboBox comboBoxGalvoTableFlyback;
		private System.Windows.Forms.Button buttonGalvoTableFlybackApply;
		private System.Windows.Forms.Label labelGalvoTableNumber;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoTableNumber;
		private System.Windows.Forms.Button buttonGalvoTableNumber;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoTableLengthMax0;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoTableLengthMax1;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoTableLengthMax2;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoTableLengthMax3;
		private System.Windows.Forms.NumericUpDown numericUpDownGalvoTableLengthMax4;
		private System.Windows.Forms.Label labelGalvoTableLengthMax;
		private System.Windows.Forms.ToolTip toolTip;

		/// <summary>
		/// The frontend is taken by ref but only the reference is kept. Every field is zeroed first
		/// so that values InitGalvoTableUI fails to read stay at zero rather than undefined.
		/// </summary>
		public FormGalvoParametersOCT(ref CZM.Sdoct.Coreco.Api.Frodo Frodo)
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			this.Frodo = Frodo;

			tableIndex				= 0;
			tableIndexActive		= 0;
			tableLength				= 0;
			tableRepeatStartIndex	= 0;
			galvoOffsetX			= 0;
			galvoOffsetY			= 0;
			defaultPositionX		= 0;
			defaultPositionY		= 0;
			lineTriggerPeriod 		= 0;
			lineTriggerDelay		= 0;
			lineTriggerDuration		= 0;
			lineTriggerMethod		= 0;
			numExecutions			= 0;
			frameHeight				= 0;
			// Frame height must be known before InitGalvoTableUI, which uses it for the minimum
			// table length and for spinner increments.
			if(!Frodo.OCT.GetFrameHeight(ref frameHeight))
			{
				MessageBox.Show("Unable to get frame height");
				frameHeight = 1024;
			}

			// Fills the fields from the hardware; the spinner setup below depends on those values,
			// so this call must come first.
			InitGalvoTableUI();

			// Offsets accept -32768 up to 65535. Minimum and Maximum are set before Value because
			// assigning a Value outside the current range throws.
			numericUpDownGalvoOffsetX.Minimum = Int16.MinValue;
			numericUpDownGalvoOffsetX.Maximum = UInt16.MaxValue;
			numericUpDownGalvoOffsetX.Value	  = galvoOffsetX;

			numericUpDownGalvoOffsetY.Minimum = Int16.MinValue;
			numericUpDownGalvoOffsetY.Maximum = UInt16.MaxValue;
			numericUpDownGalvoOffsetY.Value	  = galvoOffsetY;

			// Default positions are unsigned 16-bit, so the range is 0 to 65535 and the later cast
			// to ushort in the Apply handlers cannot wrap.
			numericUpDownDefaultPositionX.Minimum = 0;
			numericUpDownDefaultPositionX.Maximum = UInt16.MaxValue;
			numericUpDownDefaultPositionX.Value	  = defaultPositionX;

			numericUpDownDefaultPositionY.Minimum = 0;
			numericUpDownDefaultPositionY.Maximum = UInt16.MaxValue;
			numericUpDownDefaultPositionY.Value	  = defaultPositionY;

			// 3583 is the lowest line trigger period the spinner allows, and the designer sets the
			// same value; a period that could not be read (0) shows as that minimum, since setting
			// Value below Minimum throws.
			numericUpDownLineTriggerPeriod.Minimum	= 3583;
			numericUpDownLineTriggerPeriod.Maximum	= UInt16.MaxValue;
			numericUpDownLineTriggerPeriod.Value	= Math.Max(lineTriggerPeriod, 3583u);

			// Delay, duration and period all share the 16-bit upper bound, which keeps the
			// (ushort) casts in their Apply handlers in range.
			numericUpDownLineTriggerDelay.Minimum	= 0;
			numericUpDownLineTriggerDelay.Maximum	= UInt16.MaxValue;
			numericUpDownLineTriggerDelay.Value		= lineTriggerDelay;

			numericUpDownLineTriggerDuration.Minimum	= 0;
			numericUpDownLineTriggerDuration.Maximum	= UInt16.MaxValue;
			numericUpDownLineTriggerDuration.Value		= lineTriggerDuration;

			// Only 0 and 1 are accepted for the trigger method, narrowing the designer's 65535
			// limit.
			numericUpDownLineTriggerMethod.Minimum	= 0;
			numericUpDownLineTriggerMethod.Maximum	= 1;
			numericUpDownLineTriggerMethod.Value	= lineTriggerMethod;

			// Setting each spinner Value above raises its ValueChanged handler, which enables the
			// matching Apply button; this block must come after all those assignments so the form
			// opens with nothing pending.
			buttonTableIndexActivate.Enabled			= false;
			buttonTableLengthApply.Enabled				= false;
			buttonTableRepeatStartIndexApply.Enabled	= false;
			buttonGalvoTableNumber.Enabled				= false;
			buttonGalvoOffsetXApply.Enabled				= false;
			buttonGalvoOffsetYApply.Enabled				= false;
			buttonDefaultPositionXApply.Enabled			= false;
			buttonDefaultPositionYApply.Enabled			= false;
			buttonNumExecutionsApply.Enabled			= false;
			buttonLineTriggerPeriodApply.Enabled		= false;
			buttonLineTriggerDelayApply.Enabled			= false;
			buttonLineTriggerDurationApply.Enabled		= false;
			buttonLineTriggerMethodApply.Enabled		= false;

			// Combo item 0 is "Enable" and item 1 is "Disable". Setting SelectedIndex raises
			// SelectedValueChanged, which enables the flyback Apply button, so that button is
			// disabled on the next line.
			comboBoxGalvoTableFlyback.SelectedIndex		= Frodo.OCT.IsGalvoTableFlybackEnabled() ? 0 : 1;
			buttonGalvoTableFlybackApply.Enabled		= false;
		}

		/// <summary>
		/// Rereads the table count, per-table maximum lengths, active table, repeat start, offsets,
		/// default positions, trigger settings and execution count. It then fits the spinner ranges
		/// to them, and it is called again after table length or table number changes. A failure to
		/// read the count or its maximum disables the table-number controls and skips everything
		/// after. Later read failures only show a message, and the field keeps whatever it held.
		/// </summary>
		private void InitGalvoTableUI()
		{
			uint numMax = 0;
			if(!Frodo.OCT.GetGalvoTableNumberMax(ref numMax))
			{
				MessageBox.Show("Unable to retrive maximum number of galvo tables");
				numericUpDownGalvoTableNumber.Enabled		= false;
				numericUpDownGalvoTableLengthMax0.Enabled	= false;
				numericUpDownGalvoTableLengthMax1.Enabled	= false;
				numericUpDownGalvoTableLengthMax2.Enabled	= false;
				numericUpDownGalvoTableLengthMax3.Enabled	= false;
				numericUpDownGalvoTableLengthMax4.Enabled	= false;
				return;
			}

			uint num = 0;
			if(!Frodo.OCT.GetGalvoTableNumber(ref num))
			{
				MessageBox.Show("Unable to retrieve number of galvo tables");
				numericUpDownGalvoTableNumber.Enabled		= false;
				numericUpDownGalvoTableLengthMax0.Enabled	= false;
				numericUpDownGalvoTableLengthMax1.Enabled	= false;
				numericUpDownGalvoTableLengthMax2.Enabled	= false;
				numericUpDownGalvoTableLengthMax3.Enabled	= false;
				numericUpDownGalvoTableLengthMax4.Enabled	= false;
				return;
			}
			// Table count range is 2 up to the hardware maximum. Range is assigned before Value so
			// the read count does not fall outside the designer's 1 to 5.
			numericUpDownGalvoTableNumber.Enabled	= true;
			numericUpDownGalvoTableNumber.Minimum	= 2;
			numericUpDownGalvoTableNumber.Maximum	= numMax;
			numericUpDownGalvoTableNumber.Increment	= 1;
			numericUpDownGalvoTableNumber.Value		= num;

			uint i;
			// Five slots match the five maximum-length spinners; an entry that cannot be read
			// falls back to 32, the smallest value the spinners allow.
			uint[] maxLength = new uint[5];
			for(i = 0; i < num; ++i)
			{
				if(!Frodo.OCT.GetGalvoTableLengthMax(i, ref maxLength[i]))
				{
					MessageBox.Show("Unable to retrieve galvo table length");
					maxLength[i] = 32;				// default value
				}
			}

			// One spinner per table slot is enabled only if that table exists; with num 3,
			// spinners 0 to 2 are enabled and 3 to 4 are disabled. The range is 32 to 229376 in
			// steps of 32, and Math.Max keeps an unread zero from falling below the minimum.
			numericUpDownGalvoTableLengthMax0.Enabled	= num >= 1;
			numericUpDownGalvoTableLengthMax0.Minimum	= 32;
			numericUpDownGalvoTableLengthMax0.Maximum	= 224 * 1024;
			numericUpDownGalvoTableLengthMax0.Increment	= 32;
			numericUpDownGalvoTableLengthMax0.Value		= Math.Max(maxLength[0], 32u);

			numericUpDownGalvoTableLengthMax1.Enabled	= num >= 2;
			numericUpDownGalvoTableLengthMax1.Minimum	= 32;
			numericUpDownGalvoTableLengthMax1.Maximum	= 224 * 1024;
			numericUpDownGalvoTableLengthMax1.Increment	= 32;
			numericUpDownGalvoTableLengthMax1.Value		= Math.Max(maxLength[1], 32u);

			numericUpDownGalvoTableLengthMax2.Enabled	= num >= 3;
			numericUpDownGalvoTableLengthMax2.Minimum	= 32;
			numericUpDownGalvoTableLengthMax2.Maximum	= 224 * 1024;
			numericUpDownGalvoTableLengthMax2.Increment	= 32;
			numericUpDownGalvoTableLengthMax2.Value		= Math.Max(maxLength[2], 32u);

			numericUpDownGalvoTableLengthMax3.Enabled	= num >= 4;
			numericUpDownGalvoTableLengthMax3.Minimum	= 32;
			numericUpDownGalvoTableLengthMax3.Maximum	= 224 * 1024;
			numericUpDownGalvoTableLengthMax3.Increment	= 32;
			numericUpDownGalvoTableLengthMax3.Value		= Math.Max(maxLength[3], 32u);

			numericUpDownGalvoTableLengthMax4.Enabled	= num >= 5;
			numericUpDownGalvoTableLengthMax4.Minimum	= 32;
			numericUpDownGalvoTableLengthMax4.Maximum	= 224 * 1024;
			numericUpDownGalvoTableLengthMax4.Increment	= 32;
			numericUpDownGalvoTableLengthMax4.Value		= Math.Max(maxLength[4], 32u);

			// The count is read again here because the table index spinner range below is built
			// from num.
			if(!Frodo.OCT.GetGalvoTableNumber(ref num))
			{
				MessageBox.Show("Unable to retrieve number of galvo table");
			}

			// The loop variable i is reused to receive the active table index, and from here on i
			// names that table.
			if(!Frodo.OCT.GetGalvoTableActive(ref i))
			{
				MessageBox.Show("Unable to retrieve active galvo table index");
			}
			tableIndexActive = i;

			if(!Frodo.OCT.GetGalvoTableLength(i, ref tableLength))
			{
				MessageBox.Show("Unable to retrieve galvo table length");
			}
			// Builds the grid for the active table before the table index spinner is set, so the
			// form opens on the table the hardware is using.
			InitDataGrid(i);

			if(!Frodo.OCT.GetGalvoTableRepeatStartIndex(i, ref tableRepeatStartIndex))
			{
				MessageBox.Show("Unable to retrieve galvo table repeat start index");
			}

			if(!Frodo.OCT.GetGalvoTableOffset(ref galvoOffsetX, ref galvoOffsetY))
			{
				MessageBox.Show("Unable to retrieve galvo offset");
			}

			if(!Frodo.OCT.GetGalvoTableDefaultPosition(ref defaultPositionX, ref defaultPositionY))
			{
				MessageBox.Show("Unable to retrieve galvo table default position");
			}

			if(!Frodo.OCT.GetLineTriggerPeriod(ref lineTriggerPeriod))
			{
				MessageBox.Show("Unable to retrieve line trigger period");
			}
	
			if(!Frodo.OCT.GetLineTriggerDelay(ref lineTriggerDelay))
			{
				MessageBox.Show("Unable to retrieve line trigger delay");
			}

			if(!Frodo.OCT.GetLineTriggerDuration(ref lineTriggerDuration))
			{
				MessageBox.Show("Unable to retrieve line trigger duration");
			}

			if(!Frodo.OCT.GetLineTriggerMethod(ref lineTriggerMethod))
			{
				MessageBox.Show("Unable to retrieve line trigger method");
			}

			if(!Frodo.OCT.GetGalvoTableNumExecutions(ref numExecutions))
			{
				MessageBox.Show("Unable to retrieve number of executions");
			}

			// Index range is 0 to num - 1. Assigning Value raises
			// numericUpDownTableIndex_ValueChanged when the number actually changes, and that
			// handler is what sets tableIndex and rebuilds the grid for the new index.
			numericUpDownTableIndex.Minimum				= 0;
			numericUpDownTableIndex.Maximum				= num - 1;
			numericUpDownTableIndex.Value				= i;

			// Repeat start may be any entry of the current table, 0 to tableLength - 1.
			numericUpDownTableRepeatStartIndex.Minimum	= 0;
			numericUpDownTableRepeatStartIndex.Maximum	= tableLength - 1;
			numericUpDownTableRepeatStartIndex.Value	= tableRepeatStartIndex;

			// A table must hold at least one whole frame and never fewer than 32 entries. With
			// frameHeight 1024 the smallest length is 1024, so tableLength must be at least that
			// before Value is assigned.
			numericUpDownTableLength.Minimum			= Math.Max(32, frameHeight);
			numericUpDownTableLength.Maximum			= 224 * 1024;
			numericUpDownTableLength.Value				= tableLength;

			numericUpDownNumExecutions.Minimum			= 1;
			numericUpDownNumExecutions.Maximum			= 65535;
			numericUpDownNumExecutions.Value			= numExecutions;

			// Start index covers the whole table and steps by one frame; length steps by a frame
			// and defaults to exactly one frame, so one click of the Modify button rewrites a
			// single frame.
			numericUpDownModifyStartIndexX.Minimum		= 0;
			numericUpDownModifyStartIndexX.Maximum		= tableLength - 1;
			numericUpDownModifyStartIndexX.Increment	= frameHeight;
			numericUpDownModifyStartIndexX.Value		= 0;

			numericUpDownModifyLengthX.Minimum			= 1;
			numericUpDownModifyLengthX.Maximum			= tableLength;
			numericUpDownModifyLengthX.Increment		= frameHeight;
			numericUpDownModifyLengthX.Value			= frameHeight;

			// Start and end values span the full 16-bit position range, defaulting to a ramp from
			// 0 to 65535 across the selected range.
			numericUpDownModifyStartValueX.Minimum		= 0;
			numericUpDownModifyStartValueX.Maximum		= UInt16.MaxValue;
			numericUpDownModifyStartValueX.Increment	= 1024;
			numericUpDownModifyStartValueX.Value		= 0;

			numericUpDownModifyEndValueX.Minimum		= 0;
			numericUpDownModifyEndValueX.Maximum		= UInt16.MaxValue;
			numericUpDownModifyEndValueX.Increment		= 1024;
			numericUpDownModifyEndValueX.Value			= UInt16.MaxValue;

			// The Y group mirrors the X group's ranges and defaults.
			numericUpDownModifyStartIndexY.Minimum		= 0;
			numericUpDownModifyStartIndexY.Maximum		= tableLength - 1;
			numericUpDownModifyStartIndexY.Increment	= frameHeight;
			numericUpDownModifyStartIndexY.Value		= 0;

			numericUpDownModifyLengthY.Minimum			= 1;
			numericUpDownModifyLengthY.Maximum			= tableLength;
			numericUpDownModifyLengthY.Increment		= frameHeight;
			numericUpDownModifyLengthY.Value			= frameHeight;

			numericUpDownModifyStartValueY.Minimum		= 0;
			numericUpDownModifyStartValueY.Maximum		= UInt16.MaxValue;
			numericUpDownModifyStartValueY.Increment	= 1024;
			numericUpDownModifyStartValueY.Value		= 0;

			numericUpDownModifyEndValueY.Minimum		= 0;
			numericUpDownModifyEndValueY.Maximum		= UInt16.MaxValue;
			numericUpDownModifyEndValueY.Increment		= 1024;
			numericUpDownModifyEndValueY.Value			= UInt16.MaxValue;
		}

		/// <summary>
		/// Releases the designer's component container, which owns the tool tip, before the base
		/// form disposes its controls.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.buttonLoad = new System.Windows.Forms.Button();
			this.buttonSave = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			this.buttonUpload = new System.Windows.Forms.Button();
			this.numericUpDownTableIndex = new System.Windows.Forms.NumericUpDown();
			this.labelTableIndex = new System.Windows.Forms.Label();
			this.dataGrid = new System.Windows.Forms.DataGrid();
			this.labelTableRepeatStartIndex = new System.Windows.Forms.Label();
			this.labelTableLength = new System.Windows.Forms.Label();
			this.numericUpDownTableLength = new System.Windows.Forms.NumericUpDown();
			this.buttonTableLengthApply = new System.Windows.Forms.Button();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
			this.numericUpDownTableRepeatStartIndex = new System.Windows.Forms.NumericUpDown();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.buttonTableRepeatStartIndexApply = new System.Windows.Forms.Button();
			this.buttonGalvoOffsetXApply = new System.Windows.Forms.Button();
			this.numericUpDownGalvoOffsetX = new System.Windows.Forms.NumericUpDown();
			this.buttonGalvoOffsetYApply = new System.Windows.Forms.Button();
			this.numericUpDownGalvoOffsetY = new System.Windows.Forms.NumericUpDown();
			this.buttonDefaultPositionXApply = new System.Windows.Forms.Button();
			this.numericUpDownDefaultPositionX = new System.Windows.Forms.NumericUpDown();
			this.buttonDefaultPositionYApply = new System.Windows.Forms.Button();
			this.numericUpDownDefaultPositionY = new System.Windows.Forms.NumericUpDown();
			this.buttonNumExecutionsApply = new System.Windows.Forms.Button();
			this.numericUpDownNumExecutions = new System.Windows.Forms.NumericUpDown();
			this.buttonLineTriggerPeriodApply = new System.Windows.Forms.Button();
			this.numericUpDownLineTriggerPeriod = new System.Windows.Forms.NumericUpDown();
			this.buttonLineTriggerDelayApply = new System.Windows.Forms.Button();
			this.numericUpDownLineTriggerDelay = new System.Windows.Forms.NumericUpDown();
			this.buttonTableIndexActivate = new System.Windows.Forms.Button();
			this.buttonModifyPositionX = new System.Windows.Forms.Button();
			this.buttonModifyPositionY = new System.Windows.Forms.Button();
			this.buttonReset = new System.Windows.Forms.Button();
			this.buttonLineTriggerDurationApply = new System.Windows.Forms.Button();
			this.numericUpDownLineTriggerDuration = new System.Windows.Forms.NumericUpDown();
			this.buttonLineTriggerMethodApply = new System.Windows.Forms.Button();
			this.numericUpDownLineTriggerMethod = new System.Windows.Forms.NumericUpDown();
			this.comboBoxGalvoTableFlyback = new System.Windows.Forms.ComboBox();
			this.labelGalvoOffsetX = new System.Windows.Forms.Label();
			this.labelGalvoOffsetY = new System.Windows.Forms.Label();
			this.labelDefaultPositionX = new System.Windows.Forms.Label();
			this.labelDefaultPositionY = new System.Windows.Forms.Label();
			this.labelNumExecutions = new System.Windows.Forms.Label();
			this.labelLineTriggerPeriod = new System.Windows.Forms.Label();
			this.labelLineTriggerDelay = new System.Windows.Forms.Label();
			this.groupBoxModifyPositionX = new System.Windows.Forms.GroupBox();
			this.labelModifyEndValueX = new System.Windows.Forms.Label();
			this.labelModifyLengthX = new System.Windows.Forms.Label();
			this.labelModifyStartValueX = new System.Windows.Forms.Label();
			this.labelModifyStartIndexX = new System.Windows.Forms.Label();
			this.numericUpDownModifyEndValueX = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyLengthX = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyStartValueX = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyStartIndexX = new System.Windows.Forms.NumericUpDown();
			this.groupBoxModifyPositionY = new System.Windows.Forms.GroupBox();
			this.labelModifyEndValueY = new System.Windows.Forms.Label();
			this.labelModifyLengthY = new System.Windows.Forms.Label();
			this.labelModifyStartValueY = new System.Windows.Forms.Label();
			this.labelModifyStartIndexY = new System.Windows.Forms.Label();
			this.numericUpDownModifyEndValueY = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyLengthY = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyStartValueY = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownModifyStartIndexY = new System.Windows.Forms.NumericUpDown();
			this.labelLineTriggerDuration = new System.Windows.Forms.Label();
			this.labelLineTriggerMethod = new System.Windows.Forms.Label();
			this.labelGalvoTableFlyback = new System.Windows.Forms.Label();
			this.buttonGalvoTableFlybackApply = new System.Windows.Forms.Button();
			this.labelGalvoTableNumber = new System.Windows.Forms.Label();
			this.numericUpDownGalvoTableNumber = new System.Windows.Forms.NumericUpDown();
			this.buttonGalvoTableNumber = new System.Windows.Forms.Button();
			this.numericUpDownGalvoTableLengthMax0 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownGalvoTableLengthMax1 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownGalvoTableLengthMax2 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownGalvoTableLengthMax3 = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownGalvoTableLengthMax4 = new System.Windows.Forms.NumericUpDown();
			this.labelGalvoTableLengthMax = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableRepeatStartIndex)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoOffsetX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoOffsetY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDefaultPositionX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDefaultPositionY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumExecutions)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerPeriod)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerDelay)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerDuration)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerMethod)).BeginInit();
			this.groupBoxModifyPositionX.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyEndValueX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyLengthX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartValueX)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartIndexX)).BeginInit();
			this.groupBoxModifyPositionY.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyEndValueY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyLengthY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartValueY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartIndexY)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableNumber)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax3)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax4)).BeginInit();
			this.SuspendLayout();
			// 
			// buttonLoad
			// 
			this.buttonLoad.Location = new System.Drawing.Point(671, 614);
			this.buttonLoad.Name = "buttonLoad";
			this.buttonLoad.Size = new System.Drawing.Size(75, 23);
			this.buttonLoad.TabIndex = 51;
			this.buttonLoad.Text = "&Load";
			this.toolTip.SetToolTip(this.buttonLoad, "Load galvo table from file");
			this.buttonLoad.Click += new System.EventHandler(this.buttonLoad_Click);
			// 
			// buttonSave
			// 
			this.buttonSave.Location = new System.Drawing.Point(753, 614);
			this.buttonSave.Name = "buttonSave";
			this.buttonSave.Size = new System.Drawing.Size(75, 23);
			this.buttonSave.TabIndex = 52;
			this.buttonSave.Text = "&Save";
			this.toolTip.SetToolTip(this.buttonSave, "Save galvo table to file");
			this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(927, 614);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 54;
			this.buttonClose.Text = "&Close";
			this.toolTip.SetToolTip(this.buttonClose, "Close this form");
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// buttonUpload
			// 
			this.buttonUpload.Location = new System.Drawing.Point(835, 614);
			this.buttonUpload.Name = "buttonUpload";
			this.buttonUpload.Size = new System.Drawing.Size(75, 23);
			this.buttonUpload.TabIndex = 53;
			this.buttonUpload.Text = "&Upload";
			this.toolTip.SetToolTip(this.buttonUpload, "Upload galvo table on board");
			this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
			// 
			// numericUpDownTableIndex
			// 
			this.numericUpDownTableIndex.Location = new System.Drawing.Point(806, 127);
			this.numericUpDownTableIndex.Maximum = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					0});
			this.numericUpDownTableIndex.Name = "numericUpDownTableIndex";
			this.numericUpDownTableIndex.ReadOnly = true;
			this.numericUpDownTableIndex.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownTableIndex.TabIndex = 10;
			this.numericUpDownTableIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownTableIndex, "Change galvo table index");
			this.numericUpDownTableIndex.ValueChanged += new System.EventHandler(this.numericUpDownTableIndex_ValueChanged);
			// 
			// labelTableIndex
			// 
			this.labelTableIndex.Location = new System.Drawing.Point(598, 128);
			this.labelTableIndex.Name = "labelTableIndex";
			this.labelTableIndex.Size = new System.Drawing.Size(120, 23);
			this.labelTableIndex.TabIndex = 9;
			this.labelTableIndex.Text = "Galvo Table Index";
			// 
			// dataGrid
			// 
			this.dataGrid.AllowSorting = false;
			this.dataGrid.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.dataGrid.CaptionVisible = false;
			this.dataGrid.DataMember = "";
			this.dataGrid.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGrid.Location = new System.Drawing.Point(0, 0);
			this.dataGrid.Name = "dataGrid";
			this.dataGrid.Size = new System.Drawing.Size(584, 637);
			this.dataGrid.TabIndex = 55;
			// 
			// labelTableRepeatStartIndex
			// 
			this.labelTableRepeatStartIndex.Location = new System.Drawing.Point(598, 176);
			this.labelTableRepeatStartIndex.Name = "labelTableRepeatStartIndex";
			this.labelTableRepeatStartIndex.Size = new System.Drawing.Size(184, 23);
			this.labelTableRepeatStartIndex.TabIndex = 15;
			this.labelTableRepeatStartIndex.Text = "Galvo Table Repeat Start Index";
			// 
			// labelTableLength
			// 
			this.labelTableLength.Location = new System.Drawing.Point(598, 152);
			this.labelTableLength.Name = "labelTableLength";
			this.labelTableLength.Size = new System.Drawing.Size(112, 23);
			this.labelTableLength.TabIndex = 12;
			this.labelTableLength.Text = "Galvo Table Length";
			// 
			// numericUpDownTableLength
			// 
			this.numericUpDownTableLength.Increment = new System.Decimal(new int[] {
																					   1024,
																					   0,
																					   0,
																					   0});
			this.numericUpDownTableLength.Location = new System.Drawing.Point(806, 151);
			this.numericUpDownTableLength.Maximum = new System.Decimal(new int[] {
																					 114688,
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
			this.numericUpDownTableLength.TabIndex = 13;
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
			// buttonTableLengthApply
			// 
			this.buttonTableLengthApply.Enabled = false;
			this.buttonTableLengthApply.Location = new System.Drawing.Point(910, 151);
			this.buttonTableLengthApply.Name = "buttonTableLengthApply";
			this.buttonTableLengthApply.Size = new System.Drawing.Size(75, 23);
			this.buttonTableLengthApply.TabIndex = 14;
			this.buttonTableLengthApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonTableLengthApply, "Apply modification to galvo table length");
			this.buttonTableLengthApply.Click += new System.EventHandler(this.buttonTableLengthApply_Click);
			// 
			// openFileDialog
			// 
			this.openFileDialog.DefaultExt = "OCT";
			this.openFileDialog.Filter = "OCT files (*.OCT)|*.OCT|All files (*.*)|*.*";
			this.openFileDialog.Title = "Load galvo table";
			// 
			// saveFileDialog
			// 
			this.saveFileDialog.DefaultExt = "OCT";
			this.saveFileDialog.Filter = "OCT files (*.OCT)|*.OCT|All files (*.*)|*.*";
			this.saveFileDialog.Title = "Save galvo table";
			// 
			// numericUpDownTableRepeatStartIndex
			// 
			this.numericUpDownTableRepeatStartIndex.Location = new System.Drawing.Point(806, 175);
			this.numericUpDownTableRepeatStartIndex.Maximum = new System.Decimal(new int[] {
																							   114687,
																							   0,
																							   0,
																							   0});
			this.numericUpDownTableRepeatStartIndex.Name = "numericUpDownTableRepeatStartIndex";
			this.numericUpDownTableRepeatStartIndex.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownTableRepeatStartIndex.TabIndex = 16;
			this.numericUpDownTableRepeatStartIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownTableRepeatStartIndex, "Change galvo table repeat start index");
			this.numericUpDownTableRepeatStartIndex.ValueChanged += new System.EventHandler(this.numericUpDownTableRepeatStartIndex_ValueChanged);
			this.numericUpDownTableRepeatStartIndex.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownTableRepeatStartIndex_KeyPress);
			// 
			// buttonTableRepeatStartIndexApply
			// 
			this.buttonTableRepeatStartIndexApply.Enabled = false;
			this.buttonTableRepeatStartIndexApply.Location = new System.Drawing.Point(910, 175);
			this.buttonTableRepeatStartIndexApply.Name = "buttonTableRepeatStartIndexApply";
			this.buttonTableRepeatStartIndexApply.Size = new System.Drawing.Size(75, 23);
			this.buttonTableRepeatStartIndexApply.TabIndex = 17;
			this.buttonTableRepeatStartIndexApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonTableRepeatStartIndexApply, "Apply modification to galvo table repeat start index");
			this.buttonTableRepeatStartIndexApply.Click += new System.EventHandler(this.buttonTableRepeatStartIndexApply_Click);
			// 
			// buttonGalvoOffsetXApply
			// 
			this.buttonGalvoOffsetXApply.Enabled = false;
			this.buttonGalvoOffsetXApply.Location = new System.Drawing.Point(910, 199);
			this.buttonGalvoOffsetXApply.Name = "buttonGalvoOffsetXApply";
			this.buttonGalvoOffsetXApply.Size = new System.Drawing.Size(75, 23);
			this.buttonGalvoOffsetXApply.TabIndex = 20;
			this.buttonGalvoOffsetXApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonGalvoOffsetXApply, "Apply modification to galvo offset x");
			this.buttonGalvoOffsetXApply.Click += new System.EventHandler(this.buttonGalvoOffsetXApply_Click);
			// 
			// numericUpDownGalvoOffsetX
			// 
			this.numericUpDownGalvoOffsetX.Location = new System.Drawing.Point(806, 199);
			this.numericUpDownGalvoOffsetX.Maximum = new System.Decimal(new int[] {
																					  65535,
																					  0,
																					  0,
																					  0});
			this.numericUpDownGalvoOffsetX.Minimum = new System.Decimal(new int[] {
																					  32768,
																					  0,
																					  0,
																					  -2147483648});
			this.numericUpDownGalvoOffsetX.Name = "numericUpDownGalvoOffsetX";
			this.numericUpDownGalvoOffsetX.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownGalvoOffsetX.TabIndex = 19;
			this.numericUpDownGalvoOffsetX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownGalvoOffsetX, "Change galvo offset y");
			this.numericUpDownGalvoOffsetX.ValueChanged += new System.EventHandler(this.numericUpDownGalvoOffsetX_ValueChanged);
			this.numericUpDownGalvoOffsetX.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownGalvoOffsetX_KeyPress);
			// 
			// buttonGalvoOffsetYApply
			// 
			this.buttonGalvoOffsetYApply.Enabled = false;
			this.buttonGalvoOffsetYApply.Location = new System.Drawing.Point(910, 223);
			this.buttonGalvoOffsetYApply.Name = "buttonGalvoOffsetYApply";
			this.buttonGalvoOffsetYApply.Size = new System.Drawing.Size(75, 23);
			this.buttonGalvoOffsetYApply.TabIndex = 23;
			this.buttonGalvoOffsetYApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonGalvoOffsetYApply, "Apply modification to galvo offset y");
			this.buttonGalvoOffsetYApply.Click += new System.EventHandler(this.buttonGalvoOffsetYApply_Click);
			// 
			// numericUpDownGalvoOffsetY
			// 
			this.numericUpDownGalvoOffsetY.Location = new System.Drawing.Point(806, 223);
			this.numericUpDownGalvoOffsetY.Maximum = new System.Decimal(new int[] {
																					  65535,
																					  0,
																					  0,
																					  0});
			this.numericUpDownGalvoOffsetY.Minimum = new System.Decimal(new int[] {
																					  32768,
																					  0,
																					  0,
																					  -2147483648});
			this.numericUpDownGalvoOffsetY.Name = "numericUpDownGalvoOffsetY";
			this.numericUpDownGalvoOffsetY.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownGalvoOffsetY.TabIndex = 22;
			this.numericUpDownGalvoOffsetY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownGalvoOffsetY, "Change galvo offset y");
			this.numericUpDownGalvoOffsetY.ValueChanged += new System.EventHandler(this.numericUpDownGalvoOffsetY_ValueChanged);
			this.numericUpDownGalvoOffsetY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownGalvoOffsetY_KeyPress);
			// 
			// buttonDefaultPositionXApply
			// 
			this.buttonDefaultPositionXApply.Enabled = false;
			this.buttonDefaultPositionXApply.Location = new System.Drawing.Point(910, 247);
			this.buttonDefaultPositionXApply.Name = "buttonDefaultPositionXApply";
			this.buttonDefaultPositionXApply.Size = new System.Drawing.Size(75, 23);
			this.buttonDefaultPositionXApply.TabIndex = 26;
			this.buttonDefaultPositionXApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonDefaultPositionXApply, "Apply modification to galvo default position x");
			this.buttonDefaultPositionXApply.Click += new System.EventHandler(this.buttonDefaultPositionXApply_Click);
			// 
			// numericUpDownDefaultPositionX
			// 
			this.numericUpDownDefaultPositionX.Location = new System.Drawing.Point(806, 247);
			this.numericUpDownDefaultPositionX.Maximum = new System.Decimal(new int[] {
																						  65535,
																						  0,
																						  0,
																						  0});
			this.numericUpDownDefaultPositionX.Name = "numericUpDownDefaultPositionX";
			this.numericUpDownDefaultPositionX.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownDefaultPositionX.TabIndex = 25;
			this.numericUpDownDefaultPositionX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownDefaultPositionX, "Change galvo default position x");
			this.numericUpDownDefaultPositionX.ValueChanged += new System.EventHandler(this.numericUpDownDefaultPositionX_ValueChanged);
			this.numericUpDownDefaultPositionX.KeyDown += new System.Windows.Forms.KeyEventHandler(this.numericUpDownDefaultPositionX_KeyDown);
			// 
			// buttonDefaultPositionYApply
			// 
			this.buttonDefaultPositionYApply.Enabled = false;
			this.buttonDefaultPositionYApply.Location = new System.Drawing.Point(910, 271);
			this.buttonDefaultPositionYApply.Name = "buttonDefaultPositionYApply";
			this.buttonDefaultPositionYApply.Size = new System.Drawing.Size(75, 23);
			this.buttonDefaultPositionYApply.TabIndex = 29;
			this.buttonDefaultPositionYApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonDefaultPositionYApply, "Apply modification to galvo default position y");
			this.buttonDefaultPositionYApply.Click += new System.EventHandler(this.buttonDefaultPositionYApply_Click);
			// 
			// numericUpDownDefaultPositionY
			// 
			this.numericUpDownDefaultPositionY.Location = new System.Drawing.Point(806, 271);
			this.numericUpDownDefaultPositionY.Maximum = new System.Decimal(new int[] {
																						  65535,
																						  0,
																						  0,
																						  0});
			this.numericUpDownDefaultPositionY.Name = "numericUpDownDefaultPositionY";
			this.numericUpDownDefaultPositionY.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownDefaultPositionY.TabIndex = 28;
			this.numericUpDownDefaultPositionY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownDefaultPositionY, "Change galvo default position x");
			this.numericUpDownDefaultPositionY.ValueChanged += new System.EventHandler(this.numericUpDownDefaultPositionY_ValueChanged);
			this.numericUpDownDefaultPositionY.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownDefaultPositionY_KeyPress);
			// 
			// buttonNumExecutionsApply
			// 
			this.buttonNumExecutionsApply.Enabled = false;
			this.buttonNumExecutionsApply.Location = new System.Drawing.Point(910, 295);
			this.buttonNumExecutionsApply.Name = "buttonNumExecutionsApply";
			this.buttonNumExecutionsApply.Size = new System.Drawing.Size(75, 23);
			this.buttonNumExecutionsApply.TabIndex = 32;
			this.buttonNumExecutionsApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonNumExecutionsApply, "Apply modification to galvo table number of executions");
			this.buttonNumExecutionsApply.Click += new System.EventHandler(this.buttonNumExecutionsApply_Click);
			// 
			// numericUpDownNumExecutions
			// 
			this.numericUpDownNumExecutions.Location = new System.Drawing.Point(806, 295);
			this.numericUpDownNumExecutions.Maximum = new System.Decimal(new int[] {
																					   65535,
																					   0,
																					   0,
																					   0});
			this.numericUpDownNumExecutions.Name = "numericUpDownNumExecutions";
			this.numericUpDownNumExecutions.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownNumExecutions.TabIndex = 31;
			this.numericUpDownNumExecutions.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownNumExecutions, "Change galvo table number of executions");
			this.numericUpDownNumExecutions.ValueChanged += new System.EventHandler(this.numericUpDownNumExecutions_ValueChanged);
			this.numericUpDownNumExecutions.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownNumExecutions_KeyPress);
			// 
			// buttonLineTriggerPeriodApply
			// 
			this.buttonLineTriggerPeriodApply.Enabled = false;
			this.buttonLineTriggerPeriodApply.Location = new System.Drawing.Point(910, 319);
			this.buttonLineTriggerPeriodApply.Name = "buttonLineTriggerPeriodApply";
			this.buttonLineTriggerPeriodApply.Size = new System.Drawing.Size(75, 23);
			this.buttonLineTriggerPeriodApply.TabIndex = 35;
			this.buttonLineTriggerPeriodApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonLineTriggerPeriodApply, "Apply modification to line trigger period");
			this.buttonLineTriggerPeriodApply.Click += new System.EventHandler(this.buttonLineTriggerPeriodApply_Click);
			// 
			// numericUpDownLineTriggerPeriod
			// 
			this.numericUpDownLineTriggerPeriod.Location = new System.Drawing.Point(806, 319);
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
			this.numericUpDownLineTriggerPeriod.TabIndex = 34;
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
			// buttonLineTriggerDelayApply
			// 
			this.buttonLineTriggerDelayApply.Enabled = false;
			this.buttonLineTriggerDelayApply.Location = new System.Drawing.Point(910, 343);
			this.buttonLineTriggerDelayApply.Name = "buttonLineTriggerDelayApply";
			this.buttonLineTriggerDelayApply.Size = new System.Drawing.Size(75, 23);
			this.buttonLineTriggerDelayApply.TabIndex = 38;
			this.buttonLineTriggerDelayApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonLineTriggerDelayApply, "Apply modification to line trigger delay");
			this.buttonLineTriggerDelayApply.Click += new System.EventHandler(this.buttonLineTriggerDelayApply_Click);
			// 
			// numericUpDownLineTriggerDelay
			// 
			this.numericUpDownLineTriggerDelay.Location = new System.Drawing.Point(806, 343);
			this.numericUpDownLineTriggerDelay.Maximum = new System.Decimal(new int[] {
																						  65535,
																						  0,
																						  0,
																						  0});
			this.numericUpDownLineTriggerDelay.Name = "numericUpDownLineTriggerDelay";
			this.numericUpDownLineTriggerDelay.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownLineTriggerDelay.TabIndex = 37;
			this.numericUpDownLineTriggerDelay.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownLineTriggerDelay, "Change line trigger delay");
			this.numericUpDownLineTriggerDelay.ValueChanged += new System.EventHandler(this.numericUpDownLineTriggerDelay_ValueChanged);
			this.numericUpDownLineTriggerDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownLineTriggerDelay_KeyPress);
			// 
			// buttonTableIndexActivate
			// 
			this.buttonTableIndexActivate.Location = new System.Drawing.Point(910, 127);
			this.buttonTableIndexActivate.Name = "buttonTableIndexActivate";
			this.buttonTableIndexActivate.Size = new System.Drawing.Size(75, 23);
			this.buttonTableIndexActivate.TabIndex = 11;
			this.buttonTableIndexActivate.Text = "Activate";
			this.toolTip.SetToolTip(this.buttonTableIndexActivate, "Activate this galvo table");
			this.buttonTableIndexActivate.Click += new System.EventHandler(this.buttonTableIndexActivate_Click);
			// 
			// buttonModifyPositionX
			// 
			this.buttonModifyPositionX.Location = new System.Drawing.Point(318, 46);
			this.buttonModifyPositionX.Name = "buttonModifyPositionX";
			this.buttonModifyPositionX.Size = new System.Drawing.Size(75, 23);
			this.buttonModifyPositionX.TabIndex = 8;
			this.buttonModifyPositionX.Text = "&Modify";
			this.toolTip.SetToolTip(this.buttonModifyPositionX, "Initialize galvo table");
			this.buttonModifyPositionX.Click += new System.EventHandler(this.buttonModifyPositionX_Click);
			// 
			// buttonModifyPositionY
			// 
			this.buttonModifyPositionY.Location = new System.Drawing.Point(318, 46);
			this.buttonModifyPositionY.Name = "buttonModifyPositionY";
			this.buttonModifyPositionY.Size = new System.Drawing.Size(75, 23);
			this.buttonModifyPositionY.TabIndex = 8;
			this.buttonModifyPositionY.Text = "&Modify";
			this.toolTip.SetToolTip(this.buttonModifyPositionY, "Initialize galvo table");
			this.buttonModifyPositionY.Click += new System.EventHandler(this.buttonModifyPositionY_Click);
			// 
			// buttonReset
			// 
			this.buttonReset.Location = new System.Drawing.Point(589, 614);
			this.buttonReset.Name = "buttonReset";
			this.buttonReset.Size = new System.Drawing.Size(75, 23);
			this.buttonReset.TabIndex = 50;
			this.buttonReset.Text = "&Reset";
			this.toolTip.SetToolTip(this.buttonReset, "Reset galvo table scan index");
			this.buttonReset.Click += new System.EventHandler(this.buttonReset_Click);
			// 
			// buttonLineTriggerDurationApply
			// 
			this.buttonLineTriggerDurationApply.Enabled = false;
			this.buttonLineTriggerDurationApply.Location = new System.Drawing.Point(910, 367);
			this.buttonLineTriggerDurationApply.Name = "buttonLineTriggerDurationApply";
			this.buttonLineTriggerDurationApply.Size = new System.Drawing.Size(75, 23);
			this.buttonLineTriggerDurationApply.TabIndex = 41;
			this.buttonLineTriggerDurationApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonLineTriggerDurationApply, "Apply modification to line trigger duration");
			this.buttonLineTriggerDurationApply.Click += new System.EventHandler(this.buttonLineTriggerDuration_Click);
			// 
			// numericUpDownLineTriggerDuration
			// 
			this.numericUpDownLineTriggerDuration.Location = new System.Drawing.Point(806, 367);
			this.numericUpDownLineTriggerDuration.Maximum = new System.Decimal(new int[] {
																							 65535,
																							 0,
																							 0,
																							 0});
			this.numericUpDownLineTriggerDuration.Name = "numericUpDownLineTriggerDuration";
			this.numericUpDownLineTriggerDuration.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownLineTriggerDuration.TabIndex = 40;
			this.numericUpDownLineTriggerDuration.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownLineTriggerDuration, "Change line trigger duration");
			this.numericUpDownLineTriggerDuration.ValueChanged += new System.EventHandler(this.numericUpDownLineTriggerDuration_ValueChanged);
			this.numericUpDownLineTriggerDuration.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownLineTriggerDuration_KeyPress);
			// 
			// buttonLineTriggerMethodApply
			// 
			this.buttonLineTriggerMethodApply.Enabled = false;
			this.buttonLineTriggerMethodApply.Location = new System.Drawing.Point(910, 391);
			this.buttonLineTriggerMethodApply.Name = "buttonLineTriggerMethodApply";
			this.buttonLineTriggerMethodApply.Size = new System.Drawing.Size(75, 23);
			this.buttonLineTriggerMethodApply.TabIndex = 44;
			this.buttonLineTriggerMethodApply.Text = "Apply";
			this.toolTip.SetToolTip(this.buttonLineTriggerMethodApply, "Apply modification to line trigger method");
			this.buttonLineTriggerMethodApply.Click += new System.EventHandler(this.buttonLineTriggerMethodApply_Click);
			// 
			// numericUpDownLineTriggerMethod
			// 
			this.numericUpDownLineTriggerMethod.Location = new System.Drawing.Point(806, 391);
			this.numericUpDownLineTriggerMethod.Maximum = new System.Decimal(new int[] {
																						   65535,
																						   0,
																						   0,
																						   0});
			this.numericUpDownLineTriggerMethod.Name = "numericUpDownLineTriggerMethod";
			this.numericUpDownLineTriggerMethod.Size = new System.Drawing.Size(96, 20);
			this.numericUpDownLineTriggerMethod.TabIndex = 43;
			this.numericUpDownLineTriggerMethod.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.toolTip.SetToolTip(this.numericUpDownLineTriggerMethod, "Change line trigger method");
			this.numericUpDownLineTriggerMethod.ValueChanged += new System.EventHandler(this.numericUpDownLineTriggerMethod_ValueChanged);
			this.numericUpDownLineTriggerMethod.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.numericUpDownLineTriggerMethod_KeyPress);
			// 
			// comboBoxGalvoTableFlyback
			// 
			this.comboBoxGalvoTableFlyback.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxGalvoTableFlyback.FormattingEnabled = true;
			this.comboBoxGalvoTableFlyback.Items.AddRange(new object[] {
																		   "Enable",
																		   "Disable"});
			this.comboBoxGalvoTableFlyback.Location = new System.Drawing.Point(806, 415);
			this.comboBoxGalvoTableFlyback.Name = "comboBoxGalvoTableFlyback";
			this.comboBoxGalvoTableFlyback.Size = new System.Drawing.Size(96, 21);
			this.comboBoxGalvoTableFlyback.TabIndex = 46;
			this.toolTip.SetToolTip(this.comboBoxGalvoTableFlyback, "Enable / disable galvo table flyback");
			this.comboBoxGalvoTableFlyback.SelectedValueChanged += new System.EventHandler(this.comboBoxGalvoTableFlyback_SelectedValueChanged);
			// 
			// labelGalvoOffsetX
			// 
			this.labelGalvoOffsetX.Location = new System.Drawing.Point(598, 200);
			this.labelGalvoOffsetX.Name = "labelGalvoOffsetX";
			this.labelGalvoOffsetX.Size = new System.Drawing.Size(160, 23);
			this.labelGalvoOffsetX.TabIndex = 18;
			this.labelGalvoOffsetX.Text = "Galvo Table Offset X";
			// 
			// labelGalvoOffsetY
			// 
			this.labelGalvoOffsetY.Location = new System.Drawing.Point(598, 224);
			this.labelGalvoOffsetY.Name = "labelGalvoOffsetY";
			this.labelGalvoOffsetY.Size = new System.Drawing.Size(160, 23);
			this.labelGalvoOffsetY.TabIndex = 21;
			this.labelGalvoOffsetY.Text = "Galvo Table Offset Y";
			// 
			// labelDefaultPositionX
			// 
			this.labelDefaultPositionX.Location = new System.Drawing.Point(598, 248);
			this.labelDefaultPositionX.Name = "labelDefaultPositionX";
			this.labelDefaultPositionX.Size = new System.Drawing.Size(160, 23);
			this.labelDefaultPositionX.TabIndex = 24;
			this.labelDefaultPositionX.Text = "Galvo Table Default Position X";
			// 
			// labelDefaultPositionY
			// 
			this.labelDefaultPositionY.Location = new System.Drawing.Point(598, 272);
			this.labelDefaultPositionY.Name = "labelDefaultPositionY";
			this.labelDefaultPositionY.Size = new System.Drawing.Size(168, 23);
			this.labelDefaultPositionY.TabIndex = 27;
			this.labelDefaultPositionY.Text = "Galvo Table Default Position Y";
			// 
			// labelNumExecutions
			// 
			this.labelNumExecutions.Location = new System.Drawing.Point(598, 296);
			this.labelNumExecutions.Name = "labelNumExecutions";
			this.labelNumExecutions.Size = new System.Drawing.Size(184, 23);
			this.labelNumExecutions.TabIndex = 30;
			this.labelNumExecutions.Text = "Galvo Table Number Of Executions";
			// 
			// labelLineTriggerPeriod
			// 
			this.labelLineTriggerPeriod.Location = new System.Drawing.Point(598, 320);
			this.labelLineTriggerPeriod.Name = "labelLineTriggerPeriod";
			this.labelLineTriggerPeriod.Size = new System.Drawing.Size(168, 23);
			this.labelLineTriggerPeriod.TabIndex = 33;
			this.labelLineTriggerPeriod.Text = "Line Trigger Period (clock)";
			// 
			// labelLineTriggerDelay
			// 
			this.labelLineTriggerDelay.Location = new System.Drawing.Point(598, 344);
			this.labelLineTriggerDelay.Name = "labelLineTriggerDelay";
			this.labelLineTriggerDelay.Size = new System.Drawing.Size(168, 23);
			this.labelLineTriggerDelay.TabIndex = 36;
			this.labelLineTriggerDelay.Text = "Line Trigger Delay (clock)";
			// 
			// groupBoxModifyPositionX
			// 
			this.groupBoxModifyPositionX.Controls.Add(this.labelModifyEndValueX);
			this.groupBoxModifyPositionX.Controls.Add(this.labelModifyLengthX);
			this.groupBoxModifyPositionX.Controls.Add(this.labelModifyStartValueX);
			this.groupBoxModifyPositionX.Controls.Add(this.labelModifyStartIndexX);
			this.groupBoxModifyPositionX.Controls.Add(this.numericUpDownModifyEndValueX);
			this.groupBoxModifyPositionX.Controls.Add(this.numericUpDownModifyLengthX);
			this.groupBoxModifyPositionX.Controls.Add(this.numericUpDownModifyStartValueX);
			this.groupBoxModifyPositionX.Controls.Add(this.numericUpDownModifyStartIndexX);
			this.groupBoxModifyPositionX.Controls.Add(this.buttonModifyPositionX);
			this.groupBoxModifyPositionX.Location = new System.Drawing.Point(592, 439);
			this.groupBoxModifyPositionX.Name = "groupBoxModifyPositionX";
			this.groupBoxModifyPositionX.Size = new System.Drawing.Size(410, 80);
			this.groupBoxModifyPositionX.TabIndex = 48;
			this.groupBoxModifyPositionX.TabStop = false;
			this.groupBoxModifyPositionX.Text = "Galvo Table Position X";
			// 
			// labelModifyEndValueX
			// 
			this.labelModifyEndValueX.Location = new System.Drawing.Point(242, 24);
			this.labelModifyEndValueX.Name = "labelModifyEndValueX";
			this.labelModifyEndValueX.Size = new System.Drawing.Size(64, 16);
			this.labelModifyEndValueX.TabIndex = 3;
			this.labelModifyEndValueX.Text = "End Value";
			// 
			// labelModifyLengthX
			// 
			this.labelModifyLengthX.Location = new System.Drawing.Point(88, 24);
			this.labelModifyLengthX.Name = "labelModifyLengthX";
			this.labelModifyLengthX.Size = new System.Drawing.Size(64, 16);
			this.labelModifyLengthX.TabIndex = 1;
			this.labelModifyLengthX.Text = "Length";
			// 
			// labelModifyStartValueX
			// 
			this.labelModifyStartValueX.Location = new System.Drawing.Point(165, 24);
			this.labelModifyStartValueX.Name = "labelModifyStartValueX";
			this.labelModifyStartValueX.Size = new System.Drawing.Size(64, 16);
			this.labelModifyStartValueX.TabIndex = 2;
			this.labelModifyStartValueX.Text = "Start Value";
			// 
			// labelModifyStartIndexX
			// 
			this.labelModifyStartIndexX.Location = new System.Drawing.Point(11, 24);
			this.labelModifyStartIndexX.Name = "labelModifyStartIndexX";
			this.labelModifyStartIndexX.Size = new System.Drawing.Size(64, 16);
			this.labelModifyStartIndexX.TabIndex = 0;
			this.labelModifyStartIndexX.Text = "Start Index";
			// 
			// numericUpDownModifyEndValueX
			// 
			this.numericUpDownModifyEndValueX.Location = new System.Drawing.Point(242, 48);
			this.numericUpDownModifyEndValueX.Maximum = new System.Decimal(new int[] {
																						 65535,
																						 0,
																						 0,
																						 0});
			this.numericUpDownModifyEndValueX.Name = "numericUpDownModifyEndValueX";
			this.numericUpDownModifyEndValueX.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyEndValueX.TabIndex = 7;
			this.numericUpDownModifyEndValueX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyLengthX
			// 
			this.numericUpDownModifyLengthX.Location = new System.Drawing.Point(88, 48);
			this.numericUpDownModifyLengthX.Maximum = new System.Decimal(new int[] {
																					   114688,
																					   0,
																					   0,
																					   0});
			this.numericUpDownModifyLengthX.Name = "numericUpDownModifyLengthX";
			this.numericUpDownModifyLengthX.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyLengthX.TabIndex = 5;
			this.numericUpDownModifyLengthX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyStartValueX
			// 
			this.numericUpDownModifyStartValueX.Location = new System.Drawing.Point(165, 48);
			this.numericUpDownModifyStartValueX.Maximum = new System.Decimal(new int[] {
																						   65535,
																						   0,
																						   0,
																						   0});
			this.numericUpDownModifyStartValueX.Name = "numericUpDownModifyStartValueX";
			this.numericUpDownModifyStartValueX.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyStartValueX.TabIndex = 6;
			this.numericUpDownModifyStartValueX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyStartIndexX
			// 
			this.numericUpDownModifyStartIndexX.Location = new System.Drawing.Point(11, 48);
			this.numericUpDownModifyStartIndexX.Maximum = new System.Decimal(new int[] {
																						   114688,
																						   0,
																						   0,
																						   0});
			this.numericUpDownModifyStartIndexX.Name = "numericUpDownModifyStartIndexX";
			this.numericUpDownModifyStartIndexX.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyStartIndexX.TabIndex = 4;
			this.numericUpDownModifyStartIndexX.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// groupBoxModifyPositionY
			// 
			this.groupBoxModifyPositionY.Controls.Add(this.labelModifyEndValueY);
			this.groupBoxModifyPositionY.Controls.Add(this.labelModifyLengthY);
			this.groupBoxModifyPositionY.Controls.Add(this.labelModifyStartValueY);
			this.groupBoxModifyPositionY.Controls.Add(this.labelModifyStartIndexY);
			this.groupBoxModifyPositionY.Controls.Add(this.numericUpDownModifyEndValueY);
			this.groupBoxModifyPositionY.Controls.Add(this.numericUpDownModifyLengthY);
			this.groupBoxModifyPositionY.Controls.Add(this.numericUpDownModifyStartValueY);
			this.groupBoxModifyPositionY.Controls.Add(this.numericUpDownModifyStartIndexY);
			this.groupBoxModifyPositionY.Controls.Add(this.buttonModifyPositionY);
			this.groupBoxModifyPositionY.Location = new System.Drawing.Point(592, 527);
			this.groupBoxModifyPositionY.Name = "groupBoxModifyPositionY";
			this.groupBoxModifyPositionY.Size = new System.Drawing.Size(410, 80);
			this.groupBoxModifyPositionY.TabIndex = 49;
			this.groupBoxModifyPositionY.TabStop = false;
			this.groupBoxModifyPositionY.Text = "Galvo Table Position Y";
			// 
			// labelModifyEndValueY
			// 
			this.labelModifyEndValueY.Location = new System.Drawing.Point(242, 24);
			this.labelModifyEndValueY.Name = "labelModifyEndValueY";
			this.labelModifyEndValueY.Size = new System.Drawing.Size(64, 16);
			this.labelModifyEndValueY.TabIndex = 3;
			this.labelModifyEndValueY.Text = "End Value";
			// 
			// labelModifyLengthY
			// 
			this.labelModifyLengthY.Location = new System.Drawing.Point(88, 24);
			this.labelModifyLengthY.Name = "labelModifyLengthY";
			this.labelModifyLengthY.Size = new System.Drawing.Size(64, 16);
			this.labelModifyLengthY.TabIndex = 1;
			this.labelModifyLengthY.Text = "Length";
			// 
			// labelModifyStartValueY
			// 
			this.labelModifyStartValueY.Location = new System.Drawing.Point(165, 24);
			this.labelModifyStartValueY.Name = "labelModifyStartValueY";
			this.labelModifyStartValueY.Size = new System.Drawing.Size(64, 16);
			this.labelModifyStartValueY.TabIndex = 2;
			this.labelModifyStartValueY.Text = "Start Value";
			// 
			// labelModifyStartIndexY
			// 
			this.labelModifyStartIndexY.Location = new System.Drawing.Point(11, 24);
			this.labelModifyStartIndexY.Name = "labelModifyStartIndexY";
			this.labelModifyStartIndexY.Size = new System.Drawing.Size(64, 16);
			this.labelModifyStartIndexY.TabIndex = 0;
			this.labelModifyStartIndexY.Text = "Start Index";
			// 
			// numericUpDownModifyEndValueY
			// 
			this.numericUpDownModifyEndValueY.Location = new System.Drawing.Point(242, 48);
			this.numericUpDownModifyEndValueY.Maximum = new System.Decimal(new int[] {
																						 65535,
																						 0,
																						 0,
																						 0});
			this.numericUpDownModifyEndValueY.Name = "numericUpDownModifyEndValueY";
			this.numericUpDownModifyEndValueY.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyEndValueY.TabIndex = 7;
			this.numericUpDownModifyEndValueY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyLengthY
			// 
			this.numericUpDownModifyLengthY.Location = new System.Drawing.Point(88, 48);
			this.numericUpDownModifyLengthY.Maximum = new System.Decimal(new int[] {
																					   114688,
																					   0,
																					   0,
																					   0});
			this.numericUpDownModifyLengthY.Name = "numericUpDownModifyLengthY";
			this.numericUpDownModifyLengthY.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyLengthY.TabIndex = 5;
			this.numericUpDownModifyLengthY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyStartValueY
			// 
			this.numericUpDownModifyStartValueY.Location = new System.Drawing.Point(165, 48);
			this.numericUpDownModifyStartValueY.Maximum = new System.Decimal(new int[] {
																						   65535,
																						   0,
																						   0,
																						   0});
			this.numericUpDownModifyStartValueY.Name = "numericUpDownModifyStartValueY";
			this.numericUpDownModifyStartValueY.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyStartValueY.TabIndex = 6;
			this.numericUpDownModifyStartValueY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownModifyStartIndexY
			// 
			this.numericUpDownModifyStartIndexY.Location = new System.Drawing.Point(11, 48);
			this.numericUpDownModifyStartIndexY.Maximum = new System.Decimal(new int[] {
																						   114688,
																						   0,
																						   0,
																						   0});
			this.numericUpDownModifyStartIndexY.Name = "numericUpDownModifyStartIndexY";
			this.numericUpDownModifyStartIndexY.Size = new System.Drawing.Size(72, 20);
			this.numericUpDownModifyStartIndexY.TabIndex = 4;
			this.numericUpDownModifyStartIndexY.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// labelLineTriggerDuration
			// 
			this.labelLineTriggerDuration.Location = new System.Drawing.Point(598, 368);
			this.labelLineTriggerDuration.Name = "labelLineTriggerDuration";
			this.labelLineTriggerDuration.Size = new System.Drawing.Size(168, 23);
			this.labelLineTriggerDuration.TabIndex = 39;
			this.labelLineTriggerDuration.Text = "Line Trigger Duration (clock)";
			// 
			// labelLineTriggerMethod
			// 
			this.labelLineTriggerMethod.Location = new System.Drawing.Point(598, 392);
			this.labelLineTriggerMethod.Name = "labelLineTriggerMethod";
			this.labelLineTriggerMethod.Size = new System.Drawing.Size(168, 23);
			this.labelLineTriggerMethod.TabIndex = 42;
			this.labelLineTriggerMethod.Text = "Line Trigger Method";
			// 
			// labelGalvoTableFlyback
			// 
			this.labelGalvoTableFlyback.AutoSize = true;
			this.labelGalvoTableFlyback.Location = new System.Drawing.Point(598, 416);
			this.labelGalvoTableFlyback.Name = "labelGalvoTableFlyback";
			this.labelGalvoTableFlyback.Size = new System.Drawing.Size(44, 13);
			this.labelGalvoTableFlyback.TabIndex = 45;
			this.labelGalvoTableFlyback.Text = "Flyback";
			// 
			// buttonGalvoTableFlybackApply
			// 
			this.buttonGalvoTableFlybackApply.Location = new System.Drawing.Point(910, 415);
			this.buttonGalvoTableFlybackApply.Name = "buttonGalvoTableFlybackApply";
			this.buttonGalvoTableFlybackApply.Size = new System.Drawing.Size(75, 23);
			this.buttonGalvoTableFlybackApply.TabIndex = 47;
			this.buttonGalvoTableFlybackApply.Text = "Apply";
			this.buttonGalvoTableFlybackApply.UseVisualStyleBackColor = true;
			this.buttonGalvoTableFlybackApply.Click += new System.EventHandler(this.buttonGalvoTableFlybackApply_Click);
			// 
			// labelGalvoTableNumber
			// 
			this.labelGalvoTableNumber.AutoSize = true;
			this.labelGalvoTableNumber.Location = new System.Drawing.Point(598, 6);
			this.labelGalvoTableNumber.Name = "labelGalvoTableNumber";
			this.labelGalvoTableNumber.Size = new System.Drawing.Size(105, 13);
			this.labelGalvoTableNumber.TabIndex = 0;
			this.labelGalvoTableNumber.Text = "Galvo Table Number";
			// 
			// numericUpDownGalvoTableNumber
			// 
			this.numericUpDownGalvoTableNumber.Location = new System.Drawing.Point(910, 7);
			this.numericUpDownGalvoTableNumber.Maximum = new System.Decimal(new int[] {
																						  5,
																						  0,
																						  0,
																						  0});
			this.numericUpDownGalvoTableNumber.Minimum = new System.Decimal(new int[] {
																						  1,
																						  0,
																						  0,
																						  0});
			this.numericUpDownGalvoTableNumber.Name = "numericUpDownGalvoTableNumber";
			this.numericUpDownGalvoTableNumber.Size = new System.Drawing.Size(78, 20);
			this.numericUpDownGalvoTableNumber.TabIndex = 1;
			this.numericUpDownGalvoTableNumber.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownGalvoTableNumber.Value = new System.Decimal(new int[] {
																						1,
																						0,
																						0,
																						0});
			this.numericUpDownGalvoTableNumber.ValueChanged += new System.EventHandler(this.numericUpDownGalvoTableNumber_ValueChanged);
			// 
			// buttonGalvoTableNumber
			// 
			this.buttonGalvoTableNumber.Location = new System.Drawing.Point(910, 84);
			this.buttonGalvoTableNumber.Name = "buttonGalvoTableNumber";
			this.buttonGalvoTableNumber.Size = new System.Drawing.Size(75, 23);
			this.buttonGalvoTableNumber.TabIndex = 8;
			this.buttonGalvoTableNumber.Text = "Apply";
			this.buttonGalvoTableNumber.UseVisualStyleBackColor = true;
			this.buttonGalvoTableNumber.Click += new System.EventHandler(this.buttonGalvoTableNumber_Click);
			// 
			// numericUpDownGalvoTableLengthMax0
			// 
			this.numericUpDownGalvoTableLengthMax0.Increment = new System.Decimal(new int[] {
																								32,
																								0,
																								0,
																								0});
			this.numericUpDownGalvoTableLengthMax0.Location = new System.Drawing.Point(598, 52);
			this.numericUpDownGalvoTableLengthMax0.Maximum = new System.Decimal(new int[] {
																							  229376,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax0.Minimum = new System.Decimal(new int[] {
																							  32,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax0.Name = "numericUpDownGalvoTableLengthMax0";
			this.numericUpDownGalvoTableLengthMax0.Size = new System.Drawing.Size(78, 20);
			this.numericUpDownGalvoTableLengthMax0.TabIndex = 3;
			this.numericUpDownGalvoTableLengthMax0.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownGalvoTableLengthMax0.Value = new System.Decimal(new int[] {
																							32,
																							0,
																							0,
																							0});
			this.numericUpDownGalvoTableLengthMax0.ValueChanged += new System.EventHandler(this.numericUpDownGalvoTableLengthMax0_ValueChanged);
			// 
			// numericUpDownGalvoTableLengthMax1
			// 
			this.numericUpDownGalvoTableLengthMax1.Increment = new System.Decimal(new int[] {
																								32,
																								0,
																								0,
																								0});
			this.numericUpDownGalvoTableLengthMax1.Location = new System.Drawing.Point(676, 52);
			this.numericUpDownGalvoTableLengthMax1.Maximum = new System.Decimal(new int[] {
																							  229376,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax1.Minimum = new System.Decimal(new int[] {
																							  32,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax1.Name = "numericUpDownGalvoTableLengthMax1";
			this.numericUpDownGalvoTableLengthMax1.Size = new System.Drawing.Size(78, 20);
			this.numericUpDownGalvoTableLengthMax1.TabIndex = 4;
			this.numericUpDownGalvoTableLengthMax1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownGalvoTableLengthMax1.Value = new System.Decimal(new int[] {
																							32,
																							0,
																							0,
																							0});
			this.numericUpDownGalvoTableLengthMax1.ValueChanged += new System.EventHandler(this.numericUpDownGalvoTableLengthMax1_ValueChanged);
			// 
			// numericUpDownGalvoTableLengthMax2
			// 
			this.numericUpDownGalvoTableLengthMax2.Increment = new System.Decimal(new int[] {
																								32,
																								0,
																								0,
																								0});
			this.numericUpDownGalvoTableLengthMax2.Location = new System.Drawing.Point(754, 52);
			this.numericUpDownGalvoTableLengthMax2.Maximum = new System.Decimal(new int[] {
																							  229376,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax2.Minimum = new System.Decimal(new int[] {
																							  32,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax2.Name = "numericUpDownGalvoTableLengthMax2";
			this.numericUpDownGalvoTableLengthMax2.Size = new System.Drawing.Size(78, 20);
			this.numericUpDownGalvoTableLengthMax2.TabIndex = 5;
			this.numericUpDownGalvoTableLengthMax2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownGalvoTableLengthMax2.Value = new System.Decimal(new int[] {
																							32,
																							0,
																							0,
																							0});
			this.numericUpDownGalvoTableLengthMax2.ValueChanged += new System.EventHandler(this.numericUpDownGalvoTableLengthMax2_ValueChanged);
			// 
			// numericUpDownGalvoTableLengthMax3
			// 
			this.numericUpDownGalvoTableLengthMax3.Increment = new System.Decimal(new int[] {
																								32,
																								0,
																								0,
																								0});
			this.numericUpDownGalvoTableLengthMax3.Location = new System.Drawing.Point(832, 52);
			this.numericUpDownGalvoTableLengthMax3.Maximum = new System.Decimal(new int[] {
																							  229376,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax3.Minimum = new System.Decimal(new int[] {
																							  32,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax3.Name = "numericUpDownGalvoTableLengthMax3";
			this.numericUpDownGalvoTableLengthMax3.Size = new System.Drawing.Size(78, 20);
			this.numericUpDownGalvoTableLengthMax3.TabIndex = 6;
			this.numericUpDownGalvoTableLengthMax3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownGalvoTableLengthMax3.Value = new System.Decimal(new int[] {
																							32,
																							0,
																							0,
																							0});
			this.numericUpDownGalvoTableLengthMax3.ValueChanged += new System.EventHandler(this.numericUpDownGalvoTableLengthMax3_ValueChanged);
			// 
			// numericUpDownGalvoTableLengthMax4
			// 
			this.numericUpDownGalvoTableLengthMax4.Increment = new System.Decimal(new int[] {
																								32,
																								0,
																								0,
																								0});
			this.numericUpDownGalvoTableLengthMax4.Location = new System.Drawing.Point(910, 52);
			this.numericUpDownGalvoTableLengthMax4.Maximum = new System.Decimal(new int[] {
																							  229376,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax4.Minimum = new System.Decimal(new int[] {
																							  32,
																							  0,
																							  0,
																							  0});
			this.numericUpDownGalvoTableLengthMax4.Name = "numericUpDownGalvoTableLengthMax4";
			this.numericUpDownGalvoTableLengthMax4.Size = new System.Drawing.Size(78, 20);
			this.numericUpDownGalvoTableLengthMax4.TabIndex = 7;
			this.numericUpDownGalvoTableLengthMax4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownGalvoTableLengthMax4.Value = new System.Decimal(new int[] {
																							32,
																							0,
																							0,
																							0});
			this.numericUpDownGalvoTableLengthMax4.ValueChanged += new System.EventHandler(this.numericUpDownGalvoTableLengthMax4_ValueChanged);
			// 
			// labelGalvoTableLengthMax
			// 
			this.labelGalvoTableLengthMax.AutoSize = true;
			this.labelGalvoTableLengthMax.Location = new System.Drawing.Point(598, 29);
			this.labelGalvoTableLengthMax.Name = "labelGalvoTableLengthMax";
			this.labelGalvoTableLengthMax.Size = new System.Drawing.Size(148, 13);
			this.labelGalvoTableLengthMax.TabIndex = 2;
			this.labelGalvoTableLengthMax.Text = "Galvo Table Maximum Length";
			// 
			// FormGalvoParametersOCT
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(1006, 645);
			this.Controls.Add(this.labelGalvoTableLengthMax);
			this.Controls.Add(this.numericUpDownGalvoTableLengthMax4);
			this.Controls.Add(this.numericUpDownGalvoTableLengthMax3);
			this.Controls.Add(this.numericUpDownGalvoTableLengthMax2);
			this.Controls.Add(this.numericUpDownGalvoTableLengthMax1);
			this.Controls.Add(this.numericUpDownGalvoTableLengthMax0);
			this.Controls.Add(this.buttonGalvoTableNumber);
			this.Controls.Add(this.numericUpDownGalvoTableNumber);
			this.Controls.Add(this.labelGalvoTableNumber);
			this.Controls.Add(this.buttonGalvoTableFlybackApply);
			this.Controls.Add(this.comboBoxGalvoTableFlyback);
			this.Controls.Add(this.labelGalvoTableFlyback);
			this.Controls.Add(this.buttonLineTriggerMethodApply);
			this.Controls.Add(this.numericUpDownLineTriggerMethod);
			this.Controls.Add(this.labelLineTriggerMethod);
			this.Controls.Add(this.buttonLineTriggerDurationApply);
			this.Controls.Add(this.numericUpDownLineTriggerDuration);
			this.Controls.Add(this.labelLineTriggerDuration);
			this.Controls.Add(this.buttonReset);
			this.Controls.Add(this.groupBoxModifyPositionY);
			this.Controls.Add(this.groupBoxModifyPositionX);
			this.Controls.Add(this.buttonTableIndexActivate);
			this.Controls.Add(this.buttonLineTriggerDelayApply);
			this.Controls.Add(this.numericUpDownLineTriggerDelay);
			this.Controls.Add(this.labelLineTriggerDelay);
			this.Controls.Add(this.buttonLineTriggerPeriodApply);
			this.Controls.Add(this.numericUpDownLineTriggerPeriod);
			this.Controls.Add(this.labelLineTriggerPeriod);
			this.Controls.Add(this.buttonNumExecutionsApply);
			this.Controls.Add(this.numericUpDownNumExecutions);
			this.Controls.Add(this.labelNumExecutions);
			this.Controls.Add(this.buttonDefaultPositionYApply);
			this.Controls.Add(this.numericUpDownDefaultPositionY);
			this.Controls.Add(this.labelDefaultPositionY);
			this.Controls.Add(this.buttonDefaultPositionXApply);
			this.Controls.Add(this.numericUpDownDefaultPositionX);
			this.Controls.Add(this.labelDefaultPositionX);
			this.Controls.Add(this.buttonGalvoOffsetYApply);
			this.Controls.Add(this.numericUpDownGalvoOffsetY);
			this.Controls.Add(this.labelGalvoOffsetY);
			this.Controls.Add(this.buttonGalvoOffsetXApply);
			this.Controls.Add(this.numericUpDownGalvoOffsetX);
			this.Controls.Add(this.labelGalvoOffsetX);
			this.Controls.Add(this.buttonTableRepeatStartIndexApply);
			this.Controls.Add(this.numericUpDownTableRepeatStartIndex);
			this.Controls.Add(this.buttonTableLengthApply);
			this.Controls.Add(this.numericUpDownTableLength);
			this.Controls.Add(this.labelTableLength);
			this.Controls.Add(this.labelTableRepeatStartIndex);
			this.Controls.Add(this.dataGrid);
			this.Controls.Add(this.labelTableIndex);
			this.Controls.Add(this.numericUpDownTableIndex);
			this.Controls.Add(this.buttonUpload);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonSave);
			this.Controls.Add(this.buttonLoad);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "FormGalvoParametersOCT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = ".";
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.dataGrid)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownTableRepeatStartIndex)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoOffsetX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoOffsetY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDefaultPositionX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDefaultPositionY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownNumExecutions)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerPeriod)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerDelay)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerDuration)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLineTriggerMethod)).EndInit();
			this.groupBoxModifyPositionX.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyEndValueX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyLengthX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartValueX)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartIndexX)).EndInit();
			this.groupBoxModifyPositionY.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyEndValueY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyLengthY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartValueY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownModifyStartIndexY)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableNumber)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax3)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownGalvoTableLengthMax4)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Our stuffs

		/// <summary>
		/// Writes an edited grid row back to the hardware. When that row starts a frame, it also
		/// spreads the row's reconstruct, background and flip flags to the following frameHeight
		/// entries. Example: with frameHeight 1024, ticking REC on a frame-start row 2048 sets REC
		/// on entries 2048 to 3071, and the grid rows for that range are then reloaded.
		/// </summary>
		private void RowChanged(object sender, DataRowChangeEventArgs e)
		{
			// The wait cursor covers the per-entry hardware calls, which can number a full frame.
			Cursor = Cursors.WaitCursor;

			// Column 0 is the read-only Entry column, so the row's key gives the table position to
			// write.
			uint						row		= Convert.ToUInt32(e.Row[0]);												// get new row
			CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry	entry	= new CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry();	// reconstruct new entry

			// Columns are read by position in the order InitDataGrid adds them: xPos, yPos, SOF,
			// SOFB, REC, BGND, HFLIP.
			entry.xPosition		= Convert.ToUInt16(e.Row[1]);
			entry.yPosition		= Convert.ToUInt16(e.Row[2]);
			entry.startOfFrame	= Convert.ToBoolean(e.Row[3]);
			entry.startOfFlyback= Convert.ToBoolean(e.Row[4]);
			entry.doReconstruct	= Convert.ToBoolean(e.Row[5]);
			entry.doBackground	= Convert.ToBoolean(e.Row[6]);
			entry.doHorzFlip	= Convert.ToBoolean(e.Row[7]);

			// A failed write only shows a message; the grid keeps the edited value, so grid and
			// hardware can then disagree.
			if(!Frodo.OCT.SetGalvoTableEntry(tableIndex, row, entry))
			{
				MessageBox.Show("Unable to set galvo table entry");
			}

			// Copied out because entry is overwritten by each GetGalvoTableEntry call in the loop
			// below.
			bool doReconstruct	= entry.doReconstruct;	// remember reconstruct flag
			bool doBackground	= entry.doBackground;	// remember background flag
			bool doHorzFlip		= entry.doHorzFlip;		// remember horizontal flip flag

			// change all entries of current frame
			if(entry.startOfFrame)
			{
				// Starts at the edited row itself, which already holds the flags, and stops at the
				// first failed read or write; the grid is still refreshed for the full frame
				// either way.
				for(uint i = row; i < row + frameHeight; ++i)
				{
					if(!Frodo.OCT.GetGalvoTableEntry(tableIndex, i, ref entry))
					{
						MessageBox.Show("Unable to get galvo table entry");
						break;
					}
					entry.doReconstruct	= doReconstruct;
					entry.doBackground	= doBackground;
					entry.doHorzFlip	= doHorzFlip;
					if(!Frodo.OCT.SetGalvoTableEntry(tableIndex, i, entry))
					{
						MessageBox.Show("Unable to set galvo table entry");
						break;
					}
				}
				// The grid holds copies, so rows changed on the hardware in the loop must be
				// reloaded to show the new flags.
				UpdateDataGrid(row, (uint) frameHeight);	// update data grid
			}

			Cursor = Cursors.Default;
		}

		/// <summary>
		/// Asks the frontend to reset the galvo scan index; it does not touch the table entries or
		/// the grid.
		/// </summary>
		private void buttonReset_Click(object sender, System.EventArgs e)
		{
			if(!Frodo.OCT.ResetGalvoTableScanIndex())
			{
				MessageBox.Show("Unable to reset galvo table scan index");
			}
		}


		/// <summary>
		/// Loads a file into the table chosen in the index spinner. It then reads back the new
		/// length and repeat start and rebuilds the grid. Each failure shows a message and returns
		/// before any field or spinner is changed.
		/// </summary>
		private void buttonLoad_Click(object sender, System.EventArgs e)
		{
			if(openFileDialog.ShowDialog() == DialogResult.OK)
			{
				uint		newLength = 0, newTableRepeatStartIndex = 0;
				uint		index	= (uint) numericUpDownTableIndex.Value;
				
				// Repaints the form after the file dialog closes, so the area under it is redrawn
				// before the load blocks the UI thread.
				Update();

				if(!Frodo.OCT.LoadGalvoTable(openFileDialog.FileName, index))
				{
					MessageBox.Show("Unable to load galvo table");
					return;
				}
				if(!Frodo.OCT.GetGalvoTableLength(index, ref newLength))
				{
					MessageBox.Show("Unable to retrieve galvo table length");
					return;
				}
				if(!Frodo.OCT.GetGalvoTableRepeatStartIndex(index, ref newTableRepeatStartIndex))
				{
					MessageBox.Show("Unable to retrieve galvo table repeat start index");
					return;
				}

				tableLength						= newLength;
				tableRepeatStartIndex			= newTableRepeatStartIndex;
				// Writing these spinners raises their ValueChanged handlers, which leaves the
				// length and repeat start Apply buttons enabled after a load.
				numericUpDownTableLength.Value	= newLength;
				numericUpDownTableRepeatStartIndex.Value = newTableRepeatStartIndex;

				InitDataGrid(index);
			}
		}

		/// <summary>
		/// Saves the table named by tableIndex, which the index spinner handler keeps equal to the
		/// spinner value.
		/// </summary>
		private void buttonSave_Click(object sender, System.EventArgs e)
		{
			if(saveFileDialog.ShowDialog() == DialogResult.OK)
			{
				Update();
				Cursor = Cursors.WaitCursor;
				if(!Frodo.OCT.SaveGalvoTable(saveFileDialog.FileName, tableIndex))
				{
					MessageBox.Show("Unable to save galvo table");
				}
				Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Uploads the table shown in the index spinner; grid edits are already written entry by
		/// entry, and this call sends the table as a whole.
		/// </summary>
		private void buttonUpload_Click(object sender, System.EventArgs e)
		{
			uint index = (uint) numericUpDownTableIndex.Value;
			if(!Frodo.OCT.UploadGalvoTable(index))
			{
				MessageBox.Show("Unable to upload galvo table");
			}
		}

		/// <summary>
		/// Runs the X pass and then the Y pass; each is a full read-modify-write over the table,
		/// and a failure in X does not stop Y from running.
		/// </summary>
		private void ModifyGalvoTable()
		{
			ModifyGalvoTablePositionX();
			ModifyGalvoTablePositionY();
		}

		/// <summary>
		/// Reloads rows startIndex to startIndex + length - 1 from the hardware into the existing
		/// data table, matching them by the Entry primary key. Example: UpdateDataGrid(1024, 1024)
		/// refreshes rows 1024 to 2047 and leaves the others untouched.
		/// </summary>
		private void UpdateDataGrid(uint startIndex, uint length)
		{
			// Get selected table data
			CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry	entry = new CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry();

			// Reset data grid, remove RowChanged eventHandler
			dataGrid.DataSource = null;
			// Detaching RowChanged is needed so that rows loaded from the hardware are not written
			// straight back to it, which would recurse through RowChanged.
			dataTable.RowChanged -= new DataRowChangeEventHandler(RowChanged);
			// Commits any pending grid edit before loading, so LoadDataRow works on an unchanged
			// row state.
			dataTable.AcceptChanges();

			// Update data table
			dataTable.BeginLoadData();
			// One buffer serves every row; columns follow the InitDataGrid order.
			object[] dataRow = new object[8];
			for(uint i = startIndex; i < startIndex + length; ++i)
			{
				if(!Frodo.OCT.GetGalvoTableEntry(tableIndex, i, ref entry))
				{
					MessageBox.Show("Unable to get galvo table entry");
					break;
				}
				dataRow[0] = i;
				dataRow[1] = entry.xPosition;
				dataRow[2] = entry.yPosition;
				dataRow[3] = entry.startOfFrame;
				dataRow[4] = entry.startOfFlyback;
				dataRow[5] = entry.doReconstruct;
				dataRow[6] = entry.doBackground;
				dataRow[7] = entry.doHorzFlip;
				// With a primary key set, LoadDataRow updates the row whose Entry matches
				// dataRow[0] or adds it if none does, and true accepts the change at once.
				dataTable.LoadDataRow(dataRow, true);
			}
			// EndLoadData re-enables the constraints and indexes that BeginLoadData suspended, and
			// AcceptChanges leaves every row unchanged.
			dataTable.EndLoadData();
			dataTable.AcceptChanges();

			// Reset event handler
			dataTable.RowChanged += new DataRowChangeEventHandler(RowChanged);
			// Rebinding last shows the reloaded rows; the handler is attached again before this,
			// so edits made in the grid after the refresh reach the hardware.
			dataGrid.DataSource = dataTable;
		}

		/// <summary>
		/// Builds a fresh data table with one row per entry of the given table, styles the grid
		/// columns and binds it. The parameter hides the tableIndex field, so the rows come from
		/// the argument; RowChanged later writes edits to the field's table.
		/// </summary>
		private void InitDataGrid(uint tableIndex)
		{
			Cursor	= Cursors.WaitCursor;

			// Create new data table
			dataTable = new System.Data.DataTable("MyDataTable");
			System.Data.DataColumn[] primaryKey;

			// Add required columns
			System.Data.DataColumn dataColumn;
			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Int32");
			dataColumn.ColumnName = "Entry";
			dataColumn.Caption = "Entry";
			dataColumn.ReadOnly = true;
			dataColumn.Unique = true;
			// Entry is unique and read-only and becomes the primary key, which UpdateDataGrid
			// relies on to find rows with LoadDataRow.
			primaryKey = new System.Data.DataColumn[1] {dataColumn};
			dataTable.Columns.Add(dataColumn);

			// Positions are Int32 columns holding ushort values; RowChanged narrows them back with
			// Convert.ToUInt16, so a typed value above 65535 or below 0 throws there.
			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Int32");
			dataColumn.ColumnName = "xPos";
			dataColumn.Caption = "xPos";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			dataTable.Columns.Add(dataColumn);

			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Int32");
			dataColumn.ColumnName = "yPos";
			dataColumn.Caption = "yPos";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			dataTable.Columns.Add(dataColumn);

			// The five Boolean columns hold the flags in the same order they are stored on the
			// entry.
			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Boolean");
			dataColumn.ColumnName = "SOF";
			dataColumn.Caption = "SOF";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			dataTable.Columns.Add(dataColumn);

			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Boolean");
			dataColumn.ColumnName = "SOFB";
			dataColumn.Caption = "SOFB";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			dataTable.Columns.Add(dataColumn);

			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Boolean");
			dataColumn.ColumnName = "REC";
			dataColumn.Caption = "REC";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			dataTable.Columns.Add(dataColumn);

			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Boolean");
			dataColumn.ColumnName = "BGND";
			dataColumn.Caption = "BGND";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			dataTable.Columns.Add(dataColumn);

			dataColumn = new System.Data.DataColumn();
			dataColumn.DataType = System.Type.GetType("System.Boolean");
			dataColumn.ColumnName = "HFLIP";
			dataColumn.Caption = "HFLIP";
			dataColumn.ReadOnly = false;
			dataColumn.Unique = false;
			dataTable.Columns.Add(dataColumn);

			// Setting primary key
			dataTable.PrimaryKey = primaryKey;

			// Initialize data grid table style

			System.Windows.Forms.DataGridTableStyle myDataTableStyle = new System.Windows.Forms.DataGridTableStyle();
			// The style applies only when MappingName equals the data table's name, "MyDataTable"
			// above.
			myDataTableStyle.MappingName = "MyDataTable";

			// now set the display attributes of the columns

			dataGrid.ResetBindings();
			// Clearing first is needed because the grid rejects a second table style with the same
			// mapping name on the next call.
			dataGrid.TableStyles.Clear();

			// Entry is read-only in the grid as well as in the table, so the key cannot be edited.
			System.Windows.Forms.DataGridTextBoxColumn entryColStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			entryColStyle.MappingName = "Entry";
			entryColStyle.HeaderText ="Entry";
			entryColStyle.ReadOnly = true;
			entryColStyle.Alignment = HorizontalAlignment.Center;
			myDataTableStyle.GridColumnStyles.Add(entryColStyle);
 
			System.Windows.Forms.DataGridTextBoxColumn xposColStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			xposColStyle.MappingName = "xPos";
			xposColStyle.HeaderText ="xPos";
			xposColStyle.ReadOnly = false;
			xposColStyle.Alignment = HorizontalAlignment.Center;
			myDataTableStyle.GridColumnStyles.Add(xposColStyle);

			System.Windows.Forms.DataGridTextBoxColumn yposColStyle = new System.Windows.Forms.DataGridTextBoxColumn();
			yposColStyle.MappingName = "yPos";
			yposColStyle.HeaderText ="yPos";
			yposColStyle.ReadOnly = false;
			yposColStyle.Alignment = HorizontalAlignment.Center;
			myDataTableStyle.GridColumnStyles.Add(yposColStyle);

			// AllowNull false turns each flag cell into a two-state check box, so RowChanged never
			// receives a DBNull flag.
			System.Windows.Forms.DataGridBoolColumn sofColStyle = new System.Windows.Forms.DataGridBoolColumn();
			sofColStyle.MappingName = "SOF";
			sofColStyle.HeaderText ="SOF";
			sofColStyle.AllowNull = false;
			sofColStyle.ReadOnly = false;
			sofColStyle.Alignment = HorizontalAlignment.Center;
			myDataTableStyle.GridColumnStyles.Add(sofColStyle);

			System.Windows.Forms.DataGridBoolColumn sofbColStyle = new System.Windows.Forms.DataGridBoolColumn();
			sofbColStyle.MappingName = "SOFB";
			sofbColStyle.HeaderText ="SOFB";
			sofbColStyle.AllowNull = false;
			sofbColStyle.ReadOnly = false;
			sofbColStyle.Alignment = HorizontalAlignment.Center;
			myDataTableStyle.GridColumnStyles.Add(sofbColStyle);

			System.Windows.Forms.DataGridBoolColumn recColStyle = new System.Windows.Forms.DataGridBoolColumn();
			recColStyle.MappingName = "REC";
			recColStyle.HeaderText ="REC";
			recColStyle.AllowNull = false;
			recColStyle.ReadOnly = false;
			recColStyle.Alignment = HorizontalAlignment.Center;
			myDataTableStyle.GridColumnStyles.Add(recColStyle);

			System.Windows.Forms.DataGridBoolColumn bgndColStyle = new System.Windows.Forms.DataGridBoolColumn();
			bgndColStyle.MappingName = "BGND";
			bgndColStyle.HeaderText ="BGND";
			bgndColStyle.AllowNull = false;
			bgndColStyle.ReadOnly = false;
			bgndColStyle.Alignment = HorizontalAlignment.Center;
			myDataTableStyle.GridColumnStyles.Add(bgndColStyle);

			System.Windows.Forms.DataGridBoolColumn hflipColStyle = new System.Windows.Forms.DataGridBoolColumn();
			hflipColStyle.MappingName = "HFLIP";
			hflipColStyle.HeaderText ="HFLIP";
			hflipColStyle.AllowNull = false;
			hflipColStyle.ReadOnly = false;
			hflipColStyle.Alignment = HorizontalAlignment.Center;
			myDataTableStyle.GridColumnStyles.Add(hflipColStyle);

			dataGrid.TableStyles.Add(myDataTableStyle);

			// BeginLoadData suspends notifications and constraint checks while the rows are added.
			dataTable.BeginLoadData();
			CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry	entry = new CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry();
			System.Data.DataRow		dataRow;

			uint	length = 0;
			// An unreadable length gives an empty grid rather than stopping the form.
			if(!Frodo.OCT.GetGalvoTableLength(tableIndex, ref length))
			{
				MessageBox.Show("Unable to get galvo table length");
				length = 0;
			}
			// A failed read stops the loop, so the grid shows only the entries read before it.
			for(uint i = 0; i < length; ++i)
			{
				if(!Frodo.OCT.GetGalvoTableEntry(tableIndex, i, ref entry))
				{
					MessageBox.Show("Unable to get galvo table entry");
					break;
				}
				dataRow					= dataTable.NewRow();
				// Each row is filled inside BeginEdit and EndEdit before it is added, so the row
				// is complete when it joins the table.
				dataRow.BeginEdit();
				dataRow[0]				= i;
				dataRow[1]				= entry.xPosition;
				dataRow[2]				= entry.yPosition;
				dataRow[3]				= entry.startOfFrame;
				dataRow[4]				= entry.startOfFlyback;
				dataRow[5]				= entry.doReconstruct;
				dataRow[6]				= entry.doBackground;
				dataRow[7]				= entry.doHorzFlip;
				dataRow.EndEdit();
				dataTable.Rows.Add(dataRow);
			}
			dataTable.EndLoadData();
			// The grid is bound once the rows are in, since a grid bound before BeginLoadData keeps
			// the row count it saw then.
			dataGrid.DataSource = dataTable;

			// Event handler after dataTable is fully set -> to limit itterations
			dataTable.RowChanged += new DataRowChangeEventHandler(RowChanged);

			// The cursor is reset here; any failure above only shows a message, so this line is
			// always reached.
			Cursor	= Cursors.Default;
		}


		// Update value stored
		private void numericUpDownTableIndex_ValueChanged(object sender, System.EventArgs e)
		{
			// Switches the grid to another table. If the length or repeat start cannot be read,
			// the spinner is set back to tableIndex, which raises this handler again for the
			// former table.
			uint		index	= (uint) numericUpDownTableIndex.Value;

			// retrieve new data and check
			if(!Frodo.OCT.GetGalvoTableLength(index, ref tableLength))
			{
				MessageBox.Show("Unable to get galvo table length");
				numericUpDownTableIndex.Value = tableIndex;		// restore former value
				return;
			}
			if(!Frodo.OCT.GetGalvoTableRepeatStartIndex(index, ref tableRepeatStartIndex))
			{
				MessageBox.Show("Unable to get galvo table repeat start index");
				numericUpDownTableIndex.Value = tableIndex;		// restore former value
				return;
			}

			// update index
			tableIndex = index;

			// init data
			InitDataGrid(index);
			// Assigning these spinners enables their Apply buttons through ValueChanged, so the
			// two buttons are disabled after the assignments rather than before.
			numericUpDownTableLength.Value			= tableLength;
			numericUpDownTableRepeatStartIndex.Value= tableRepeatStartIndex;
			// Activate is offered only for a table that is not already active.
			buttonTableIndexActivate.Enabled		= index != tableIndexActive;
			buttonTableLengthApply.Enabled			= false;
			buttonTableRepeatStartIndexApply.Enabled= false;
		}

		/// <summary>
		/// Makes the shown table active and records it, so switching back to this index keeps
		/// Activate disabled.
		/// </summary>
		private void buttonTableIndexActivate_Click(object sender, System.EventArgs e)
		{
			if(!Frodo.OCT.SetGalvoTableActive(tableIndex))
			{
				MessageBox.Show("Unable to activate galvo table");
			}
			else
			{
				tableIndexActive = tableIndex;
				buttonTableIndexActivate.Enabled = false;
			}
		}

		/// <summary>
		/// Typing into the spinner counts as an edit even before the value commits, so Apply
		/// becomes available at once.
		/// </summary>
		private void numericUpDownTableLength_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonTableLengthApply.Enabled = true;
		}

		private void numericUpDownTableLength_ValueChanged(object sender, System.EventArgs e)
		{
			buttonTableLengthApply.Enabled = true;
		}

		/// <summary>
		/// Resets the frame flags of every entry of a table while keeping its positions. Every
		/// entry at a multiple of frameHeight starts a frame and a flyback, the first frame is
		/// background and the rest reconstruct. It keeps the table's repeat start if it still fits
		/// and then uploads the table. Example: frameHeight 1024, length 4096 gives frame starts 0,
		/// 1024, 2048 and 3072, background on 0 to 1023 and reconstruct on 1024 to 4095.
		/// </summary>
		private void InitGalvoTable(uint tableIndex)
		{
			CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry	entry	= new CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry();
			uint	length = 0;

			// get galvo length
			if(!Frodo.OCT.GetGalvoTableLength(tableIndex, ref length))
			{
				MessageBox.Show("Unable to get galvo table length");
				return;
			}

			// init galvo entry
			for(uint i = 0; i < length; ++i)
			{
				if(!Frodo.OCT.GetGalvoTableEntry(tableIndex, i, ref entry))
				{
					MessageBox.Show("Unable to set galvo table entry");
					break;
				}

				// Frame start and flyback start fall on the same entries, every frameHeight
				// entries counting from 0.
				entry.startOfFrame		= (i % frameHeight) == 0;
				entry.startOfFlyback	= (i % frameHeight) == 0;

				// The two flags are complementary: each entry is either background (first frame)
				// or reconstruct (later frames), never both.
				entry.doBackground		= i < frameHeight;
				entry.doReconstruct		= i >= frameHeight;
				entry.doHorzFlip		= false;
						
				if(!Frodo.OCT.SetGalvoTableEntry(tableIndex, i, entry))
				{
					MessageBox.Show("Unable to set galvo table entry");
					break;
				}
			}

			// each table keeps its own repeat start index, not the one of the table shown
			uint repeatStartIndex = 0;
			if(!Frodo.OCT.GetGalvoTableRepeatStartIndex(tableIndex, ref repeatStartIndex))
			{
				MessageBox.Show("Unable to get galvo table repeat start index");
			}

			// check repeat start index position
			if(repeatStartIndex >= length)
			{
				repeatStartIndex = 0;
			}

			// init repeat start index
			if(!Frodo.OCT.SetGalvoTableRepeatStartIndex(tableIndex, repeatStartIndex))
			{
				MessageBox.Show("Unable to get galvo table repeat start index");
			}

			// upload galvo table
			if(!Frodo.OCT.UploadGalvoTable(tableIndex))
			{
				MessageBox.Show("Unable to upload galvo table");
			}
		}

		/// <summary>
		/// Applies a new length to the shown table. On success it resets that table's flags,
		/// rereads every setting and rebuilds the grid. On failure the spinner goes back to the
		/// stored length.
		/// </summary>
		private void buttonTableLengthApply_Click(object sender, System.EventArgs e)
		{
			uint	newLength	= (uint) numericUpDownTableLength.Value;

			if(!Frodo.OCT.SetGalvoTableLength(tableIndex, newLength))
			{
				MessageBox.Show("Unable to set galvo table length");
				numericUpDownTableLength.Value = tableLength;		// restore former value
			}
			else
			{
				tableLength = newLength;							// update table length

				// The order matters: flags are reset and uploaded first, InitGalvoTableUI then
				// rereads the ranges that depend on the new length, and InitDataGrid runs last so
				// the grid shows the edited table rather than the active one InitGalvoTableUI
				// loads.
				InitGalvoTable(tableIndex);
				InitGalvoTableUI();
				InitDataGrid(tableIndex);
			}
			// The button is disabled after both outcomes; restoring the spinner on failure would
			// otherwise leave it enabled through ValueChanged.
			buttonTableLengthApply.Enabled = false;
		}

		private void numericUpDownNumExecutions_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonNumExecutionsApply.Enabled = true;
		}

		private void numericUpDownNumExecutions_ValueChanged(object sender, System.EventArgs e)
		{
			buttonNumExecutionsApply.Enabled = true;
		}

		/// <summary>
		/// Only a successful write updates the stored count; on failure the spinner keeps the
		/// rejected value.
		/// </summary>
		private void buttonNumExecutionsApply_Click(object sender, System.EventArgs e)
		{
			uint newExecutions = (uint) numericUpDownNumExecutions.Value;
			if(!Frodo.OCT.SetGalvoTableNumExecutions(newExecutions))
			{
				MessageBox.Show("Unable to set number of executions");
			}
			else
			{
				numExecutions = newExecutions;
			}
			buttonNumExecutionsApply.Enabled = false;
		}

		/// <summary>
		/// Rewrites X positions over the chosen range, then reloads just that range of grid rows
		/// from the hardware.
		/// </summary>
		private void buttonModifyPositionX_Click(object sender, System.EventArgs e)
		{
			ModifyGalvoTablePositionX();
			UpdateDataGrid(Convert.ToUInt32(numericUpDownModifyStartIndexX.Value), Convert.ToUInt32(numericUpDownModifyLengthX.Value));
		}

		/// <summary>
		/// Builds an X ramp over [start, start + length) from the X group's spinners. It reads and
		/// writes every entry of the table and stops at the first failed call, leaving earlier
		/// entries already written.
		/// </summary>
		private void ModifyGalvoTablePositionX()
		{
			// Spinner ranges bound these values: start and length fit the table and both values
			// lie in 0 to 65535.
			int			start			= Convert.ToInt32(numericUpDownModifyStartIndexX.Value);
			int			length			= Convert.ToInt32(numericUpDownModifyLengthX.Value);
			int			startValue		= Convert.ToInt32(numericUpDownModifyStartValueX.Value);
			int			endValue		= Convert.ToInt32(numericUpDownModifyEndValueX.Value);
			CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry	entry			= new CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry();
			long		scannerPosition;

			for(uint i = 0; i < tableLength; ++i)
			{
				if(!Frodo.OCT.GetGalvoTableEntry(tableIndex, i, ref entry))
				{
					MessageBox.Show("Unable to set galvo table entry");
					return;
				}
				// Only entries inside [start, start + length) are changed; every other entry is read
				// and written back unchanged, so the whole table is rewritten on each call.
				if(i >= start && i < start + length)
				{
					scannerPosition = startValue;
					// With a length of 1 the divisor length - 1 would be zero, so a single entry
					// just takes startValue.
					if(length > 1)
					{
						// Linear interpolation across the range: entry i gets startValue + (i -
						// start) * (endValue - startValue) / (length - 1), so the first entry is
						// startValue and the last is endValue. Example: start 0, length 5, 0 to
						// 1000 gives 0, 250, 500, 750, 1000. The product is taken in long so a
						// length up to 229376 times a span up to 65535 cannot overflow int.
						scannerPosition += ((long) (i - start) * (long) (endValue - startValue)) / (long) (length - 1);
					}
					// The interpolated value always lies between startValue and endValue, both in
					// 0 to 65535, so the ushort cast does not wrap.
					entry.xPosition = (UInt16) scannerPosition;
				}
				if(!Frodo.OCT.SetGalvoTableEntry(tableIndex, i, entry))
				{
					MessageBox.Show("Unable to set galvo table entry");
					return;
				}
			}
		}

		/// <summary>
		/// Y counterpart of the X Modify button: ramp the range, then refresh those grid rows.
		/// </summary>
		private void buttonModifyPositionY_Click(object sender, System.EventArgs e)
		{
			ModifyGalvoTablePositionY();
			UpdateDataGrid(Convert.ToUInt32(numericUpDownModifyStartIndexY.Value), Convert.ToUInt32(numericUpDownModifyLengthY.Value));
		}

		/// <summary>
		/// Same read-modify-write pass as for X, over [start, start + length), changing only
		/// yPosition.
		/// </summary>
		private void ModifyGalvoTablePositionY()
		{
			int			start			= Convert.ToInt32(numericUpDownModifyStartIndexY.Value);
			int			length			= Convert.ToInt32(numericUpDownModifyLengthY.Value);
			int			startValue		= Convert.ToInt32(numericUpDownModifyStartValueY.Value);
			int			endValue		= Convert.ToInt32(numericUpDownModifyEndValueY.Value);
			CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry	entry			= new CZM.Sdoct.Coreco.Api.FrodoOCT.GalvoTableEntry();
			long		scannerPosition;

			for(uint i = 0; i < tableLength; ++i)
			{
				if(!Frodo.OCT.GetGalvoTableEntry(tableIndex, i, ref entry))
				{
					MessageBox.Show("Unable to set galvo table entry");
					return;
				}
				if(i >= start && i < start + length)
				{
					scannerPosition = startValue;
					if(length > 1)
					{
						// Same interpolation as for X: entry i gets startValue + (i - start) *
						// (endValue - startValue) / (length - 1), worked in long. Example: start
						// 1024, length 3, 0 to 2048 gives 0, 1024, 2048 for entries 1024 to 1026.
						scannerPosition += ((long) (i - start) * (long) (endValue - startValue)) / (long) (length - 1);
					}
					// As for X, the result lies between the two end values, so it fits a ushort.
					entry.yPosition = (UInt16) scannerPosition;
				}
				if(!Frodo.OCT.SetGalvoTableEntry(tableIndex, i, entry))
				{
					MessageBox.Show("Unable to set galvo table entry");
					return;
				}
			}
		}

		private void numericUpDownTableRepeatStartIndex_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonTableRepeatStartIndexApply.Enabled = true;
		}

		private void numericUpDownTableRepeatStartIndex_ValueChanged(object sender, System.EventArgs e)
		{
			buttonTableRepeatStartIndexApply.Enabled = true;
		}

		/// <summary>
		/// Writes the repeat start of the shown table; on failure the spinner is put back to the
		/// stored value and the button disabled after it.
		/// </summary>
		private void buttonTableRepeatStartIndexApply_Click(object sender, System.EventArgs e)
		{			
			uint newTableRepeatStartIndex = (uint) numericUpDownTableRepeatStartIndex.Value;
			if(!Frodo.OCT.SetGalvoTableRepeatStartIndex(tableIndex, newTableRepeatStartIndex))
			{
				MessageBox.Show("Unable to set galvo table repeat start index");
				numericUpDownTableRepeatStartIndex.Value = this.tableRepeatStartIndex;	// restore value
			}
			else
			{
				this.tableRepeatStartIndex = newTableRepeatStartIndex;					// update repeat start point
			}
			buttonTableRepeatStartIndexApply.Enabled = false;
		}

		private void numericUpDownGalvoOffsetX_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonGalvoOffsetXApply.Enabled = true;
        }

		private void numericUpDownGalvoOffsetX_ValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoOffsetXApply.Enabled = true;
		}

		/// <summary>
		/// Sends the new X with the stored Y, because the frontend call sets both offsets together.
		/// </summary>
		private void buttonGalvoOffsetXApply_Click(object sender, System.EventArgs e)
		{
			int newOffsetX = Convert.ToInt32(numericUpDownGalvoOffsetX.Value);
			if(!Frodo.OCT.SetGalvoTableOffset(newOffsetX, galvoOffsetY))
			{
				MessageBox.Show("Unable to set galvo offset x");
			}
			else
			{
				galvoOffsetX = newOffsetX;
			}
			buttonGalvoOffsetXApply.Enabled = false;
		}

		private void numericUpDownGalvoOffsetY_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonGalvoOffsetYApply.Enabled = true;
		}

		private void numericUpDownGalvoOffsetY_ValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoOffsetYApply.Enabled = true;
		}

		/// <summary>
		/// Sends the stored X with the new Y, so an X change not yet applied is not sent along.
		/// </summary>
		private void buttonGalvoOffsetYApply_Click(object sender, System.EventArgs e)
		{
			int newOffsetY = Convert.ToInt32(numericUpDownGalvoOffsetY.Value);
			if(!Frodo.OCT.SetGalvoTableOffset(galvoOffsetX, newOffsetY))
			{
				MessageBox.Show("Unable to set galvo offset y");
			}
			else
			{
				galvoOffsetY = newOffsetY;
			}
			buttonGalvoOffsetYApply.Enabled = false;
		}

		/// <summary>
		/// This spinner is wired to KeyDown rather than KeyPress, so keys that produce no
		/// character, such as arrows, also enable Apply.
		/// </summary>
		private void numericUpDownDefaultPositionX_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			buttonDefaultPositionXApply.Enabled = true;
		}

		private void numericUpDownDefaultPositionX_ValueChanged(object sender, System.EventArgs e)
		{
			buttonDefaultPositionXApply.Enabled = true;
		}

		/// <summary>
		/// Sends the new X default with the stored Y default, and records X only when the write
		/// succeeds.
		/// </summary>
		private void buttonDefaultPositionXApply_Click(object sender, System.EventArgs e)
		{
			ushort newDefaultPositionX = (ushort) numericUpDownDefaultPositionX.Value;
			if(!Frodo.OCT.SetGalvoTableDefaultPosition(newDefaultPositionX, defaultPositionY))
			{
				MessageBox.Show("Unable to set galvo default position x");
			}
			else
			{
				defaultPositionX = newDefaultPositionX;
			}
			buttonDefaultPositionXApply.Enabled = false;
		}

		private void numericUpDownDefaultPositionY_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonDefaultPositionYApply.Enabled = true;
		}

		private void numericUpDownDefaultPositionY_ValueChanged(object sender, System.EventArgs e)
		{
			buttonDefaultPositionYApply.Enabled = true;
		}

		/// <summary>
		/// Sends the stored X default with the new Y default.
		/// </summary>
		private void buttonDefaultPositionYApply_Click(object sender, System.EventArgs e)
		{
			ushort newDefaultPositionY = (ushort) numericUpDownDefaultPositionY.Value;
			if(!Frodo.OCT.SetGalvoTableDefaultPosition(defaultPositionX, newDefaultPositionY))
			{
				MessageBox.Show("Unable to set galvo default position y");
			}
			else
			{
				defaultPositionY = newDefaultPositionY;
			}
			buttonDefaultPositionYApply.Enabled = false;
		}

		private void numericUpDownLineTriggerPeriod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonLineTriggerPeriodApply.Enabled = true;
		}

		private void numericUpDownLineTriggerPeriod_ValueChanged(object sender, System.EventArgs e)
		{
			buttonLineTriggerPeriodApply.Enabled = true;
		}

		/// <summary>
		/// The spinner range keeps the value between 3583 and 65535, so the ushort cast preserves
		/// it.
		/// </summary>
		private void buttonLineTriggerPeriodApply_Click(object sender, System.EventArgs e)
		{
			ushort newLineTriggerPeriod = (ushort) numericUpDownLineTriggerPeriod.Value;
			if(!Frodo.OCT.SetLineTriggerPeriod(newLineTriggerPeriod))
			{
				MessageBox.Show("Unable to set line trigger period");
			}
			else
			{
				lineTriggerPeriod = newLineTriggerPeriod;
			}
			buttonLineTriggerPeriodApply.Enabled = false;
		}

		private void numericUpDownLineTriggerDelay_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonLineTriggerDelayApply.Enabled = true;
		}

		private void numericUpDownLineTriggerDelay_ValueChanged(object sender, System.EventArgs e)
		{
			buttonLineTriggerDelayApply.Enabled = true;
		}

		private void buttonLineTriggerDelayApply_Click(object sender, System.EventArgs e)
		{
			ushort newLineTriggerDelay = (ushort) numericUpDownLineTriggerDelay.Value;
			if(!Frodo.OCT.SetLineTriggerDelay(newLineTriggerDelay))
			{
				MessageBox.Show("Unable to set line trigger delay");
			}
			else
			{
				lineTriggerDelay = newLineTriggerDelay;
			}
			buttonLineTriggerDelayApply.Enabled = false;
		}

		/// <summary>
		/// Unlike the other Apply handlers this one lacks the Apply suffix in its name, but the
		/// designer wires it to the duration Apply button.
		/// </summary>
		private void buttonLineTriggerDuration_Click(object sender, System.EventArgs e)
		{
			ushort newLineTriggerDuration = (ushort) numericUpDownLineTriggerDuration.Value;
			if(!Frodo.OCT.SetLineTriggerDuration(newLineTriggerDuration))
			{
				MessageBox.Show("Unable to set line trigger duration");
			}
			else
			{
				lineTriggerDuration = newLineTriggerDuration;
			}
			buttonLineTriggerDurationApply.Enabled = false;
		}

		private void numericUpDownLineTriggerDuration_ValueChanged(object sender, System.EventArgs e)
		{
			buttonLineTriggerDurationApply.Enabled = true;
		}

		private void numericUpDownLineTriggerDuration_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonLineTriggerDurationApply.Enabled = true;
		}

		/// <summary>
		/// The spinner allows only 0 or 1, which is the value sent.
		/// </summary>
		private void buttonLineTriggerMethodApply_Click(object sender, System.EventArgs e)
		{
			ushort newLineTriggerMethod = (ushort) numericUpDownLineTriggerMethod.Value;
			if(!Frodo.OCT.SetLineTriggerMethod(newLineTriggerMethod))
			{
				MessageBox.Show("Unable to set line trigger method");
			}
			else
			{
				lineTriggerMethod = newLineTriggerMethod;
			}
			buttonLineTriggerMethodApply.Enabled = false;
		}

		private void numericUpDownLineTriggerMethod_ValueChanged(object sender, System.EventArgs e)
		{
			buttonLineTriggerMethodApply.Enabled = true;
		}

		private void numericUpDownLineTriggerMethod_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
		{
			buttonLineTriggerMethodApply.Enabled = true;
		}

		private void comboBoxGalvoTableFlyback_SelectedValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoTableFlybackApply.Enabled = true;
		}

		/// <summary>
		/// Index 0 is the "Enable" item, so the flag sent is true only for that choice.
		/// </summary>
		private void buttonGalvoTableFlybackApply_Click(object sender, System.EventArgs e)
		{
			Frodo.OCT.EnableGalvoTableFlyback(comboBoxGalvoTableFlyback.SelectedIndex == 0);
			buttonGalvoTableFlybackApply.Enabled = false;
		}

		/// <summary>
		/// Reallocates the galvo tables with the chosen count and per-slot maximum lengths, then
		/// resets each table's flags and rereads the form. All five maximum lengths are sent,
		/// including those of disabled slots. A rejected call returns before any table is touched.
		/// </summary>
		private void buttonGalvoTableNumber_Click(object sender, System.EventArgs e)
		{
			uint		num;
			uint[]	maxLength	= new uint[5];
			num					= Convert.ToUInt32(numericUpDownGalvoTableNumber.Value);
			maxLength[0]		= Convert.ToUInt32(numericUpDownGalvoTableLengthMax0.Value);
			maxLength[1]		= Convert.ToUInt32(numericUpDownGalvoTableLengthMax1.Value);
			maxLength[2]		= Convert.ToUInt32(numericUpDownGalvoTableLengthMax2.Value);
			maxLength[3]		= Convert.ToUInt32(numericUpDownGalvoTableLengthMax3.Value);
			maxLength[4]		= Convert.ToUInt32(numericUpDownGalvoTableLengthMax4.Value);

			if(!Frodo.OCT.SetGalvoTableNumber(num, maxLength))
			{
				MessageBox.Show("Unable to set number of galvo tables and their maximum length");
				return;
			}

			// init tables from scratch
			for(uint i = 0; i < num; ++i)
			{
				InitGalvoTable(i);
			}

			// re-init UI
			InitGalvoTableUI();
			
			// invalidate button
			buttonGalvoTableNumber.Enabled = false;
		}

		/// <summary>
		/// Enables one maximum-length spinner per table in the count; with n equal to 2, slots 0
		/// and 1 are editable and 2 to 4 are disabled.
		/// </summary>
		private void numericUpDownGalvoTableNumber_ValueChanged(object sender, System.EventArgs e)
		{
			uint n	= Convert.ToUInt32(numericUpDownGalvoTableNumber.Value);
			numericUpDownGalvoTableLengthMax0.Enabled	= (n >= 1);
			numericUpDownGalvoTableLengthMax1.Enabled	= (n >= 2);
			numericUpDownGalvoTableLengthMax2.Enabled	= (n >= 3);
			numericUpDownGalvoTableLengthMax3.Enabled	= (n >= 4);
			numericUpDownGalvoTableLengthMax4.Enabled	= (n >= 5);
			buttonGalvoTableNumber.Enabled				= true;
		}

		private void numericUpDownGalvoTableLengthMax0_ValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoTableNumber.Enabled = true;
		}

		private void numericUpDownGalvoTableLengthMax1_ValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoTableNumber.Enabled = true;
		}

		private void numericUpDownGalvoTableLengthMax2_ValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoTableNumber.Enabled = true;
		}

		private void numericUpDownGalvoTableLengthMax3_ValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoTableNumber.Enabled = true;
		}

		private void numericUpDownGalvoTableLengthMax4_ValueChanged(object sender, System.EventArgs e)
		{
			buttonGalvoTableNumber.Enabled = true;
		}

		#endregion
	}
}
