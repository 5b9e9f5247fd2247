// Stand-in for ExcelDataReader 2.x's Excel namespace (see README): reads an .xlsx with EPPlus.
using System;
using System.Data;
using System.IO;
using OfficeOpenXml;

namespace Excel
{
    public interface IExcelDataReader : IDisposable
    {
        DataSet AsDataSet();
        void Close();
    }

    public static class ExcelReaderFactory
    {
        public static IExcelDataReader CreateOpenXmlReader(Stream fileStream)
        {
            return new ExcelOpenXmlReader(fileStream);
        }
    }

    /// <summary>
    /// Each sheet becomes a table named after it, with every row from the first (headers are
    /// data, as ExcelDataReader 2 gives them by default); empty cells are DBNull.
    /// </summary>
    internal class ExcelOpenXmlReader : IExcelDataReader
    {
        private readonly Stream stream;

        public ExcelOpenXmlReader(Stream stream)
        {
            this.stream = stream;
        }

        public DataSet AsDataSet()
        {
            DataSet result = new DataSet();
            using (ExcelPackage package = new ExcelPackage(stream))
            {
                foreach (ExcelWorksheet sheet in package.Workbook.Worksheets)
                {
                    DataTable table = new DataTable(sheet.Name);
                    int rows = sheet.Dimension == null ? 0 : sheet.Dimension.End.Row;
                    int columns = sheet.Dimension == null ? 0 : sheet.Dimension.End.Column;
                    for (int c = 1; c <= columns; c++)
                        table.Columns.Add("Column" + (c - 1), typeof(object));
                    for (int r = 1; r <= rows; r++)
                    {
                        DataRow row = table.NewRow();
                        for (int c = 1; c <= columns; c++)
                            row[c - 1] = sheet.Cells[r, c].Value ?? DBNull.Value;
                        table.Rows.Add(row);
                    }
                    result.Tables.Add(table);
                }
            }
            return result;
        }

        public void Close()
        {
            stream.Close();
        }

        public void Dispose()
        {
            stream.Dispose();
        }
    }
}
