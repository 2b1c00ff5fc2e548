/*
 * Dialog for reading and writing a block of 32-bit values and a single register through a Frodo
 * object. The memory block is shown in an editable two-column grid bound to a DataTable, and
 * memValues is the buffer shared between that grid and the Frodo read and write calls. Changing
 * the length rebuilds both the buffer and the rows, so the two keep the same count. Every offset,
 * length, index and value is parsed from the hexadecimal text of its NumericUpDown, and a parse
 * error or a false return from Frodo is reported in a message box.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using System.Data;

namespace AlbeVik
{
    /// <summary>
    /// Represents a Dialog Box for Reading/Writing memory.
    /// </summary>
    public class FormReadWriteRegMem : System.Windows.Forms.Form
    {
		private System.Windows.Forms.DataGrid dataGridMem;
		private System.Windows.Forms.Button buttonReadMemory;
		private System.Windows.Forms.Label labelMemOffset;
		private System.Windows.Forms.Label labelMemLength;
		private System.Windows.Forms.Button buttonWriteMemory;
		private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.GroupBox groupBoxMemory;
		private System.Windows.Forms.NumericUpDown numericUpDownMemOffset;
		private System.Windows.Forms.NumericUpDown numericUpDownMemLength;
		private System.Windows.Forms.Label labelRegValue;
		private System.Windows.Forms.Label labelRegIndex;
		private System.Windows.Forms.Button buttonWriteRegister;
		private System.Windows.Forms.Button buttonReadRegister;
		private System.Windows.Forms.NumericUpDown numericUpDownRegIndex;
		private System.Windows.Forms.NumericUpDown numericUpDownRegValue;
		private System.Windows.Forms.GroupBox groupBoxRegister;

		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Kept for the life of the dialog; every button handler calls through it.
		/// </summary>
		private Frodo Frodo;
		/// <summary>
		/// Bound to dataGridMem; row x holds the offset and value for memValues[x].
		/// </summary>
		private DataTable tableMem;
		/// <summary>
		/// Its length always equals the number of rows in tableMem, which GetValues relies on when
		/// it reads one row per element.
		/// </summary>
		private uint[] memValues;

        /// <summary>
        /// Initialise a FormReadWriteRegMem
        /// </summary>
        /// <param name="Frodo">reference to Frodo object</param>
        public FormReadWriteRegMem(ref Frodo Frodo)
        {
            // Required for Win Form Designer Support
            InitializeComponent();

			this.Frodo = Frodo; 

			// create memory table
			tableMem = new DataTable();
			DataRow rowMem;
			
			// Create new DataColumn, set DataType, ColumnName and Add to DataTable.
			DataColumn columnOffset = new DataColumn();
			columnOffset.DataType = System.Type.GetType("System.UInt32");
			columnOffset.ColumnName = "Offset";
			columnOffset.Caption = "Offset";
			columnOffset.ReadOnly = true;
			columnOffset.Unique = false;
			tableMem.Columns.Add(columnOffset);

			// Create second column.
			DataColumn columnValue = new DataColumn();
			columnValue.DataType = System.Type.GetType("System.UInt32");
			columnValue.ColumnName = "Value";
			columnValue.Caption = "Value";
			columnValue.ReadOnly = false;
			columnValue.Unique = false;
			// Add the Column to the DataColumnCollection.
			tableMem.Columns.Add(columnValue);

			// The control shows hexadecimal, so its text must be parsed as hex: the default of 128
			// appears as "80" and parses back to 128 rows.
			uint totalMemValues = uint.Parse(numericUpDownMemLength.Text, System.Globalization.NumberStyles.HexNumber);
			for(uint x = 0; x < totalMemValues; x++)
			{
				rowMem = tableMem.NewRow();
				rowMem[0] =	0;
				rowMem[1] =	0;
				tableMem.Rows.Add(rowMem);
			}

			// Matches the 128 placeholder rows above, so a Write before any Read sends zeros.
			memValues = new uint[totalMemValues];

			// Stops the grid from appending rows, which would break the row-to-buffer alignment.
			tableMem.DefaultView.AllowNew = false;

			dataGridMem.DataSource = tableMem;

			// set column formats
			DataGridTableStyle MytableStyle = new DataGridTableStyle();
			DataGridTextBoxColumn offsetStyle = new DataGridTextBoxColumn();
			offsetStyle.MappingName="Offset";
			offsetStyle.HeaderText="Offset";
			// X8 shows each UInt32 as eight hex digits, e.g. 255 as 000000FF.
			offsetStyle.Format = "X8";
			offsetStyle.ReadOnly=true;
			offsetStyle.Alignment = HorizontalAlignment.Center;
			MytableStyle.GridColumnStyles.Add(offsetStyle);
			DataGridTextBoxColumn valueStyle = new DataGridTextBoxColumn();
			valueStyle.MappingName="Value";
			valueStyle.HeaderText="Value";
			valueStyle.Format = "X8";
			valueStyle.ReadOnly=false;
			valueStyle.Alignment = HorizontalAlignment.Center;
			MytableStyle.GridColumnStyles.Add(valueStyle);
			dataGridMem.TableStyles.Clear();
			dataGridMem.TableStyles.Add(MytableStyle);
			
        }
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Only a managed dispose releases the designer container; the base call always runs.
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
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.dataGridMem = new System.Windows.Forms.DataGrid();
			this.buttonReadMemory = new System.Windows.Forms.Button();
			this.labelMemOffset = new System.Windows.Forms.Label();
			this.labelMemLength = new System.Windows.Forms.Label();
			this.groupBoxMemory = new System.Windows.Forms.GroupBox();
			this.numericUpDownMemLength = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMemOffset = new System.Windows.Forms.NumericUpDown();
			this.buttonWriteMemory = new System.Windows.Forms.Button();
			this.groupBoxRegister = new System.Windows.Forms.GroupBox();
			this.numericUpDownRegValue = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownRegIndex = new System.Windows.Forms.NumericUpDown();
			this.buttonWriteRegister = new System.Windows.Forms.Button();
			this.labelRegValue = new System.Windows.Forms.Label();
			this.labelRegIndex = new System.Windows.Forms.Label();
			this.buttonReadRegister = new System.Windows.Forms.Button();
			this.buttonClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridMem)).BeginInit();
			this.groupBoxMemory.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMemLength)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMemOffset)).BeginInit();
			this.groupBoxRegister.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegValue)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegIndex)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridMem
			// 
			this.dataGridMem.CaptionVisible = false;
			this.dataGridMem.DataMember = "";
			this.dataGridMem.HeaderForeColor = System.Drawing.SystemColors.ControlText;
			this.dataGridMem.Location = new System.Drawing.Point(232, 16);
			this.dataGridMem.Name = "dataGridMem";
			this.dataGridMem.Size = new System.Drawing.Size(208, 120);
			this.dataGridMem.TabIndex = 6;
			// 
			// buttonReadMemory
			// 
			this.buttonReadMemory.Location = new System.Drawing.Point(24, 112);
			this.buttonReadMemory.Name = "buttonReadMemory";
			this.buttonReadMemory.Size = new System.Drawing.Size(75, 23);
			this.buttonReadMemory.TabIndex = 4;
			this.buttonReadMemory.Text = "&Read";
			this.buttonReadMemory.Click += new System.EventHandler(this.buttonReadMemory_Click);
			// 
			// labelMemOffset
			// 
			this.labelMemOffset.Location = new System.Drawing.Point(16, 32);
			this.labelMemOffset.Name = "labelMemOffset";
			this.labelMemOffset.Size = new System.Drawing.Size(48, 23);
			this.labelMemOffset.TabIndex = 0;
			this.labelMemOffset.Text = "Offset";
			// 
			// labelMemLength
			// 
			this.labelMemLength.Location = new System.Drawing.Point(16, 64);
			this.labelMemLength.Name = "labelMemLength";
			this.labelMemLength.Size = new System.Drawing.Size(48, 23);
			this.labelMemLength.TabIndex = 2;
			this.labelMemLength.Text = "Length";
			this.groupBoxMemory.Controls.Add(this.numericUpDownMemLength);
			this.groupBoxMemory.Controls.Add(this.numericUpDownMemOffset);
			this.groupBoxMemory.Controls.Add(this.buttonWriteMemory);
			this.groupBoxMemory.Controls.Add(this.labelMemLength);
			this.groupBoxMemory.Controls.Add(this.labelMemOffset);
			this.groupBoxMemory.Controls.Add(this.buttonReadMemory);
			this.groupBoxMemory.Controls.Add(this.dataGridMem);
			this.groupBoxMemory.Location = new System.Drawing.Point(16, 8);
			this.groupBoxMemory.Name = "groupBoxMemory";
			this.groupBoxMemory.Size = new System.Drawing.Size(456, 152);
			this.groupBoxMemory.TabIndex = 0;
			this.groupBoxMemory.TabStop = false;
			this.groupBoxMemory.Text = "Read/Write Memory";
			// 
			// numericUpDownMemLength
			// 
			this.numericUpDownMemLength.Hexadecimal = true;
			this.numericUpDownMemLength.Increment = new System.Decimal(new int[] {
																					  128,
																					  0,
																					  0,
																					  0});
			this.numericUpDownMemLength.Location = new System.Drawing.Point(88, 64);
			this.numericUpDownMemLength.Maximum = new System.Decimal(new int[] {
																				   1024,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMemLength.Minimum = new System.Decimal(new int[] {
																				   128,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMemLength.Name = "numericUpDownMemLength";
			this.numericUpDownMemLength.Size = new System.Drawing.Size(120, 20);
			this.numericUpDownMemLength.TabIndex = 3;
			this.numericUpDownMemLength.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.numericUpDownMemLength.Value = new System.Decimal(new int[] {
																				 128,
																				 0,
																				 0,
																				 0});
			this.numericUpDownMemLength.Validated += new System.EventHandler(this.numericUpDownMemLength_Validated);
			// 
			// numericUpDownMemOffset
			// 
			this.numericUpDownMemOffset.Hexadecimal = true;
			this.numericUpDownMemOffset.Increment = new System.Decimal(new int[] {
																					 4,
																					 0,
																					 0,
																					 0});
			this.numericUpDownMemOffset.Location = new System.Drawing.Point(88, 32);
			this.numericUpDownMemOffset.Maximum = new System.Decimal(new int[] {
																				   -1,
																				   0,
																				   0,
																				   0});
			this.numericUpDownMemOffset.Name = "numericUpDownMemOffset";
			this.numericUpDownMemOffset.Size = new System.Drawing.Size(120, 20);
			this.numericUpDownMemOffset.TabIndex = 1;
			this.numericUpDownMemOffset.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// buttonWriteMemory
			// 
			this.buttonWriteMemory.Location = new System.Drawing.Point(128, 112);
			this.buttonWriteMemory.Name = "buttonWriteMemory";
			this.buttonWriteMemory.Size = new System.Drawing.Size(75, 23);
			this.buttonWriteMemory.TabIndex = 5;
			this.buttonWriteMemory.Text = "&Write";
			this.buttonWriteMemory.Click += new System.EventHandler(this.buttonWriteMemory_Click);
			// 
			// groupBoxRegister
			// 
			this.groupBoxRegister.Controls.Add(this.numericUpDownRegValue);
			this.groupBoxRegister.Controls.Add(this.numericUpDownRegIndex);
			this.groupBoxRegister.Controls.Add(this.buttonWriteRegister);
			this.groupBoxRegister.Controls.Add(this.labelRegValue);
			this.groupBoxRegister.Controls.Add(this.labelRegIndex);
			this.groupBoxRegister.Controls.Add(this.buttonReadRegister);
			this.groupBoxRegister.Location = new System.Drawing.Point(16, 168);
			this.groupBoxRegister.Name = "groupBoxRegister";
			this.groupBoxRegister.Size = new System.Drawing.Size(456, 152);
			this.groupBoxRegister.TabIndex = 1;
			this.groupBoxRegister.TabStop = false;
			this.groupBoxRegister.Text = "Read/Write Register";
			// 
			// numericUpDownRegValue
			// 
			this.numericUpDownRegValue.Hexadecimal = true;
			this.numericUpDownRegValue.Location = new System.Drawing.Point(88, 72);
			this.numericUpDownRegValue.Maximum = new System.Decimal(new int[] {
																				  -1,
																				  0,
																				  0,
																				  0});
			this.numericUpDownRegValue.Name = "numericUpDownRegValue";
			this.numericUpDownRegValue.Size = new System.Drawing.Size(120, 20);
			this.numericUpDownRegValue.TabIndex = 3;
			this.numericUpDownRegValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// numericUpDownRegIndex
			// 
			this.numericUpDownRegIndex.Hexadecimal = true;
			this.numericUpDownRegIndex.Increment = new System.Decimal(new int[] {
																					4,
																					0,
																					0,
																					0});
			this.numericUpDownRegIndex.Location = new System.Drawing.Point(88, 32);
			this.numericUpDownRegIndex.Maximum = new System.Decimal(new int[] {
																				  -1,
																				  0,
																				  0,
																				  0});
			this.numericUpDownRegIndex.Name = "numericUpDownRegIndex";
			this.numericUpDownRegIndex.Size = new System.Drawing.Size(120, 20);
			this.numericUpDownRegIndex.TabIndex = 1;
			this.numericUpDownRegIndex.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			// 
			// buttonWriteRegister
			// 
			this.buttonWriteRegister.Location = new System.Drawing.Point(128, 112);
			this.buttonWriteRegister.Name = "buttonWriteRegister";
			this.buttonWriteRegister.Size = new System.Drawing.Size(75, 23);
			this.buttonWriteRegister.TabIndex = 5;
			this.buttonWriteRegister.Text = "&Write";
			this.buttonWriteRegister.Click += new System.EventHandler(this.buttonWriteRegister_Click);
			// 
			// labelRegValue
			// 
			this.labelRegValue.Location = new System.Drawing.Point(16, 72);
			this.labelRegValue.Name = "labelRegValue";
			this.labelRegValue.Size = new System.Drawing.Size(48, 23);
			this.labelRegValue.TabIndex = 2;
			this.labelRegValue.Text = "Value";
			// 
			// labelRegIndex
			// 
			this.labelRegIndex.Location = new System.Drawing.Point(16, 32);
			this.labelRegIndex.Name = "labelRegIndex";
			this.labelRegIndex.Size = new System.Drawing.Size(48, 23);
			this.labelRegIndex.TabIndex = 0;
			this.labelRegIndex.Text = "Index";
			// 
			// buttonReadRegister
			// 
			this.buttonReadRegister.Location = new System.Drawing.Point(24, 112);
			this.buttonReadRegister.Name = "buttonReadRegister";
			this.buttonReadRegister.Size = new System.Drawing.Size(75, 23);
			this.buttonReadRegister.TabIndex = 4;
			this.buttonReadRegister.Text = "&Read";
			this.buttonReadRegister.Click += new System.EventHandler(this.buttonReadRegister_Click);
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(392, 328);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 2;
			this.buttonClose.Text = "&Close";
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormReadWriteRegMem
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(480, 360);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.groupBoxRegister);
			this.Controls.Add(this.groupBoxMemory);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormReadWriteRegMem";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "Read/Write Register/Memory";
			((System.ComponentModel.ISupportInitialize)(this.dataGridMem)).EndInit();
			this.groupBoxMemory.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMemLength)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMemOffset)).EndInit();
			this.groupBoxRegister.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegValue)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRegIndex)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Reads length values starting at offset into memValues and shows them in the grid.
		/// </summary>
		private void buttonReadMemory_Click(object sender, System.EventArgs e)
		{
			uint offset, length;


			// get user data
			try
			{
				offset = uint.Parse(numericUpDownMemOffset.Text, System.Globalization.NumberStyles.HexNumber);
				length = uint.Parse(numericUpDownMemLength.Text, System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Either memory offset or length is invalid:\n '" + ex.Message + "'");
				return;
			}
			
			// length counts 32-bit values, so four times it is passed (0x80 values gives 512).
			// memValues was sized to length by the length handler.
			if(!Frodo.ReadMemory(length*4, offset, memValues))
			{
				MessageBox.Show("Unable to read memory");
				return;
			}

			// Runs only on success, so a failed read leaves the previous grid contents in place.
			ShowValues(ref dataGridMem, offset, memValues);
		}

		/// <summary>
		/// Copies the grid's Value column into memValues and writes it at the given offset.
		/// </summary>
		private void buttonWriteMemory_Click(object sender, System.EventArgs e)
		{
			uint offset, length;

			// get user data
			try
			{
				offset = uint.Parse(numericUpDownMemOffset.Text, System.Globalization.NumberStyles.HexNumber);
				length = uint.Parse(numericUpDownMemLength.Text, System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Either memory offset or length is invalid:\n '" + ex.Message + "'");
				return;
			}
			

			// get values from data grid
			GetValues(ref dataGridMem, memValues);

			// write memory
			if(!Frodo.WriteMemory(length*4, offset, memValues))
			{
				MessageBox.Show("Unable to write memory");
			}

		}

		private void buttonReadRegister_Click(object sender, System.EventArgs e)
		{
			uint index, value = 0;


			// get user data
			try
			{
				// The value field stays 0 until ReadRegister fills it through the ref parameter.
				index = uint.Parse(numericUpDownRegIndex.Text, System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Register index is invalid:\n '" + ex.Message + "'");
				return;
			}

			// read register
			if(!Frodo.ReadRegister(index, ref value))
			{
				MessageBox.Show("Unable to read register");
				return;
			}

			// display register value
			numericUpDownRegValue.Value = value;


		}

		/// <summary>
		/// Writes the Value field to the register at Index. Both fields are read as hex.
		/// </summary>
		private void buttonWriteRegister_Click(object sender, System.EventArgs e)
		{
			uint index, value;

			// get user data
			try
			{
				index = uint.Parse(numericUpDownRegIndex.Text, System.Globalization.NumberStyles.HexNumber);
				value = uint.Parse(numericUpDownRegValue.Text, System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Either register index or value is invalid:\n '" + ex.Message + "'");
				return;
			}

			// write register
			if(!Frodo.WriteRegister(index, value))
			{
				MessageBox.Show("Unable to write register");
			}
		}
	
		/// <summary>
		/// Fill buffer with values from data grid
		/// </summary>
		private void GetValues(ref DataGrid dataGrid, uint[] values)
		{
			// The DataSource is always tableMem, set in the constructor.
			DataTable tabel = (DataTable)dataGrid.DataSource;
			DataRow rowMem; 

			for(int x = 0; x <values.Length; x++)
			{
				rowMem = tabel.Rows[x];
				
				// The Value column is typed UInt32, so the boxed cell unboxes straight to uint.
				values[x] = (uint) rowMem[1];
			}
		}

		/// <summary>
		/// Fill data grid with values from buffer
		/// </summary>
		private void ShowValues(ref DataGrid dataGrid, uint offset, uint[] values)
		{
			// Rows are rebuilt rather than edited in place, so the grid's row count follows
			// values.Length.
			DataTable tabel = (DataTable)dataGrid.DataSource;

			tabel.Rows.Clear();

			DataRow rowMem; 

			for(uint x = 0; x <values.Length; x++)
			{
				rowMem = tabel.NewRow();
				// The offset column adds the element index to the start offset, e.g. offset 0x10
				// gives 0x10, 0x11, 0x12 for the first three rows.
				rowMem[0] = x+offset;
				rowMem[1] = values[x];

				tabel.Rows.Add(rowMem);
			}

		}

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Runs when the length field loses focus after a valid edit. It resizes the buffer and
		/// redraws the grid.
		/// </summary>
		private void numericUpDownMemLength_Validated(object sender, System.EventArgs e)
		{
			uint offset, length;

			// get user data
			try
			{
				offset = uint.Parse(numericUpDownMemOffset.Text, System.Globalization.NumberStyles.HexNumber);
				length = uint.Parse(numericUpDownMemLength.Text, System.Globalization.NumberStyles.HexNumber);
			}
			catch(Exception ex)
			{
				MessageBox.Show("Either memory offset or length is invalid:\n '" + ex.Message + "'");
				return;
			}
			
			// The new array is all zeros, so any values shown or edited before the change are
			// dropped from the grid.
			memValues = new uint[length];

			ShowValues(ref dataGridMem, offset, memValues);

		}

    }
}
