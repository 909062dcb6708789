/*
 * Lets the user pick an Excel workbook and sheet, reads cells through COM interop, and copies them
 * as strings into output_datatable, writing empty cells as "". The constructor chosen sets the
 * mode. With no column list, the grid is hidden and OK copies the sheet's whole used range. With a
 * column list, the user gives each named column a start cell and an optional end cell, and OK
 * fills that table column from the range. Fill_cb_sheetList must open the workbook into wb before
 * OK can read it, and CloseProperly releases the COM objects shared in the fields on OK, Cancel or
 * user close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Office.Interop.Excel;
using System.Runtime.InteropServices;

namespace ExcelComm
{
    public class Form_ImportExcel : System.Windows.Forms.Form
    {
        #region variables
        System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Result read by the caller after the dialog closes; columns and rows are added only as
        /// needed, so a table that already has columns is reused by position.
        /// </summary>
        public System.Data.DataTable output_datatable = new System.Data.DataTable();

        /// <summary>
        /// These COM references are shared by Fill_cb_sheetList, CheckInput and bt_OK_Click, and
        /// CloseProperly releases and nulls them.
        /// </summary>
        private Microsoft.Office.Interop.Excel.Workbook wb;
        private Microsoft.Office.Interop.Excel.Worksheet sheet;
        private Microsoft.Office.Interop.Excel.Range cell_range;
        private Microsoft.Office.Interop.Excel.Application excel;

        /// <summary>
        /// Holds a copy of the path passed by ref; assigning it later changes only this field, not
        /// the caller's variable.
        /// </summary>
        private string defFilePath;


        /// <summary>
        /// Row bounds used by CreateExampleHAL and CreateExampleVAL, set in
        /// cb_sheetList_SelectedIndexChanged just before those run.
        /// </summary>
        private int startRowHAL;
        private int endRowHAL;

        private int startRowVAL;
        private int endRowVAL;
        #endregion variables



        /// <summary>
        /// Whole-sheet mode: the grid stays hidden, which makes bt_OK_Click copy the full used
        /// range.
        /// </summary>
        public Form_ImportExcel()
        {
            InitializeComponent();

            dgv_columns.Visible = false;
            label1.Visible = false;
            // Shrinks the form to the path and sheet controls; the OK and Cancel buttons are
            // anchored to the bottom and move up with it.
            this.Height = 170 - 17;

            /// test fill: sheeList
            string filePath = tb_filePath.Text;
            if (filePath != "")
            {
                Fill_cb_sheetList(filePath);
            }
        }



        /// <summary>
        /// Mapping mode with one grid row for each visible column of dgv; a non-empty default path
        /// opens the workbook, and so starts Excel, at once.
        /// </summary>
        public Form_ImportExcel(DataGridView dgv, ref string defaultFilepath)
        {
            InitializeComponent();
            Fill_dgv_columns(dgv);
            
            defFilePath = defaultFilepath;
            tb_filePath.Text = defFilePath;

            /// test fill: sheeList
            string filePath = tb_filePath.Text;
            if (filePath != "")
            {
                Fill_cb_sheetList(filePath);
            }
        }


        /// Overload 2
        public Form_ImportExcel(List<string> columnNames, ref string defaultFilepath)
        {
            InitializeComponent();
            Fill_dgv_columns(columnNames);

            defFilePath = defaultFilepath;
            tb_filePath.Text = defFilePath;


            /// test fill: sheeList
            string filePath = tb_filePath.Text;
            if (filePath != "")
            {
                Fill_cb_sheetList(filePath);
            }
        }


        /// <summary>
        /// Hidden columns are skipped, so a grid row index need not match the source grid's column
        /// index.
        /// </summary>
        private void Fill_dgv_columns(DataGridView dgv)
        {
            for (int i = 0; i < dgv.ColumnCount; i++)
            {
                if(dgv.Columns[i].Visible)
                {
                    // Rows[0] serves as a template row with the grid's cell layout; Rows.Add
                    // places each clone above the grid's empty new-row line.
                    DataGridViewRow newRow = (DataGridViewRow)dgv_columns.Rows[0].Clone();
                    newRow.Cells[0].Value = dgv.Columns[i].HeaderText;
                    dgv_columns.Rows.Add(newRow);
                }
            }
        }


        /// Overload 2
        private void Fill_dgv_columns(List<string> colNameList)
        {
            // Every name in the list gets a row, in list order, with its start and end cells left
            // empty.
            for (int i = 0; i < colNameList.Count; i++)
            {
                DataGridViewRow newRow = (DataGridViewRow)dgv_columns.Rows[0].Clone();
                newRow.Cells[0].Value = colNameList[i];
                dgv_columns.Rows.Add(newRow);
            }
        }


        private void bt_browse_Click(object sender, EventArgs e)
        {
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "Excel Files|*.xls;*.xlsx;*.xlsm";
            DialogResult dr = ofd.ShowDialog();

            if (dr == DialogResult.OK)
            {
                string file = ofd.FileName;
                if (file != "")
                {
                    // Choosing a file releases any workbook already open and opens the new one.
                    Fill_cb_sheetList(file);
                }
            }
        }


        /// <summary>
        /// Releases the Excel instance and workbook that an earlier call opened, then opens a new
        /// one. Combo items follow wb.Worksheets order, so SelectedIndex + 1 is the 1-based sheet
        /// index used later.
        /// </summary>
        private void Fill_cb_sheetList(string file)
        {
            // Runs first so the Excel instance from an earlier file quits before a new one starts.
            CloseProperly();
            tb_filePath.Text = file;
            excel = new Microsoft.Office.Interop.Excel.Application();
            // The workbook stays open in wb until OK or Cancel, because the sheet reads happen
            // later in bt_OK_Click and CheckInput.
            wb = excel.Workbooks.Open(file);

            cb_sheetList.Items.Clear();

            foreach (Worksheet ws in wb.Worksheets)
            {
                cb_sheetList.Items.Add(ws.Name);
            }
        }


        /// <summary>
        /// Quits Excel, then releases each COM reference once and nulls the field, so a second call
        /// only runs GC.Collect. The collection lets the runtime finalize any other COM wrappers
        /// left from property calls.
        /// </summary>
        private void CloseProperly()
        {
            if (excel != null)
            {
                excel.Quit();
                if (Marshal.IsComObject(excel)) Marshal.ReleaseComObject(excel);
            }
            if (sheet != null && Marshal.IsComObject(sheet)) Marshal.ReleaseComObject(sheet);
            if (wb != null && Marshal.IsComObject(wb)) Marshal.ReleaseComObject(wb);
            if (cell_range != null && Marshal.IsComObject(cell_range)) Marshal.ReleaseComObject(cell_range);

            excel = null;
            wb = null;
            sheet = null;
            cell_range = null;
            GC.Collect();
        }


        /// <summary>
        /// Excel gives a single cell's Value as the value itself, and a larger range's as a 1-based
        /// array. Either way this gives the array.
        /// </summary>
        private static object[,] AsArray(object value)
        {
            // For example, an empty single cell gives null here, which is wrapped as null at [1,1]
            // and later read as "".
            if (value is object[,]) return (object[,])value;
            // Lower bounds of 1 make index [1,1] work the same as in the arrays Excel returns for
            // larger ranges.
            object[,] array = (object[,])Array.CreateInstance(typeof(object), new[] { 1, 1 }, new[] { 1, 1 });
            array[1, 1] = value;
            return array;
        }


        private void bt_Cancel_Click(object sender, EventArgs e)
        {
            CloseProperly();
            this.Close();
        }


        private void bt_OK_Click(object sender, EventArgs e)
        {
            // SelectedIndex is above -1 only after Fill_cb_sheetList has filled the combo from an
            // open workbook.
            if ((tb_filePath.Text != null) && (cb_sheetList.SelectedIndex > -1))
            {
                Cursor.Current = Cursors.WaitCursor;

                if (!dgv_columns.Visible)
                {
                    // Worksheets is 1-based, so combo index 0 is sheet 1.
                    int sheetIndex = cb_sheetList.SelectedIndex + 1;
                    sheet = (Worksheet)wb.Worksheets[sheetIndex];

                    // Cells that are formatted but hold no value count toward UsedRange, so
                    // clearing formats keeps them out. The change is discarded by Close(false)
                    // below.
                    sheet.Columns.ClearFormats();
                    sheet.Rows.ClearFormats();

                    // The used range need not start at A1, and its offset is dropped: if it starts
                    // at B3, then B3 lands in table row 0, column 0.
                    cell_range = sheet.UsedRange;
                    // All values are fetched in one COM call, and the loops then index this array.
                    object[,] val = AsArray(cell_range.Cells.Value);
                    string toAdd;

                    // For example, a 3x4 used range has 12 cells, so Maximum is 11 and the
                    // window closes after the 11th cell is read.
                    Form_ProgressBar progress = new Form_ProgressBar(sheet.UsedRange.Count - 1, "Reading from excel...");

                    // Reads column by column. Indices are 1-based in the array and 0-based in the
                    // table, so val[i, j] goes to Rows[i - 1][j - 1].
                    for (int j = 1; j < sheet.UsedRange.Columns.Count + 1; j++)
                    {
                        // Added columns get the DataTable's default names, since the whole-sheet
                        // mode has no header list.
                        if (output_datatable.Columns.Count < j) output_datatable.Columns.Add();

                        for (int i = 1; i < sheet.UsedRange.Rows.Count + 1; i++)
                        {
                            if (val.GetValue(i, j) == null) toAdd = ""; else toAdd = val.GetValue(i, j).ToString();
                            if (output_datatable.Rows.Count < i) output_datatable.Rows.Add();

                            output_datatable.Rows[i - 1][j - 1] = toAdd;
                            // The bar's Maximum is one less than the cell count, so the progress
                            // window closes one increment before the loop ends.
                            progress.IncrementProgress();
                        }
                    }

                    // Closes without saving, so the cleared formats are never written to the file.
                    wb.Close(false);
                    CloseProperly();
                    Close();
                }
                else
                {
                    if (CheckInput()) /// check number of cells of every row(except headerrow)
                    {
                        defFilePath = tb_filePath.Text;

                        // One table column per named grid row; the empty new-row line has a null
                        // name and is skipped.
                        foreach (DataGridViewRow row in dgv_columns.Rows)
                        {
                            if (row.Cells[0].Value != null) output_datatable.Columns.Add(row.Cells[0].Value.ToString());
                        }

                        // The new-row line is left out by the Count - 1 bound. j is both the grid
                        // row and the table column index, which lines up with the columns added
                        // above because every row before it has a name.
                        for (int j = 0; j < dgv_columns.Rows.Count - 1; j++)
                        {
                            string colName = dgv_columns.Rows[j].Cells[0].Value.ToString();
                            object startCell = dgv_columns.Rows[j].Cells[1].Value;
                            object endCell = dgv_columns.Rows[j].Cells[2].Value;

                            // A row without a start cell gets no values, so its table column keeps
                            // DBNull in the rows added for other columns.
                            if (startCell != null)
                            {
                                int sheetIndex = cb_sheetList.SelectedIndex + 1;
                                sheet = (Worksheet)wb.Worksheets[sheetIndex];

                                // Two corner cells give the block between them, e.g. "C3" and
                                // "C45".
                                if (endCell != null) cell_range = sheet.Range[startCell.ToString(), endCell.ToString()];
                                else
                                {
                                    // Last used row = first used row + used row count - 1; a used
                                    // range starting at row 2 with 10 rows gives 11.
                                    int lastRow_of_sheet = sheet.UsedRange.Row + sheet.UsedRange.Rows.Count - 1;
                                    // Keeps the leading letters of the start cell to reach the
                                    // last used row of the same column: "C3" with last row 11
                                    // gives "C3:C11".
                                    cell_range = sheet.Range[startCell.ToString() + ":" + new string(startCell.ToString().TakeWhile(char.IsLetter).ToArray()) + lastRow_of_sheet, Type.Missing];
                                }

                                object[,] val = AsArray(cell_range.Cells.Value);
                                string toAdd;
                                // In a one-column range the cell count equals the row count. The
                                // range's first cell goes to table row 0 whatever its sheet row
                                // is.
                                for (int i = 1; i < cell_range.Count + 1; i++)
                                {
                                    if (val.GetValue(i, 1) == null) toAdd = ""; else toAdd = val.GetValue(i, 1).ToString();
                                    // The table grows to the longest range; shorter columns keep
                                    // DBNull in the extra rows.
                                    if (output_datatable.Rows.Count < i) output_datatable.Rows.Add();

                                    output_datatable.Rows[i - 1][j] = toAdd;
                                }
                            }
                        }

                        wb.Close(false);
                        CloseProperly();
                        Close();
                    }
                    else MessageBox.Show("One or more column ranges are not defined properly! \n" +
                                         "Additional Information: Each range should contain one column.", "Excel Import Error");
                }

                Cursor.Current = Cursors.Default;
            }
            else
            {
                MessageBox.Show("Filepath or sheetname is null!", "Excel Import Error");
            }
        }


        /// <summary>
        /// A second CloseProperly after OK or Cancel finds the fields null, so it releases nothing
        /// again.
        /// </summary>
        private void Form_ImportExcel_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing) CloseProperly();
        }





        /// <summary>
        /// Writes column letter plus row bound into fixed grid rows, e.g. row 12 gets "M3" and
        /// "M45" with the preset bounds. The grid needs at least 14 rows or the indexing throws.
        /// </summary>
        private void CreateExampleHAL()
        {
            /// contract-ID --> M-column
            dgv_columns.Rows[12].Cells[1].Value = "M" + startRowHAL;
            dgv_columns.Rows[12].Cells[2].Value = "M" + endRowHAL;



            
            /// TRA-date <--- K
            dgv_columns.Rows[5].Cells[1].Value = "K" + startRowHAL;
            dgv_columns.Rows[5].Cells[2].Value = "K" + endRowHAL;

            /// Messurement Date <--- C
            dgv_columns.Rows[3].Cells[1].Value = "C" + startRowHAL;
            dgv_columns.Rows[3].Cells[2].Value = "C" + endRowHAL;

            /// Temperature <--- D
            dgv_columns.Rows[4].Cells[1].Value = "D" + startRowHAL;
            dgv_columns.Rows[4].Cells[2].Value = "D" + endRowHAL;

            /// distance <--- E
            dgv_columns.Rows[7].Cells[1].Value = "E" + startRowHAL;
            dgv_columns.Rows[7].Cells[2].Value = "E" + endRowHAL;

            /// remark <--- F
            dgv_columns.Rows[8].Cells[1].Value = "F" + startRowHAL;
            dgv_columns.Rows[8].Cells[2].Value = "F" + endRowHAL;

            /// TRA-START-Length <--- L
            dgv_columns.Rows[13].Cells[1].Value = "L" + startRowHAL;
            dgv_columns.Rows[13].Cells[2].Value = "L" + endRowHAL;
        }



        /// <summary>
        /// Same pattern for grid rows 2 to 6, e.g. row 2 gets "D3" to "D41"; the grid needs at
        /// least 7 rows.
        /// </summary>
        private void CreateExampleVAL()
        {
            /// deviation <--- D
            dgv_columns.Rows[2].Cells[1].Value = "D" + startRowVAL;
            dgv_columns.Rows[2].Cells[2].Value = "D" + endRowVAL;

            /// value <--- F
            dgv_columns.Rows[4].Cells[1].Value = "F" + startRowVAL;
            dgv_columns.Rows[4].Cells[2].Value = "F" + endRowVAL;

            /// Temperature <--- C
            dgv_columns.Rows[3].Cells[1].Value = "C" + startRowVAL;
            dgv_columns.Rows[3].Cells[2].Value = "C" + endRowVAL;

            /// Marking <--- E
            dgv_columns.Rows[5].Cells[1].Value = "E" + startRowVAL;
            dgv_columns.Rows[5].Cells[2].Value = "E" + endRowVAL;

            /// Examination-Date <--- I
            dgv_columns.Rows[6].Cells[1].Value = "I" + startRowVAL;
            dgv_columns.Rows[6].Cells[2].Value = "I" + endRowVAL;
        }


        /// <summary>
        /// Passes only if each row that has both a start and an end cell spans one column:
        /// "C3","C45" passes, while "C3","D10" spans two columns and fails. Rows with no end cell
        /// are not checked. The loop stops at the first failure, and the sheet and range it builds
        /// stay in the fields until CloseProperly.
        /// </summary>
        private bool CheckInput()
        {
            bool inputIsOk = true;

            int sheetIndex = cb_sheetList.SelectedIndex + 1;
            sheet = (Worksheet)wb.Worksheets[sheetIndex];

            object startCell, endCell;
            DataGridViewRow row;

            for (int c = 0; (c < dgv_columns.Rows.Count) & (inputIsOk == true); c++)
            {
                row = dgv_columns.Rows[c];
                startCell = row.Cells[1].Value;
                endCell = row.Cells[2].Value;

                if (startCell != null && endCell != null)
                {
                    cell_range = sheet.Range[startCell.ToString(), endCell.ToString()];
                    if (cell_range.Columns.Count > 1) inputIsOk = false;
                }
            }

            return inputIsOk;
        }


        #region designInits
        /// <summary>
        /// Presets apply only to sheets named exactly "HAL-TRA" or "VAL-TRA", and only while the
        /// grid is shown. For other sheets the grid keeps whatever values it had.
        /// </summary>
        private void cb_sheetList_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The bounds are reset on every selection. Any sheet other than the two names leaves
            // the grid's earlier values in place.
            if (cb_sheetList.SelectedIndex > -1 && dgv_columns.Visible)
            {
                /// Hal-TRA
                startRowHAL = 3;
                endRowHAL = 45;
                
                /// Val-TRA
                startRowVAL = 3;
                endRowVAL = 41;

                if (cb_sheetList.SelectedItem.ToString() == "HAL-TRA") CreateExampleHAL();
                else if (cb_sheetList.SelectedItem.ToString() == "VAL-TRA") CreateExampleVAL();
             }
        }



        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Code elsewhere reads the grid by cell index: 0 is ColumnName, 1 is StartCell, 2 is
        /// EndCell.
        /// </summary>
        private void InitializeComponent()
        {
            this.bt_Cancel = new System.Windows.Forms.Button();
            this.bt_OK = new System.Windows.Forms.Button();
            this.dgv_columns = new System.Windows.Forms.DataGridView();
            this.ColumnName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.StartCell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EndCell = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.label1 = new System.Windows.Forms.Label();
            this.cb_sheetList = new System.Windows.Forms.ComboBox();
            this.lb_Sheet = new System.Windows.Forms.Label();
            this.bt_browse = new System.Windows.Forms.Button();
            this.tb_filePath = new System.Windows.Forms.TextBox();
            this.lb_Filename = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_columns)).BeginInit();
            this.SuspendLayout();
            // 
            // bt_Cancel
            // 
            this.bt_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_Cancel.Location = new System.Drawing.Point(349, 373);
            this.bt_Cancel.Name = "bt_Cancel";
            this.bt_Cancel.Size = new System.Drawing.Size(72, 23);
            this.bt_Cancel.TabIndex = 22;
            this.bt_Cancel.Text = "Cancel";
            this.bt_Cancel.UseVisualStyleBackColor = true;
            this.bt_Cancel.Click += new System.EventHandler(this.bt_Cancel_Click);
            // 
            // bt_OK
            // 
            this.bt_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.bt_OK.Location = new System.Drawing.Point(271, 373);
            this.bt_OK.Name = "bt_OK";
            this.bt_OK.Size = new System.Drawing.Size(72, 23);
            this.bt_OK.TabIndex = 21;
            this.bt_OK.Text = "OK";
            this.bt_OK.UseVisualStyleBackColor = true;
            this.bt_OK.Click += new System.EventHandler(this.bt_OK_Click);
            // 
            // dgv_columns
            // 
            this.dgv_columns.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.dgv_columns.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgv_columns.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnName,
            this.StartCell,
            this.EndCell});
            this.dgv_columns.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.dgv_columns.Location = new System.Drawing.Point(10, 108);
            this.dgv_columns.Name = "dgv_columns";
            this.dgv_columns.Size = new System.Drawing.Size(589, 259);
            this.dgv_columns.TabIndex = 20;
            // 
            // ColumnName
            // 
            this.ColumnName.HeaderText = "ColumnName";
            this.ColumnName.Name = "ColumnName";
            this.ColumnName.Width = 340;
            // 
            // StartCell
            // 
            this.StartCell.HeaderText = "StartCell";
            this.StartCell.Name = "StartCell";
            // 
            // EndCell
            // 
            this.EndCell.HeaderText = "EndCell";
            this.EndCell.Name = "EndCell";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 92);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 19;
            this.label1.Text = "Assign columns with cell range :";
            // 
            // cb_sheetList
            // 
            this.cb_sheetList.FormattingEnabled = true;
            this.cb_sheetList.Location = new System.Drawing.Point(86, 31);
            this.cb_sheetList.Name = "cb_sheetList";
            this.cb_sheetList.Size = new System.Drawing.Size(513, 21);
            this.cb_sheetList.TabIndex = 18;
            this.cb_sheetList.SelectedIndexChanged += new System.EventHandler(this.cb_sheetList_SelectedIndexChanged);
            // 
            // lb_Sheet
            // 
            this.lb_Sheet.AutoSize = true;
            this.lb_Sheet.Location = new System.Drawing.Point(7, 31);
            this.lb_Sheet.Name = "lb_Sheet";
            this.lb_Sheet.Size = new System.Drawing.Size(72, 13);
            this.lb_Sheet.TabIndex = 17;
            this.lb_Sheet.Text = "Select sheet :";
            // 
            // bt_browse
            // 
            this.bt_browse.Location = new System.Drawing.Point(608, 6);
            this.bt_browse.Name = "bt_browse";
            this.bt_browse.Size = new System.Drawing.Size(75, 23);
            this.bt_browse.TabIndex = 16;
            this.bt_browse.Text = "Browse";
            this.bt_browse.UseVisualStyleBackColor = true;
            this.bt_browse.Click += new System.EventHandler(this.bt_browse_Click);
            // 
            // tb_filePath
            // 
            this.tb_filePath.Location = new System.Drawing.Point(86, 8);
            this.tb_filePath.Name = "tb_filePath";
            this.tb_filePath.Size = new System.Drawing.Size(513, 20);
            this.tb_filePath.TabIndex = 15;
            // 
            // lb_Filename
            // 
            this.lb_Filename.AutoSize = true;
            this.lb_Filename.Location = new System.Drawing.Point(7, 11);
            this.lb_Filename.Name = "lb_Filename";
            this.lb_Filename.Size = new System.Drawing.Size(54, 13);
            this.lb_Filename.TabIndex = 14;
            this.lb_Filename.Text = "File Path :";
            // 
            // Form_ImportExcel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(696, 405);
            this.Controls.Add(this.bt_Cancel);
            this.Controls.Add(this.bt_OK);
            this.Controls.Add(this.dgv_columns);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cb_sheetList);
            this.Controls.Add(this.lb_Sheet);
            this.Controls.Add(this.bt_browse);
            this.Controls.Add(this.tb_filePath);
            this.Controls.Add(this.lb_Filename);
            this.Name = "Form_ImportExcel";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Form_ImportExcel";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_ImportExcel_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_columns)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        private System.Windows.Forms.Button bt_Cancel;
        private System.Windows.Forms.Button bt_OK;
        /// <summary>
        /// Its Visible flag is what bt_OK_Click and cb_sheetList_SelectedIndexChanged use to choose
        /// between whole-sheet and mapping mode.
        /// </summary>
        private DataGridView dgv_columns;
        private DataGridViewTextBoxColumn ColumnName;
        private DataGridViewTextBoxColumn StartCell;
        private DataGridViewTextBoxColumn EndCell;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cb_sheetList;
        private System.Windows.Forms.Label lb_Sheet;
        private System.Windows.Forms.Button bt_browse;
        private System.Windows.Forms.TextBox tb_filePath;
        private System.Windows.Forms.Label lb_Filename;
        #endregion designInits

    }
}
