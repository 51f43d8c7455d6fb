using System;
using System.Data;
using System.Windows.Forms;
using Telerik.WinControls.UI;

namespace IPScanner
{
    /// <summary>
    /// Saves a grid as an Excel file through ExcelOperate: the visible data columns as headers,
    /// then the text of every row's cells.
    /// </summary>
    public class ExportToExcel
    {
        public void ExportGridDataToExcel(RadGridView dgv)
        {
            try
            {
                using (SaveFileDialog saveDialog = new SaveFileDialog())
                {
                    saveDialog.Filter = "Excel files (*.xls)|*.xls";
                    saveDialog.DefaultExt = "xls";
                    saveDialog.AddExtension = true;
                    // A cancelled dialog returns without writing a file or logging anything.
                    if (saveDialog.ShowDialog() != DialogResult.OK) { return; }

                    ExcelOperate excel = new ExcelOperate();
                    // A false result from ExcelOperate is only logged, and the user sees no
                    // message. Any exception from the dialog or the export is also logged and not
                    // rethrown.
                    if (!excel.ExportExcel(GridToTable(dgv), saveDialog.FileName))
                    {
                        Declarations.lm.WriteToLog("ExportToExcel", "ExportGridDataToExcel", LogManager.MessageType.ERR, "Failed to save " + saveDialog.FileName);
                    }
                }
            }
            catch (Exception ex)
            {
                Declarations.lm.WriteToLog("ExportToExcel", "ExportGridDataToExcel", LogManager.MessageType.ERR, ex.Message);
            }
        }

        /// <summary>
        /// The check box column that selects rows holds no data and is left out.
        /// </summary>
        private DataTable GridToTable(RadGridView dgv)
        {
            DataTable table = new DataTable();
            for (int col = 0; col < dgv.Columns.Count; col++)
            {
                if (dgv.Columns[col].IsVisible && !(dgv.Columns[col] is GridViewCheckBoxColumn))
                {
                    // The grid column Name becomes the ColumnName that the row loop uses to find
                    // cells, so grid names must be unique or Add throws. HeaderText becomes the
                    // Caption.
                    table.Columns.Add(new DataColumn(dgv.Columns[col].Name) { Caption = dgv.Columns[col].HeaderText });
                }
            }
            for (int row = 0; row < dgv.Rows.Count; row++)
            {
                DataRow dataRow = table.NewRow();
                foreach (DataColumn column in table.Columns)
                {
                    object value = dgv.Rows[row].Cells[column.ColumnName].Value;
                    // Every cell is stored as text, and a null becomes an empty string. Numbers
                    // and dates therefore reach ExcelOperate as strings.
                    dataRow[column] = value == null ? "" : value.ToString();
                }
                table.Rows.Add(dataRow);
            }
            return table;
        }
    }
}
