/*
 * Tests the Excel import dialog by driving it in-process: they set controls, click buttons, answer
 * the modal dialogs it opens, and then check output_datatable. The helpers find controls by name,
 * answer a modal dialog from a timer while the call that opened it is blocked, and build forms for
 * a whole-sheet or a column-mapped import. Parallel runs are turned off because the tests rely on
 * process-wide WinForms state such as Application.OpenForms and Application.ThreadException.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ExcelComm.Tests
{
    /// <summary>
    /// Drives the dialogs as a caller and a user would. data/book.xlsx and data/book.xls hold the
    /// sheets "Mapped" (B2:B6 = 1..5, C2:C4 = a, b, c), "Data" (used range B3:D4: 42, a date
    /// 2024-01-15, "text"; 3.5, empty, TRUE) and "HAL-TRA".
    /// </summary>
    public class ImportExcelTests
    {
        /// <summary>
        /// Resolved against the test run's base directory, so the data folder must be copied next
        /// to the test assembly.
        /// </summary>
        static readonly string Xlsx = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "book.xlsx");
        static readonly string Xls = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "book.xls");

        /// <summary>
        /// Searches child controls recursively and takes the first match; a missing name throws
        /// rather than returning null.
        /// </summary>
        static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true)[0];

        /// <summary>
        /// Runs open, which shows a modal dialog, and answers that dialog with answer; returns its caption.
        /// </summary>
        static string WhileModal(Action open, Action<Form> answer)
        {
            // The timer runs on the UI thread and keeps ticking inside the modal message loop that
            // open starts. It answers the newest modal form once, then stops. If no dialog
            // appears, open returns on its own and the caption stays null.
            string caption = null;
            var timer = new System.Windows.Forms.Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                Form dialog = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (dialog == null) return;
                timer.Stop();
                caption = dialog.Text;
                answer(dialog);
            };
            timer.Start();
            open();
            timer.Dispose();
            return caption;
        }

        static DataTable WholeSheetImport(string sheet)
        {
            var form = new Form_ImportExcel();
            form.Show();
            WhileModal(Find<Button>(form, "bt_browse").PerformClick, fileDialog =>
            {
                // Types the path into the first control whose type is exactly ComboBox and whose
                // text is empty, then presses the button captioned Open.
                fileDialog.Controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.Text == "").Text = Xlsx;
                fileDialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
            });
            var sheets = Find<ComboBox>(form, "cb_sheetList");
            // The sheet list follows workbook order.
            Assert.Equal(new[] { "Mapped", "Data", "HAL-TRA" }, sheets.Items.Cast<string>());

            sheets.SelectedItem = sheet;
            Find<Button>(form, "bt_OK").PerformClick();

            // A successful OK closes and disposes the form.
            Assert.True(form.IsDisposed);
            return form.output_datatable;
        }

        [Fact]
        public void WholeSheetImport_CopiesUsedRangeAsStrings()
        {
            var table = WholeSheetImport("Data");
            Assert.Equal(2, table.Rows.Count);
            // The date lands as its serial number, since the formats were cleared.
            Assert.Equal(new object[] { "42", "45306", "text" }, table.Rows[0].ItemArray);
            // An empty cell becomes an empty string in a whole-sheet import, while a mapped import
            // leaves DBNull.
            Assert.Equal(new object[] { "3.5", "", "True" }, table.Rows[1].ItemArray);

            // A single used cell, on a sheet whose name has a preset for the hidden grid.
            Assert.Equal(new object[] { "x" }, WholeSheetImport("HAL-TRA").Rows.Cast<DataRow>().Single().ItemArray);
        }

        [Fact]
        public void CancelOrClosing_ClosesTheDialogAndImportsNothing()
        {
            // Closing the window reaches the form through its message handler, which hands an
            // exception to Application.ThreadException instead of throwing it.
            var errors = new List<Exception>();
            ThreadExceptionEventHandler record = (s, e) => errors.Add(e.Exception);
            Application.ThreadException += record;
            // The same checks run once for Cancel and once for closing the window.
            foreach (Action<Form> close in new Action<Form>[] { f => Find<Button>(f, "bt_Cancel").PerformClick(), f => f.Close() })
            {
                // The path is set again on each pass because the constructor takes it by ref.
                string path = Xls;
                // Given a path, the constructor loads the sheet list at once, with no browsing
                // needed.
                var form = new Form_ImportExcel(new List<string> { "Id" }, ref path);
                form.Show();
                Assert.Equal(new[] { "Mapped", "Data", "HAL-TRA" }, Find<ComboBox>(form, "cb_sheetList").Items.Cast<string>());

                close(form);

                Assert.True(form.IsDisposed);
                // After cancelling, output_datatable exists but has no columns.
                Assert.Empty(form.output_datatable.Columns);
                Assert.Empty(errors);
            }
            Application.ThreadException -= record;
        }

        static Form_ImportExcel MappedImport(List<string> names)
        {
            string path = Xlsx;
            var form = new Form_ImportExcel(names, ref path);
            form.Show();
            return form;
        }

        /// <summary>
        /// In dgv_columns, column 0 holds the column name and columns 1 and 2 hold the start and
        /// end cells for that row.
        /// </summary>
        static void TypeRange(Form form, int row, string startCell, string endCell)
        {
            var grid = Find<DataGridView>(form, "dgv_columns");
            grid.Rows[row].Cells[1].Value = startCell;
            grid.Rows[row].Cells[2].Value = endCell;
        }

        [Fact]
        public void MappedImportFromGrid_FillsVisibleColumnsFromTheirRanges()
        {
            var caller = new DataGridView();
            foreach (string name in new[] { "Id", "Hidden", "Name", "Empty" }) caller.Columns.Add(name, name);
            caller.Columns["Hidden"].Visible = false;
            string path = Xlsx;
            var form = new Form_ImportExcel(caller, ref path);
            form.Show();
            var grid = Find<DataGridView>(form, "dgv_columns");
            // The hidden caller column is left out, and the grid ends with a row that has no name.
            Assert.Equal(new object[] { "Id", "Name", "Empty", null }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value));
            // Compared with path as it stands after the constructor, which takes it by ref.
            Assert.Equal(path, Find<TextBox>(form, "tb_filePath").Text);

            TypeRange(form, 0, "B2", "B6");
            TypeRange(form, 1, "C2", "C4");
            Find<ComboBox>(form, "cb_sheetList").SelectedItem = "Mapped";
            Find<Button>(form, "bt_OK").PerformClick();

            Assert.True(form.IsDisposed);
            var table = form.output_datatable;
            Assert.Equal(new[] { "Id", "Name", "Empty" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            // Id has five values and Name has three, so the table has five rows. The shorter
            // column is padded with DBNull, and a column with no range stays DBNull throughout.
            Assert.Equal(new object[] { "1", "2", "3", "4", "5" }, table.Rows.Cast<DataRow>().Select(r => r["Id"]));
            Assert.Equal(new object[] { "a", "b", "c", DBNull.Value, DBNull.Value }, table.Rows.Cast<DataRow>().Select(r => r["Name"]));
            Assert.All(table.Rows.Cast<DataRow>(), r => Assert.Equal(DBNull.Value, r["Empty"]));
        }

        [Fact]
        public void MappedImportFromNames_WithoutEndCellReadsToTheLastUsedRow()
        {
            var form = MappedImport(new List<string> { "Id" });
            // With no end cell, B3 runs down to the sheet's last used row, 6, which gives B3..B6 =
            // 2, 3, 4, 5.
            TypeRange(form, 0, "B3", null);
            Find<ComboBox>(form, "cb_sheetList").SelectedItem = "Mapped";
            Find<Button>(form, "bt_OK").PerformClick();

            Assert.Equal(new object[] { "2", "3", "4", "5" }, form.output_datatable.Rows.Cast<DataRow>().Select(r => r["Id"]));
        }

        [Fact]
        public void SheetPresets_FillTheGridOnlyForTheirSheet()
        {
            // Fourteen names make rows 12 and 13 exist for the HAL-TRA preset to fill.
            var form = MappedImport(Enumerable.Range(0, 14).Select(i => "Column" + i).ToList());
            var grid = Find<DataGridView>(form, "dgv_columns");
            var sheets = Find<ComboBox>(form, "cb_sheetList");

            sheets.SelectedItem = "Mapped";
            // "Mapped" has no preset, so row 12 keeps an empty start cell.
            Assert.Null(grid.Rows[12].Cells[1].Value);

            sheets.SelectedItem = "HAL-TRA";
            Assert.Equal(new object[] { "M3", "M45" }, new[] { grid.Rows[12].Cells[1].Value, grid.Rows[12].Cells[2].Value });
            Assert.Equal(new object[] { "L3", "L45" }, new[] { grid.Rows[13].Cells[1].Value, grid.Rows[13].Cells[2].Value });
            form.Close();
        }

        [Fact]
        public void InputChecks_ShowAnErrorAndKeepTheDialogOpen()
        {
            var form = MappedImport(new List<string> { "Id" });
            var ok = Find<Button>(form, "bt_OK");
            // No sheet chosen.
            Assert.Equal("Excel Import Error", WhileModal(ok.PerformClick, box => box.Close()));

            // A range two columns wide.
            TypeRange(form, 0, "B2", "C6");
            Find<ComboBox>(form, "cb_sheetList").SelectedItem = "Mapped";
            Assert.Equal("Excel Import Error", WhileModal(ok.PerformClick, box => box.Close()));

            // After both errors the form stays open, imports nothing, and leaves no modal box
            // behind.
            Assert.True(form.Visible);
            Assert.Empty(form.output_datatable.Columns);
            Assert.DoesNotContain(Application.OpenForms.Cast<Form>(), f => f.Modal);
            form.Close();
        }
    }
}
