/*
 * Dialog that shows the LSLO galvo lead-in and lead-out sample arrays in two read-only grids and
 * lets the user turn each one on or off. The constructor builds one DataTable per grid through
 * InitDataGrid. InitDataGrid asks Frodo.LSLO for the array length, then for the data, and adds one
 * row per sample. The two check boxes start from the device's current enable state, and each later
 * change is written straight back to Frodo.LSLO.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CZM.Sdoct.Coreco.Api;
using System.Data;

namespace AlbeVik
{
    public class FormGalvoLeadInOutLSLO : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Device wrapper handed in by the caller; every read and write in this form goes through
        /// its LSLO member.
        /// </summary>
        private Frodo Frodo;
        private System.Windows.Forms.CheckBox checkBoxEnableGalvoLeadIn;
        private System.Windows.Forms.CheckBox checkBoxEnableGalvoLeadOut;
        private DataTable dataTableGalvoLeadIn;
        private DataTable dataTableGalvoLeadOut;
        private Button buttonClose;
        private DataGridView dataGridViewGalvoLeadOut;
        private DataGridView dataGridViewGalvoLeadIn;
        private GroupBox groupBoxGalvoLeadOut;
        private GroupBox groupBoxGalvoLeadIn;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.checkBoxEnableGalvoLeadIn = new System.Windows.Forms.CheckBox();
            this.checkBoxEnableGalvoLeadOut = new System.Windows.Forms.CheckBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.dataGridViewGalvoLeadOut = new System.Windows.Forms.DataGridView();
            this.dataGridViewGalvoLeadIn = new System.Windows.Forms.DataGridView();
            this.groupBoxGalvoLeadOut = new System.Windows.Forms.GroupBox();
            this.groupBoxGalvoLeadIn = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGalvoLeadOut)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGalvoLeadIn)).BeginInit();
            this.groupBoxGalvoLeadOut.SuspendLayout();
            this.groupBoxGalvoLeadIn.SuspendLayout();
            this.SuspendLayout();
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
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(558, 567);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(75, 23);
            this.buttonClose.TabIndex = 6;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // dataGridViewGalvoLeadOut
            // 
            this.dataGridViewGalvoLeadOut.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewGalvoLeadOut.Location = new System.Drawing.Point(20, 32);
            this.dataGridViewGalvoLeadOut.Name = "dataGridViewGalvoLeadOut";
            this.dataGridViewGalvoLeadOut.Size = new System.Drawing.Size(260, 460);
            this.dataGridViewGalvoLeadOut.TabIndex = 0;
            // 
            // dataGridViewGalvoLeadIn
            // 
            this.dataGridViewGalvoLeadIn.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewGalvoLeadIn.Location = new System.Drawing.Point(20, 32);
            this.dataGridViewGalvoLeadIn.Name = "dataGridViewGalvoLeadIn";
            this.dataGridViewGalvoLeadIn.Size = new System.Drawing.Size(260, 460);
            this.dataGridViewGalvoLeadIn.TabIndex = 0;
            // 
            // groupBoxGalvoLeadOut
            // 
            this.groupBoxGalvoLeadOut.Controls.Add(this.checkBoxEnableGalvoLeadOut);
            this.groupBoxGalvoLeadOut.Controls.Add(this.dataGridViewGalvoLeadOut);
            this.groupBoxGalvoLeadOut.Location = new System.Drawing.Point(333, 22);
            this.groupBoxGalvoLeadOut.Name = "groupBoxGalvoLeadOut";
            this.groupBoxGalvoLeadOut.Size = new System.Drawing.Size(300, 518);
            this.groupBoxGalvoLeadOut.TabIndex = 5;
            this.groupBoxGalvoLeadOut.TabStop = false;
            this.groupBoxGalvoLeadOut.Text = "                  ";
            // 
            // groupBoxGalvoLeadIn
            // 
            this.groupBoxGalvoLeadIn.Controls.Add(this.checkBoxEnableGalvoLeadIn);
            this.groupBoxGalvoLeadIn.Controls.Add(this.dataGridViewGalvoLeadIn);
            this.groupBoxGalvoLeadIn.Location = new System.Drawing.Point(12, 22);
            this.groupBoxGalvoLeadIn.Name = "groupBoxGalvoLeadIn";
            this.groupBoxGalvoLeadIn.Size = new System.Drawing.Size(300, 518);
            this.groupBoxGalvoLeadIn.TabIndex = 4;
            this.groupBoxGalvoLeadIn.TabStop = false;
            this.groupBoxGalvoLeadIn.Text = "                  ";
            // 
            // FormGalvoLeadInOutLSLO
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(644, 611);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.groupBoxGalvoLeadOut);
            this.Controls.Add(this.groupBoxGalvoLeadIn);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "FormGalvoLeadInOutLSLO";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "LSLO Galvo Lead-In Lead-Out";
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGalvoLeadOut)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewGalvoLeadIn)).EndInit();
            this.groupBoxGalvoLeadOut.ResumeLayout(false);
            this.groupBoxGalvoLeadOut.PerformLayout();
            this.groupBoxGalvoLeadIn.ResumeLayout(false);
            this.groupBoxGalvoLeadIn.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// The grids are filled only after InitializeComponent has created them. Setting Checked at
        /// the end runs the CheckedChanged handlers that are already wired up. So when the device
        /// reports true, the same value is written back to it through EnableGalvoLeadIn or
        /// EnableGalvoLeadOut.
        /// </summary>
        public FormGalvoLeadInOutLSLO(ref Frodo Frodo)
        {
            InitializeComponent();
            this.Frodo = Frodo;

            dataTableGalvoLeadIn = new DataTable("dataTableGalvoLeadIn");
            InitDataGrid(ref dataGridViewGalvoLeadIn, ref dataTableGalvoLeadIn);
            dataTableGalvoLeadOut = new DataTable("dataTableGalvoLeadOut");
            InitDataGrid(ref dataGridViewGalvoLeadOut, ref dataTableGalvoLeadOut);
            
            checkBoxEnableGalvoLeadIn.Checked = Frodo.LSLO.IsGalvoLeadInEnabled();
            checkBoxEnableGalvoLeadOut.Checked = Frodo.LSLO.IsGalvoLeadOutEnabled();
        }

        /// <summary>
        /// Adds an Index column (Int32, unique, primary key) and a Value column (string), binds the
        /// table to the grid, and then loads the samples. Which array is read depends on whether
        /// the grid passed in is the lead-in grid, compared by reference.
        /// </summary>
        private void InitDataGrid(ref DataGridView dataGridView, ref DataTable dataTable)
        {
            this.Cursor = Cursors.WaitCursor;

            DataColumn[] dataColumnPrimaryKey = new DataColumn[1];
                
            DataColumn dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.Int32");
            dataColumn.ColumnName = "Index";
            dataColumn.Caption = "Index";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = true;
            dataColumnPrimaryKey[0] = dataColumn;
            dataTable.Columns.Add(dataColumn);

            dataColumn = new DataColumn();
            dataColumn.DataType = System.Type.GetType("System.String");
            dataColumn.ColumnName = "Value";
            dataColumn.Caption = "Value";
            dataColumn.ReadOnly = true;
            dataColumn.Unique = false;
            dataTable.Columns.Add(dataColumn);
            
            // The primary key rejects a duplicate Index, and the loop below gives each row a
            // distinct index.
            dataTable.PrimaryKey = dataColumnPrimaryKey;
            dataGridView.ResetBindings();
            dataGridView.DataSource = dataTable;

            // BeginLoadData turns off notifications, index upkeep and constraints while the rows
            // are added, and EndLoadData turns them back on.
            dataTable.BeginLoadData();

            DataRow dataRow;
            bool ok;
            uint length = 0;
            // Stays null when the length call fails, and is then never read because ok is false.
            double[] data = null;
            
            // fill data to datagrid view
            if (dataGridView == dataGridViewGalvoLeadIn)
            {
                // The length call fills length with the sample count, and the buffer is sized from
                // it before the data call fills it.
                ok = Frodo.LSLO.GetGalvoLeadInLength(ref length);
                if (ok)
                {
                    data = new double[length];
                    ok = Frodo.LSLO.GetGalvoLeadInData(data);
                }
            }
            else
            {
                ok = Frodo.LSLO.GetGalvoLeadOutLength(ref length);
                if (ok)
                {
                    data = new double[length];
                    ok = Frodo.LSLO.GetGalvoLeadOutData(data);
                }
            }

            // If either device call fails, no rows are added and the grid shows only its headers.
            // A length of zero also gives an empty grid.
            if (ok)
            {
                // fill data
                for (uint i = 0; i < length; i++)
                {
                    dataRow = dataTable.NewRow();
                    dataRow.BeginEdit();
                    dataRow[0] = i;
                    // Each value is shown with seven decimal places; for example, 0.25 becomes
                    // 0.2500000.
                    dataRow[1] = String.Format("{0:0.0000000}", data[i]);
                    dataRow.EndEdit();
                    dataTable.Rows.Add(dataRow);
                }
            }

            dataTable.EndLoadData();

            this.Cursor = Cursors.Default;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void checkBoxEnableGalvoLeadIn_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the new state to the device at once; this form has no separate apply or
            // cancel step.
            Frodo.LSLO.EnableGalvoLeadIn(checkBoxEnableGalvoLeadIn.Checked);
        }

        private void checkBoxEnableGalvoLeadOut_CheckedChanged(object sender, EventArgs e)
        {
            Frodo.LSLO.EnableGalvoLeadOut(checkBoxEnableGalvoLeadOut.Checked);
        }

    }
}
