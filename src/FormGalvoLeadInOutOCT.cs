/*
 * Shows the galvo lead-in and lead-out sample arrays read from Frodo.OCT in two read-only grids,
 * and lets the user switch each one on or off. The constructor builds a two-column table for each
 * grid through InitDataGrid, then sets the checkboxes from the current enable state. When that
 * state is true, setting Checked raises CheckedChanged, and the handler writes the same value back
 * to Frodo.OCT. The arrays are read only once, at construction, and are not refreshed.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;

namespace AlbeVik
{
	/// <summary>
	/// Summary description for FormGalvoLeadInOutOCT.
	/// </summary>
	public class FormGalvoLeadInOutOCT : System.Windows.Forms.Form
	{
		// ---------------------------------------------------------------------
		#region Member Data

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// The field has the same name as its type. It is set in the constructor before
		/// InitDataGrid reads from it.
		/// </summary>
		Frodo				Frodo;

		private System.Windows.Forms.GroupBox groupBoxGalvoLeadIn;
		private System.Windows.Forms.CheckBox checkBoxEnableGalvoLeadIn;
		private System.Windows.Forms.DataGridView dataGridViewGalvoLeadIn;
		private System.Data.DataTable dataTableGalvoLeadIn;
		private System.Windows.Forms.GroupBox groupBoxGalvoLeadOut;
		private System.Windows.Forms.CheckBox checkBoxEnableGalvoLeadOut;
		private System.Windows.Forms.DataGridView dataGridViewGalvoLeadOut;
		private System.Data.DataTable dataTableGalvoLeadOut;
		private System.Windows.Forms.Button buttonClose;

		#endregion


		// ---------------------------------------------------------------------
		#region Constructors


		public FormGalvoLeadInOutOCT(ref Frodo Frodo)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.Frodo = Frodo;

			// The tables are created here rather than by the designer, because InitDataGrid adds
			// their columns.
			dataTableGalvoLeadIn = new System.Data.DataTable("dataTableGalvoLeadIn");
			InitDataGrid(ref dataGridViewGalvoLeadIn, ref dataTableGalvoLeadIn);

			dataTableGalvoLeadOut = new System.Data.DataTable("dataTableGalvoLeadOut");
			InitDataGrid(ref dataGridViewGalvoLeadOut, ref dataTableGalvoLeadOut);

			// These assignments come after the grids are filled, so any handler they trigger runs
			// on a fully built form.
			checkBoxEnableGalvoLeadIn.Checked		= Frodo.OCT.IsGalvoLeadInEnabled();
			checkBoxEnableGalvoLeadOut.Checked		= Frodo.OCT.IsGalvoLeadOutEnabled();
		}

		#endregion


		// ---------------------------------------------------------------------
		#region Member Functions

		void InitDataGrid(ref DataGridView dataGridView, ref System.Data.DataTable dataTable)
		{
			// The wait cursor covers the hardware reads below and is restored at the end of the
			// method.
			this.Cursor	= Cursors.WaitCursor;

			// Create an array for DataColumn objects.
			System.Data.DataColumn[] tableKeys = new System.Data.DataColumn[1];
				 
			// Create new DataColumn, set DataType, 
			// ColumnName and add to DataTable.    
			System.Data.DataColumn column = new System.Data.DataColumn();
			// Index holds the row position 0..n-1. It is unique and serves as the primary key.
			column.DataType		= System.Type.GetType("System.Int32");
			column.ColumnName	= "Index";
			column.Caption		= "Index";
			column.ReadOnly		= true;
			column.Unique		= true;
			tableKeys[0]		= column;
			dataTable.Columns.Add(column);

			column				= new System.Data.DataColumn();
			// Value holds the sample as preformatted text rather than as a number, so the grid
			// shows a fixed number of digits.
			column.DataType		= System.Type.GetType("System.String");
			column.ColumnName	= "Value";
			column.Caption		= "Value";
			column.ReadOnly		= true;
			column.Unique		= false;
			dataTable.Columns.Add(column);

			dataTable.PrimaryKey	= tableKeys;

			// Bind the dataTable to the dataGridView control.
			dataGridView.ResetBindings();
			dataGridView.DataSource	= dataTable;

			// BeginLoadData suspends notifications and index upkeep until EndLoadData, so a bulk
			// fill doesn't update the bound grid row by row.
			dataTable.BeginLoadData();

			// Populate.
			System.Data.DataRow row;
			bool			rv;
			uint			arrayLength	= 0;
			double[]		array		= null;

			// The grid reference selects the data source. Any grid other than the lead-in grid
			// receives lead-out data.
			if (dataGridView == this.dataGridViewGalvoLeadIn)
			{
				// This is a two-step read: first get the length, then fill an array of exactly
				// that size. If the length call fails, the array stays null and the data call is
				// skipped.
				rv						= Frodo.OCT.GetGalvoLeadInLength(ref arrayLength);
				if (rv)
				{
					array				= new double[arrayLength];
					rv					= Frodo.OCT.GetGalvoLeadInData(array);
				}
			}
			else
			{
				rv						= Frodo.OCT.GetGalvoLeadOutLength(ref arrayLength);
				if (rv)
				{
					array				= new double[arrayLength];
					rv					= Frodo.OCT.GetGalvoLeadOutData(array);
				}
			}

			// On any failure the grid keeps its columns but has no rows, and no message is shown.
			// A length of 0 also gives no rows.
			if (rv)
			{
				for (uint i=0; i<arrayLength; i++)
				{
					row					= dataTable.NewRow();
					row.BeginEdit();

					row[0]				= i;
					// Uses seven decimals in the current culture, so 0.5 becomes "0.5000000" and
					// -1.25 becomes "-1.2500000".
					row[1]				= string.Format("{0:0.0000000}", array[i]);

					row.EndEdit();

					dataTable.Rows.Add(row);
				}
			}

			dataTable.EndLoadData();

			this.Cursor = Cursors.Default;
		}

		#endregion


		// ---------------------------------------------------------------------
		#region GUI Event Handlers

		private void buttonClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}

		private void checkBoxEnableGalvoLeadIn_CheckedChanged(object sender, System.EventArgs e)
		{
			// The change is applied to Frodo.OCT immediately, not when the form closes.
			Frodo.OCT.EnableGalvoLeadIn(checkBoxEnableGalvoLeadIn.Checked);
		}

		private void checkBoxEnableGalvoLeadOut_CheckedChanged(object sender, System.EventArgs e)
		{
			Frodo.OCT.EnableGalvoLeadOut(checkBoxEnableGalvoLeadOut.Checked);
		}

		#endregion


		// ---------------------------------------------------------------------
		#region GUI Generated Code

		protected override void Dispose( bool disposing )
		{
			if (disposing)
			{
				if (components != null)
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
			this.dataGridViewGalvoLeadIn = new System.Windows.Forms.DataGridView();
			this.groupBoxGalvoLeadIn = new System.Windows.Forms.GroupBox();
			this.checkBoxEnableGalvoLeadIn = new System.Windows.Forms.CheckBox();
			this.groupBoxGalvoLeadOut = new System.Windows.Forms.GroupBox();
			this.checkBoxEnableGalvoLeadOut = new System.Windows.Forms.CheckBox();
			this.dataGridViewGalvoLeadOut = new System.Windows.Forms.DataGridView();
			this.buttonClose = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGalvoLeadIn)).BeginInit();
			this.groupBoxGalvoLeadIn.SuspendLayout();
			this.groupBoxGalvoLeadOut.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGalvoLeadOut)).BeginInit();
			this.SuspendLayout();
			// 
			// dataGridViewGalvoLeadIn
			// 
			this.dataGridViewGalvoLeadIn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewGalvoLeadIn.Location = new System.Drawing.Point(20, 32);
			this.dataGridViewGalvoLeadIn.Name = "dataGridViewGalvoLeadIn";
			this.dataGridViewGalvoLeadIn.Size = new System.Drawing.Size(260, 460);
			this.dataGridViewGalvoLeadIn.TabIndex = 0;
			// 
			// groupBoxGalvoLeadIn
			// 
			this.groupBoxGalvoLeadIn.Controls.Add(this.checkBoxEnableGalvoLeadIn);
			this.groupBoxGalvoLeadIn.Controls.Add(this.dataGridViewGalvoLeadIn);
			this.groupBoxGalvoLeadIn.Location = new System.Drawing.Point(12, 22);
			this.groupBoxGalvoLeadIn.Name = "groupBoxGalvoLeadIn";
			this.groupBoxGalvoLeadIn.Size = new System.Drawing.Size(300, 518);
			this.groupBoxGalvoLeadIn.TabIndex = 1;
			this.groupBoxGalvoLeadIn.TabStop = false;
			this.groupBoxGalvoLeadIn.Text = "                  ";
			// 
			// checkBoxEnableGalvoLeadIn
			// 
			this.checkBoxEnableGalvoLeadIn.AutoSize = true;
			this.checkBoxEnableGalvoLeadIn.Location = new System.Drawing.Point(6, -1);
			this.checkBoxEnableGalvoLeadIn.Name = "checkBoxEnableGalvoLeadIn";
			this.checkBoxEnableGalvoLeadIn.Size = new System.Drawing.Size(93, 17);
			this.checkBoxEnableGalvoLeadIn.TabIndex = 1;
			this.checkBoxEnableGalvoLeadIn.Text = "Galvo Lead-In";
			this.checkBoxEnableGalvoLeadIn.UseVisualStyleBackColor = true;
			this.checkBoxEnableGalvoLeadIn.CheckedChanged += new System.EventHandler(this.checkBoxEnableGalvoLeadIn_CheckedChanged);
			// 
			// groupBoxGalvoLeadOut
			// 
			this.groupBoxGalvoLeadOut.Controls.Add(this.checkBoxEnableGalvoLeadOut);
			this.groupBoxGalvoLeadOut.Controls.Add(this.dataGridViewGalvoLeadOut);
			this.groupBoxGalvoLeadOut.Location = new System.Drawing.Point(333, 22);
			this.groupBoxGalvoLeadOut.Name = "groupBoxGalvoLeadOut";
			this.groupBoxGalvoLeadOut.Size = new System.Drawing.Size(300, 518);
			this.groupBoxGalvoLeadOut.TabIndex = 2;
			this.groupBoxGalvoLeadOut.TabStop = false;
			this.groupBoxGalvoLeadOut.Text = "                  ";
			// 
			// checkBoxEnableGalvoLeadOut
			// 
			this.checkBoxEnableGalvoLeadOut.AutoSize = true;
			this.checkBoxEnableGalvoLeadOut.Location = new System.Drawing.Point(6, -1);
			this.checkBoxEnableGalvoLeadOut.Name = "checkBoxEnableGalvoLeadOut";
			this.checkBoxEnableGalvoLeadOut.Size = new System.Drawing.Size(101, 17);
			this.checkBoxEnableGalvoLeadOut.TabIndex = 1;
			this.checkBoxEnableGalvoLeadOut.Text = "Galvo Lead-Out";
			this.checkBoxEnableGalvoLeadOut.UseVisualStyleBackColor = true;
			this.checkBoxEnableGalvoLeadOut.CheckedChanged += new System.EventHandler(this.checkBoxEnableGalvoLeadOut_CheckedChanged);
			// 
			// dataGridViewGalvoLeadOut
			// 
			this.dataGridViewGalvoLeadOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dataGridViewGalvoLeadOut.Location = new System.Drawing.Point(20, 32);
			this.dataGridViewGalvoLeadOut.Name = "dataGridViewGalvoLeadOut";
			this.dataGridViewGalvoLeadOut.Size = new System.Drawing.Size(260, 460);
			this.dataGridViewGalvoLeadOut.TabIndex = 0;
			// 
			// buttonClose
			// 
			this.buttonClose.Location = new System.Drawing.Point(558, 567);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(75, 23);
			this.buttonClose.TabIndex = 3;
			this.buttonClose.Text = "&Close";
			this.buttonClose.UseVisualStyleBackColor = true;
			this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
			// 
			// FormGalvoLeadInOutOCT
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(644, 611);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.groupBoxGalvoLeadOut);
			this.Controls.Add(this.groupBoxGalvoLeadIn);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "FormGalvoLeadInOutOCT";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "OCT Galvo Lead-In Lead-Out";
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGalvoLeadIn)).EndInit();
			this.groupBoxGalvoLeadIn.ResumeLayout(false);
			this.groupBoxGalvoLeadIn.PerformLayout();
			this.groupBoxGalvoLeadOut.ResumeLayout(false);
			this.groupBoxGalvoLeadOut.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dataGridViewGalvoLeadOut)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
