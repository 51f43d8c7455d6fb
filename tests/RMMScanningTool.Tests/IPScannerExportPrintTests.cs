using System;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using IPScanner;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Telerik.WinControls.UI;
using Xunit;

namespace RMMScanningTool.Tests
{
    /// <summary>
    /// Save as .xls (ExportToExcel on ExcelOperate) and Print (PrintGridData, to the cups-pdf
    /// printer) from a scan grid filled the way FrmIPScan fills it.
    /// </summary>
    [Collection("IPScanner")]
    public class IPScannerExportPrintTests
    {
        readonly string work = AppRunner.NewWorkFolder();
        /// <summary>
        /// With HOME unset this falls back to /root. The print test looks for the printer's output
        /// file here.
        /// </summary>
        static readonly string PdfFolder = Path.Combine(Environment.GetEnvironmentVariable("HOME") ?? "/root", "PDF");

        /// <summary>Fills the scan grid from host files, as the scan folder's watcher does.</summary>
        void FillScanGrid(FrmIPScan scan, int hosts)
        {
            for (int i = 1; i <= hosts; i++)
            {
                string ip = "127.0.1." + i;
                string file = Path.Combine(work, ip + ".xml");
                File.WriteAllText(file, "<host><status state=\"up\"/>\n<address addr=\"" + ip + "\" addrtype=\"ipv4\"/>\n"
                    + "<Agent InstallStatus=\"Not Installed\" OSType=\"Linux\" OSName=\"Linux 5.4\" Version=\"\" RegID=\"\" ErrMsg=\"\"></Agent>\n</host>\n");
                // The handler is called directly with a Created event, so no watcher has to run.
                // The file is written first because the handler reads it.
                Ui.Call(scan, "UpdateDataTable", new FileSystemEventArgs(WatcherChangeTypes.Created, work, ip + ".xml"));
            }
        }

        /// <summary>Answers the file dialog that shows: the file name and Save, or Cancel.</summary>
        static IDisposable AnswerSaveDialog(string fileName)
        {
            return Ui.WhenShown<Form>(dialog =>
            {
                Control[] all = Descendants(dialog);
                // The file name box; the other one holds the file types.
                if (fileName != null) { all.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && !c.Text.Contains("(*.")).Text = fileName; }
                // With no file name the dialog is cancelled, which must leave no file behind.
                all.OfType<Button>().First(b => b.Text == (fileName != null ? "Save" : "Cancel")).PerformClick();
            }, form => form.Text == "Save As");
        }

        /// <summary>Presses OK in the print dialog that shows.</summary>
        static IDisposable AnswerPrintDialog()
        {
            return Ui.WhenShown<Form>(dialog => Descendants(dialog).OfType<Button>().First(b => b.Text == "OK").PerformClick(), form => form.Text == "Print");
        }

        static Control[] Descendants(Control control)
        {
            // Depth first: each control comes before its own children.
            return control.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
        }

        static string[][] ReadBack(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = WorkbookFactory.Create(stream).GetSheetAt(0);
                // Every row from 0 to LastRowNum must exist, since GetRow gives null for a missing
                // row. Cells lists only the cells that are defined.
                return Enumerable.Range(0, sheet.LastRowNum + 1).Select(r => sheet.GetRow(r).Cells.Select(c => c.ToString()).ToArray()).ToArray();
            }
        }

        static string PdfText(string pdf)
        {
            // -layout keeps each grid row on one line, and "-" sends the text to standard output.
            // The output is read before WaitForExit so a full pipe cannot stall the tool.
            Process tool = Process.Start(new ProcessStartInfo("pdftotext", "-layout \"" + pdf + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
            string text = tool.StandardOutput.ReadToEnd();
            tool.WaitForExit();
            return text;
        }

        [Fact]
        public void SaveAsXls_WritesTheVisibleColumnsAndEveryRow_AndCancelWritesNothing()
        {
            string file = Path.Combine(work, "scan.xls");
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                FillScanGrid(scan, 3);
                using (AnswerSaveDialog(null)) { Ui.Click(scan, "btnSaveXls_Click"); }
                // Cancel comes first, so the later save is the only thing that can create the
                // file.
                Assert.False(File.Exists(file));

                using (AnswerSaveDialog(file)) { Ui.Click(scan, "btnSaveXls_Click"); }
            });

            string[][] rows = ReadBack(file);
            // The header holds only the visible columns, with IP Address first.
            Assert.Equal(new[] { "IP Address", "Host Name", "Mac Address", "Operating System", "Agent Status", "Resource Type", "Agent Version", "Machine Status", "Description" }, rows[0]);
            // Sorted, because the rows need not keep the order they were filled in.
            Assert.Equal(new[] { "127.0.1.1", "127.0.1.2", "127.0.1.3" }, rows.Skip(1).Select(r => r[0]).OrderBy(ip => ip));
            // Column index 4 is Agent Status.
            Assert.Equal("Not Installed", rows[1][4]);
        }

        [Fact]
        public void ExportExcel_WritesXlsOrXlsxByTheFileName()
        {
            var table = new DataTable();
            table.Columns.Add("IP");
            table.Rows.Add("127.0.0.9");
            var excel = new ExcelOperate();

            Assert.True(excel.ExportExcel(table, Path.Combine(work, "a.xls")));
            Assert.True(excel.ExportExcel(table, Path.Combine(work, "b.xlsx")));

            // D0 CF starts the compound-file format of .xls, and PK starts the zip package of
            // .xlsx.
            Assert.Equal(new byte[] { 0xD0, 0xCF }, File.ReadAllBytes(Path.Combine(work, "a.xls")).Take(2));
            Assert.Equal(new byte[] { (byte)'P', (byte)'K' }, File.ReadAllBytes(Path.Combine(work, "b.xlsx")).Take(2));
            Assert.Equal("127.0.0.9", ReadBack(Path.Combine(work, "b.xlsx"))[1][0]);
        }

        [Fact]
        public void ExcelRead_TakesTheTableWhereItStarts_AndAnEmptySheetAsEmpty()
        {
            string file = Path.Combine(work, "read.xls");
            var book = new HSSFWorkbook();
            // The table starts at B2 and its header has a gap in C.
            ISheet hosts = book.CreateSheet("Hosts");
            // Indexes are zero-based: row 1 is sheet row 2, and cell 1 is column B.
            IRow header = hosts.CreateRow(1);
            header.CreateCell(1).SetCellValue("IP");
            header.CreateCell(3).SetCellValue("Status");
            IRow host = hosts.CreateRow(2);
            host.CreateCell(1).SetCellValue("127.0.0.9");
            // Column C has data but no header, and is expected to be dropped.
            host.CreateCell(2).SetCellValue("x");
            host.CreateCell(3).SetCellValue("Online");
            book.CreateSheet("Empty");
            using (FileStream stream = File.Create(file)) { book.Write(stream); }
            var excel = new ExcelOperate();

            DataTable table = excel.Read(file, "Hosts").Tables[0];
            DataTable empty = excel.Read(file, "Empty").Tables[0];

            Assert.Equal(new[] { "IP", "Status" }, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName));
            Assert.Equal(new object[] { "127.0.0.9", "Online" }, table.Rows.Cast<DataRow>().Single().ItemArray);
            // An empty sheet gives a table with no columns and no rows, not an error.
            Assert.Equal(0, empty.Columns.Count + empty.Rows.Count);
        }

        [Fact]
        public void Print_PrintsTheRowsPageByPage_WithTheHeaderOnEachPage()
        {
            Directory.CreateDirectory(PdfFolder);
            // Only a file added after this snapshot counts as this print's output.
            string[] before = Directory.GetFiles(PdfFolder);
            IPScannerApp.WithMainWindow(main =>
            {
                FrmIPScan scan = IPScannerApp.ScanScreen(main);
                // Forty rows are enough to need a second page.
                FillScanGrid(scan, 40);
                using (AnswerPrintDialog()) { Ui.Click(scan, "btnPrint_Click"); }
            });

            // The file must exist and be non-empty. The extra pump below gives the printer time to
            // finish writing it.
            Assert.True(Ui.PumpUntil(() => Directory.GetFiles(PdfFolder).Except(before).Any(f => new FileInfo(f).Length > 0), 60));
            Ui.Pump(1000);
            string text = PdfText(Directory.GetFiles(PdfFolder).Except(before).Single());
            // pdftotext ends each page with a form feed, so the blank piece after the last one is
            // dropped.
            string[] pages = text.Split('\f').Where(p => p.Trim() != "").ToArray();
            Assert.True(pages.Length >= 2);
            Assert.All(pages, page => Assert.Contains("IP Address", page));
            Assert.All(Enumerable.Range(1, 40), i => Assert.Contains("127.0.1." + i + " ", text));
        }
    }
}
