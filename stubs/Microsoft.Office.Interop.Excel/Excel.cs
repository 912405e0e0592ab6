// Stand-in for Excel's automation interface (Microsoft.Office.Interop.Excel), which can't be had
// here: it holds only the members that pdf_to_excel calls. The sheet keeps the cells written to it,
// and Workbook.SaveAs writes them as a real .xlsx file through DocumentFormat.OpenXml.
using System.Collections.Generic;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using Sheet = DocumentFormat.OpenXml.Spreadsheet;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Does nothing in this stub, unlike Excel, where Quit shuts down the running Excel
        /// application.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add()
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        readonly Worksheet sheet = new Worksheet();

        public object ActiveSheet
        {
            get { return sheet; }
        }

        /// <summary>
        /// Writes every value as an inline string, so a number comes back as text, unlike Excel,
        /// which keeps numbers as numbers.
        /// </summary>
        public void SaveAs(object Filename)
        {
            using (SpreadsheetDocument document = SpreadsheetDocument.Create((string)Filename, SpreadsheetDocumentType.Workbook))
            {
                WorkbookPart workbookPart = document.AddWorkbookPart();
                WorksheetPart sheetPart = workbookPart.AddNewPart<WorksheetPart>();
                Sheet.SheetData sheetData = new Sheet.SheetData();

                foreach (KeyValuePair<int, SortedDictionary<int, object>> row in sheet.Cells.Rows)
                {
                    Sheet.Row sheetRow = new Sheet.Row { RowIndex = (uint)row.Key };
                    foreach (KeyValuePair<int, object> cell in row.Value)
                    {
                        sheetRow.Append(new Sheet.Cell
                        {
                            CellReference = ColumnName(cell.Key) + row.Key,
                            DataType = Sheet.CellValues.InlineString,
                            InlineString = new Sheet.InlineString(new Sheet.Text(cell.Value.ToString()) { Space = SpaceProcessingModeValues.Preserve })
                        });
                    }
                    sheetData.Append(sheetRow);
                }

                sheetPart.Worksheet = new Sheet.Worksheet(sheetData);
                workbookPart.Workbook = new Sheet.Workbook(new Sheet.Sheets(
                    new Sheet.Sheet { Id = workbookPart.GetIdOfPart(sheetPart), SheetId = 1, Name = "Sheet1" }));
            }
        }

        /// <summary>
        /// Ignores SaveChanges and does nothing in this stub, unlike Excel, which closes the
        /// workbook.
        /// </summary>
        public void Close(object SaveChanges)
        {
        }

        static string ColumnName(int column)
        {
            string name = string.Empty;
            for (; column > 0; column = (column - 1) / 26)
                name = (char)('A' + (column - 1) % 26) + name;
            return name;
        }
    }

    public class Worksheet
    {
        public Range Cells { get; } = new Range();
    }

    public class Range
    {
        internal readonly SortedDictionary<int, SortedDictionary<int, object>> Rows = new SortedDictionary<int, SortedDictionary<int, object>>();

        public object this[object RowIndex, object ColumnIndex]
        {
            set
            {
                if (!Rows.ContainsKey((int)RowIndex))
                    Rows[(int)RowIndex] = new SortedDictionary<int, object>();
                Rows[(int)RowIndex][(int)ColumnIndex] = value;
            }
        }
    }
}
