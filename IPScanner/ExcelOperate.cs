/*
 * Moves tabular data between DataTable or DataSet objects and Excel files in two ways: NPOI builds
 * or parses workbooks in memory, and OLE DB queries a sheet as if it were a database table. An
 * export passes a DataTable through CreateExcel, which writes a header row and text cells, then
 * through ParseFilePath, and finally to the file. Read parses a sheet with NPOI and converts each
 * cell with GetCellValue; AppendWorkBook opens a workbook, passes it to a callback and writes it
 * back over the same file. ReadExcel builds a connection string from the file extension and fills
 * a DataSet with SQL. Failures go to Log.Write; some methods then rethrow, and others return false
 * or a result that may be null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.OleDb;
using System.IO;
using System.Linq;
using System.Security.AccessControl;

using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;

namespace IPScanner
{
    public class ExcelOperate
    {
        #region NPOI.ExportExcel
        /// <summary>
        /// DataTable导出到Excel文件
        /// </summary>
        /// <param name="dataTable">数据源</param>
        /// <param name="filePath">excel文件绝对路径</param>
        public bool ExportExcel(DataTable dataTable, string filePath)
        {
            IWorkbook workBook = null;

            try
            {
                // A path ending in .xlsx also contains ".xls", so both checks match it. The .xlsx
                // check must run second so that its XSSFWorkbook replaces the HSSFWorkbook.
                // Example: "out.xlsx" first gets HSSF, then XSSF.
                if (filePath.Contains(".xls"))
                {
                    // 2003版本
                    workBook = new HSSFWorkbook();
                }

                if (filePath.Contains(".xlsx"))
                {
                    // 2007版本
                    workBook = new XSSFWorkbook();
                }

                workBook = this.CreateExcel(workBook, dataTable, filePath);

                // ParseFilePath creates the folder and deletes any existing file. Without that
                // step, FileMode.CreateNew below throws when the file already exists, and the
                // export returns false.
                string realFilePath = ParseFilePath(filePath);
                using (FileStream fileStream = new FileStream(realFilePath, FileMode.CreateNew, FileAccess.Write))
                {
                    // The whole workbook is serialised into memory first and then copied to the
                    // file as a single byte array.
                    MemoryStream memoryStream = new MemoryStream();
                    workBook.Write(memoryStream);
                    byte[] bytes = memoryStream.ToArray();
                    fileStream.Write(bytes, 0, bytes.Length);
                    fileStream.Flush();
                    memoryStream.Close();
                    memoryStream.Dispose();
                    fileStream.Close();
                    fileStream.Dispose();
                    workBook.Close();
                    workBook = null;
                    bytes = null;
                }
                return true;
            }
            catch (Exception ex)
            {
                // The error is logged and reported as false rather than thrown; this includes
                // exceptions rethrown from CreateExcel.
                Log.Write(ex.ToString());
                return false;
            }
        }

        /// <summary>
        /// DataTable写入Excel工作簿
        /// </summary>
        /// <param name="workBook"></param>
        /// <param name="dataTable"></param>
        /// <param name="filePath"></param>
        public IWorkbook CreateExcel(IWorkbook workBook, DataTable dataTable, string filePath)
        {
            ISheet sheet = null;
            ICell cell = null;

            try
            {
                // An unnamed table takes its sheet name from the file name without its extension;
                // the method returns null when there is no path to take it from.
                if (dataTable.TableName == "" || dataTable.TableName == null)
                {
                    if (string.IsNullOrEmpty(filePath))
                        return null;
                    // The Replace chain removes characters that Excel rejects in sheet names,
                    // covering both the ASCII and the full-width colon and question mark.
                    sheet = workBook.CreateSheet(Path.GetFileNameWithoutExtension(filePath)
                        .Replace("\"", string.Empty).Replace("/", string.Empty).Replace("：", string.Empty).Replace(":", string.Empty)
                        .Replace("？", string.Empty).Replace("?", string.Empty).Replace("*", string.Empty).Replace("[", string.Empty)
                        .Replace("]", string.Empty)
                        );
                }
                else
                {
                    sheet = workBook.CreateSheet(dataTable.TableName.Replace("\"", string.Empty).Replace("/", string.Empty).Replace("：", string.Empty).Replace(":", string.Empty)
                        .Replace("？", string.Empty).Replace("?", string.Empty).Replace("*", string.Empty).Replace("[", string.Empty).Replace("]", string.Empty));
                }

                //生成表头
                var headerRow = sheet.CreateRow(0);
                // Each header cell takes its column's Caption, which defaults to the ColumnName,
                // at the column's Ordinal, so headers line up with the data cells.
                foreach (DataColumn column in dataTable.Columns)
                {
                    ICell headerCell = headerRow.CreateCell(column.Ordinal);
                    headerCell.SetCellValue(column.Caption);
                }


                //写入DataTable的数据。
                //对数据表数据的循环
                int rowsCount = dataTable.Rows.Count;
                int colCount = dataTable.Columns.Count;

                // Data rows start at sheet row 1, below the header. Every value is written as text
                // through ToString, so numbers and dates lose their type and DBNull becomes an
                // empty string. Example: a table of 2 rows × 3 columns fills sheet rows 1–2, cells
                // 0–2.
                for (int rowIndex = 0; rowIndex < rowsCount; rowIndex++)
                {
                    var dataRow = sheet.CreateRow(rowIndex + 1);
                    for (int columnIndex = 0; columnIndex < colCount; columnIndex++)
                    {
                        cell = dataRow.CreateCell(columnIndex);
                        cell.SetCellValue(dataTable.Rows[rowIndex][columnIndex].ToString());
                    }
                }

                return workBook;
            }
            catch (Exception ex)
            {
                Log.Write(ex.ToString());
                // The exception is logged here and rethrown; ExportExcel logs it again when it
                // catches it.
                throw ex;
            }
        }
        #endregion

        #region for ExcelExportControl
        /// <summary>
        /// Loads the workbook at filePath, lets invoke change it in place, and saves it back over
        /// the same path; the callback's return value is ignored. fileMode defaults to Open, so a
        /// missing file throws. Exceptions are logged and rethrown after cleanup.
        /// </summary>
        public void AppendWorkBook(string filePath, Func<IWorkbook, IWorkbook> invoke, FileMode fileMode = FileMode.Open)
        {
            IWorkbook workBook = null;
            FileStream fileReader = null;
            FileStream fileWriter = null;
            try
            {
                fileReader = new FileStream(filePath, fileMode, FileAccess.ReadWrite, FileShare.ReadWrite);
                // The extension test is exact and case-sensitive: only ".xlsx" gives XSSF, and
                // ".XLSX" or any other extension is read as the older binary format.
                if (Path.GetExtension(filePath) == ".xlsx")
                {
                    workBook = new XSSFWorkbook(fileReader);
                }
                else
                {
                    workBook = new HSSFWorkbook(fileReader);
                }

                if (invoke != null)
                    invoke(workBook);

                // The reader stream is still open at this point. FileShare.ReadWrite on both
                // streams lets this second handle open, and FileMode.Create truncates the file
                // before the changed workbook is written.
                fileWriter = new FileStream(filePath, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite);
                workBook.Write(fileWriter);
            }
            catch (Exception ex)
            {
                Log.Write(ex.ToString());
                throw ex;
            }
            finally
            {
                // Cleanup runs after both success and failure, and the workbook is closed before
                // either stream.
                if (workBook != null)
                {
                    workBook.Close();
                    workBook = null;
                }
                if (fileWriter != null)
                {
                    fileWriter.Close();
                    fileWriter.Dispose();
                    fileWriter = null;
                }
                if (fileReader != null)
                {
                    fileReader.Close();
                    fileReader.Dispose();
                    fileReader = null;
                }
            }
        }
        /// <summary>
        /// Returns null when the file does not exist. sheetName selects the sheet; a blank or
        /// unknown name falls back to the first sheet. The first used row decides which columns
        /// exist, giving one per header cell that holds a string. isFirstRowColumn decides whether
        /// those cells become column names and are skipped as data, or whether the columns get
        /// default names and that row is read as data too.
        /// </summary>
        public DataSet Read(string filePath, string sheetName, bool isFirstRowColumn = true)
        {
            if (!File.Exists(filePath))
                return null;

            IWorkbook workBook = null;
            FileStream fs = null;

            try
            {

                fs = new FileStream(filePath, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite);
                if (Path.GetExtension(filePath) == ".xlsx")
                {
                    workBook = new XSSFWorkbook(fs);
                }
                else
                {
                    workBook = new HSSFWorkbook(fs);
                }
                ISheet sheet = null;
                if (!string.IsNullOrEmpty(sheetName))
                {
                    try
                    {
                        sheet = workBook.GetSheet(sheetName);
                    }
                    catch { }
                }
                if (sheet == null)
                    sheet = workBook.GetSheetAt(0);

                if (sheet != null)
                {
                    DataTable data = new DataTable(sheet.SheetName);

                    //第一行数据为列名
                    // The first used row holds the names; an empty sheet has none and gives an
                    // empty table.
                    var row = sheet.GetRow(sheet.FirstRowNum);

                    //最后一列名的标号 即总的列数
                    var cellCount = row == null ? 0 : row.LastCellNum;
                    // The table column made for each sheet column that has a header name.
                    var columns = new Dictionary<int, DataColumn>();

                    // LastCellNum is one past the last cell index, so j visits every header cell.
                    // Example: with header cells "IP" and "MAC" in columns 0–1 and no cell in
                    // column 2, only columns 0 and 1 get a DataColumn.
                    for (var j = row == null ? 0 : row.FirstCellNum; j < cellCount; ++j)
                    {
                        var cellName = row.GetCell(j)?.StringCellValue;
                        if (cellName != null)
                        {
                            var column = new DataColumn(cellName);
                            // A DataColumn created without a name receives an automatic name such
                            // as Column1 when it is added to the table.
                            if (!isFirstRowColumn)
                                column = new DataColumn();
                            data.Columns.Add(column);
                            columns[j] = column;
                        }
                    }
                    //数据起始行的标号
                    var rowCount = isFirstRowColumn ? sheet.FirstRowNum + 1 : sheet.FirstRowNum;
                    // Data starts one row below the header, or at the header row itself when
                    // isFirstRowColumn is false. Rows that are missing are skipped, but a row that
                    // exists with no mapped cells still adds a row of DBNull values.
                    for (int i = rowCount; i <= sheet.LastRowNum; ++i)
                    {
                        var sheetRow = sheet.GetRow(i);

                        if (sheetRow == null) continue;

                        var dataRow = data.NewRow();
                        // Cells at or beyond the header's cellCount are dropped, so data wider
                        // than the header is lost.
                        for (int j = sheetRow.FirstCellNum; j < cellCount; ++j)
                        {
                            var cell = sheetRow.GetCell(j);
                            // A cell under a header without a name has no column and is skipped.
                            if (cell != null && columns.ContainsKey(j))
                            {
                                var value = this.GetCellValue(cell);
                                dataRow[columns[j]] = value;
                            }
                        }
                        data.Rows.Add(dataRow);
                    }

                    // Merge copies the table into a new DataSet, and that DataSet is what the
                    // caller receives.
                    DataSet set = new DataSet();
                    set.Merge(data);
                    return set;
                }

                return null;
            }
            catch (Exception ex)
            {
                Log.Write(ex.ToString());
                throw ex;
            }
            finally
            {
                // The stream is closed before the workbook, and both cleanups run even when the
                // exception is rethrown.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
                if (workBook != null)
                {
                    workBook.Close();
                    workBook = null;
                }
            }
        }


        /// <summary>
        /// Dispatches on the exact runtime type, so only int, double, string, DateTime and bool get
        /// a typed write. Other types, such as long, float or decimal, reach the last branch and
        /// are stored as text through ToString. Example: 5L becomes the text "5".
        /// </summary>
        public void SetCellValue(ICell cell, object obj)
        {
            if (obj.GetType() == typeof(int))
            {
                cell.SetCellValue((int)obj);
            }
            else if (obj.GetType() == typeof(double))
            {
                cell.SetCellValue((double)obj);
            }
            else if (obj.GetType() == typeof(IRichTextString))
            {
                cell.SetCellValue((IRichTextString)obj);
            }
            else if (obj.GetType() == typeof(string))
            {
                cell.SetCellValue(obj.ToString());
            }
            else if (obj.GetType() == typeof(DateTime))
            {
                cell.SetCellValue((DateTime)obj);
            }
            else if (obj.GetType() == typeof(bool))
            {
                cell.SetCellValue((bool)obj);
            }
            else
            {
                cell.SetCellValue(obj.ToString());
            }
        }
        /// <summary>
        /// A blank cell gives null. A numeric cell gives a DateTime when its format is a date
        /// format, and a double otherwise. A formula cell gives the formula text, not its computed
        /// result. Every other cell type, strings included, is read through StringCellValue. Any
        /// exception while reading gives an empty string instead of propagating.
        /// </summary>
        public object GetCellValue(ICell cell)
        {
            object obj = null;
            try
            {
                if (cell.CellType != CellType.Blank)
                {
                    switch (cell.CellType)
                    {
                        case CellType.Numeric:
                            // 日期比较特殊,先判断是否是日期格式
                            if (DateUtil.IsCellDateFormatted(cell))
                            {
                                obj = cell.DateCellValue;
                            }
                            else
                            {
                                obj = cell.NumericCellValue;
                            }
                            break;

                        case CellType.Boolean:
                            obj = cell.BooleanCellValue;
                            break;

                        case CellType.Formula:
                            obj = cell.CellFormula;
                            break;

                        default:
                            obj = cell.StringCellValue;
                            break;
                    }
                }
            }
            catch (Exception)
            {
                //指定单元格取值时，如单元格公式不正确会报错，视为正常情况(测试报错也不一定是表格问题，原因未知)
                obj = "";
            }

            return obj;
        }
        /// <summary>
        /// 处理导出文件路径
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        private string ParseFilePath(string filePath)
        {
            // Prepares an export path by creating a missing folder and deleting any existing file,
            // then returns the path unchanged so the caller can create the file fresh.
            string dirPath = Path.GetDirectoryName(filePath);
            if (!Directory.Exists(dirPath))
                Directory.CreateDirectory(dirPath);

            if (File.Exists(filePath))
                File.Delete(filePath);
            return filePath;
        }

        #endregion

        #region for Import
        /// <summary>
        /// HDR decides whether the first sheet row is treated as column names, and IMEX=1 makes the
        /// driver read mixed-type columns as text. The .xls string uses the Jet 4.0 provider and
        /// the .xlsx string uses the ACE 12.0 provider, which must be installed.
        /// </summary>
        private const string xlsConnectionStr = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source={0};Extended Properties='Excel 8.0;HDR={1};IMEX=1;'";
        private const string xlsxConnectionStr = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source={0};Extended Properties='Excel 12.0;HDR={1};IMEX=1;'";
        /// <summary>
        /// skipHeader true maps to HDR=Yes, so the first row names the columns instead of becoming
        /// data. The extension is lower-cased first, so ".XLSX" also selects ACE. Any other
        /// extension selects Jet, and an empty name gives an empty string.
        /// </summary>
        private string GetExcelConnectionString(string fileName, bool skipHeader = true)
        {
            if (!string.IsNullOrEmpty(fileName))
            {
                string ext = Path.GetExtension(fileName).ToLower();
                if (ext.Equals(".xlsx"))
                    return string.Format(xlsxConnectionStr, fileName, skipHeader ? "Yes" : "No");
                return string.Format(xlsConnectionStr, fileName, skipHeader ? "Yes" : "No");
            }
            return string.Empty;
        }
        /// <summary>
        /// Reads one sheet through OLE DB and returns null if the file is missing. Any other
        /// failure is only logged, so the result may be null or only partly filled. A blank sheet
        /// name selects the first table the schema lists.
        /// </summary>
        public DataSet ReadExcel(string fileName, string sheet, bool skipHeader = true)
        {
            OleDbConnection con = null;
            OleDbDataAdapter ada = null;
            DataSet ds = null;
            if (!File.Exists(fileName))
                return null;
            string connectionString = GetExcelConnectionString(fileName, skipHeader);
            try
            {
                con = new OleDbConnection(connectionString);
                con.Open();
                //sheet为空，读取第一个Sheet
                if (sheet == null || sheet.Trim() == string.Empty)
                {
                    // Column 2 of the schema row is TABLE_NAME. Replacing quotes with spaces keeps
                    // the length the same, so the '$' index taken from the original string still
                    // applies; the text is then cut at the last '$' and trimmed. Example: "'My
                    // Sheet$'" → " My Sheet$ " → " My Sheet" → "My Sheet".
                    DataTable sheetDataTable = con.GetOleDbSchemaTable(OleDbSchemaGuid.Tables, null);
                    //查询可用的工作簿
                    sheet = sheetDataTable.Rows[0][2].ToString()?.Replace('\'', ' ').Remove(sheetDataTable.Rows[0][2].ToString().LastIndexOf('$')).Trim();
                }
                // ']' is removed so the name cannot close the bracketed identifier early, and '$'
                // is added back to address the worksheet. The adapter receives the connection
                // string rather than con, so it opens its own connection for the query.
                ada = new OleDbDataAdapter("SELECT * FROM [" + sheet.Replace("]", string.Empty) + "$]", connectionString);
                ds = new DataSet();
                ada.Fill(ds);
                //去掉空数据的行
                if (ds != null && ds.Tables != null && ds.Tables.Count > 0)
                {
                    // Names the filled table after the sheet instead of the adapter's default
                    // name.
                    ds.Tables[0].TableName = sheet;
                    DataRowCollection rows = ds.Tables[0].Rows;
                    // Removes rows whose values are all null, DBNull or whitespace. The loop runs
                    // backwards so that RemoveAt does not shift rows that have not been checked
                    // yet.
                    for (int ix = rows.Count - 1; ix >= 0; ix--)
                    {
                        if (rows[ix].ItemArray != null)
                        {
                            if (rows[ix].ItemArray.All(x => x == null || x.ToString().Trim().Length == 0))
                                rows.RemoveAt(ix);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(ex.ToString());
            }
            finally
            {
                // The adapter and connection are disposed only when the connection is still open,
                // so this cleanup depends on con.Open having succeeded.
                if (con != null && con.State == ConnectionState.Open)
                {
                    con.Close();
                    if (ada != null)
                        ada.Dispose();
                    con.Dispose();
                }
            }
            return ds;
        }
        #endregion


    }
}
