/*
 * Shows the Excel import dialog, optionally given a workbook path and column names on the command
 * line, and then prints the imported table to the console as tab-separated lines, with the header
 * first.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using ExcelComm;

namespace Example
{
    /// <summary>
    /// The caller's part: shows Form_ImportExcel, then prints output_datatable tab-separated.
    /// Arguments: [workbook path [column name ...]].
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Form_ImportExcel form;
            if (args.Length > 0)
            {
                string path = args[0];
                form = new Form_ImportExcel(args.Skip(1).ToList(), ref path);
            }
            else form = new Form_ImportExcel();

            // Blocks until the form closes, so output_datatable is read only after the import has
            // finished or been cancelled.
            Application.Run(form);

            DataTable table = form.output_datatable;
            Console.WriteLine(string.Join("\t", table.Columns.Cast<DataColumn>().Select(c => c.ColumnName)));
            foreach (DataRow row in table.Rows) Console.WriteLine(string.Join("\t", row.ItemArray));
        }
    }
}
