/*
 * Parses CSV text once, in the constructor, into a jagged string array, then serves rows, columns
 * and typed cells from it. Row 0 is the header row: its cells become column names, and the first
 * cell of every row, header row included, becomes that row's name. Both name maps resolve to
 * indices, and every lookup by name passes into the matching index overload. That overload checks
 * bounds and returns null or a default value instead of throwing. The class itself writes nothing
 * after construction, so the counts, maps and data stay in step.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

namespace FENVALIX.Common
{
    public class CSVReader
    {
        /// <summary>
        /// Used when the caller passes null or an empty separator list, so a plain comma splits
        /// fields.
        /// </summary>
        private static readonly string[] defaultSeparaters = new string[] { "," };
        /// <summary>
        /// Covers CRLF, lone CR and lone LF breaks. "\r\n" is listed first so a CRLF pair splits as
        /// one break. Any empty pieces are dropped by RemoveEmptyEntries, so blank lines never
        /// become rows.
        /// </summary>
        private static readonly string[] rowSeparaters = new string[] { "\r\n", "\r", "\n" };
        /// <summary>
        /// One string array per non-blank line, in file order, with the header line at index 0.
        /// Every inner array has exactly ColumnCount entries.
        /// </summary>
        private string[][] data;
        /// <summary>
        /// Maps the first cell of each row to its row index. With duplicate first cells the later
        /// row wins, so there can be fewer keys than RowCount.
        /// </summary>
        private Dictionary<string, int> rowHeaders;
        /// <summary>
        /// Maps each header-row cell to its column index. A repeated header name keeps the
        /// rightmost column.
        /// </summary>
        private Dictionary<string, int> columnHeaders;
        /// <summary>CSVファイル読み込み</summary>
        /// <param name="text">CSVファイルの中身</param>
        /// <param name="separators">CSV区切り文字</param>
        /// <exception cref="NullReferenceException"></exception>
        /// <exception cref="DataMisalignedException"></exception>
        public CSVReader(string text, string[] separators = null)
        {
            // Null or empty text is reported as NullReferenceException, not ArgumentException,
            // which matters to callers that catch by type.
            if (string.IsNullOrEmpty(text))
            {
                throw new NullReferenceException("Unable to construct CSVReader as text is null or empty.");
            }

            var rows = text.Split(rowSeparaters, StringSplitOptions.RemoveEmptyEntries);
            if (rows.Length == 0 || rows[0].Length == 0)
            {
                throw new NullReferenceException("Unable to construct CSVReader as csv is empty.");
            }

            if (separators == null || separators.Length == 0)
            {
                separators = defaultSeparaters;
            }
            RowCount = rows.Length;
            // The header line fixes the column count. StringSplitOptions.None keeps empty fields,
            // so "a,,c" counts as 3 columns and a trailing comma adds one more.
            ColumnCount = rows[0].Split(separators, StringSplitOptions.None).Length;
            data = new string[RowCount][];
            rowHeaders = new Dictionary<string, int>();

            for (int i = 0; i < RowCount; i++)
            {
                var row = rows[i].Split(separators, StringSplitOptions.None);

                // Every row must split into exactly as many fields as the header. With header
                // "A,B,C", the line "x,y" gives 2 and throws, and so does "x,y,z,w". Construction
                // stops at the first bad row.
                if (row.Length != ColumnCount)
                {
                    throw new DataMisalignedException(string.Format("Row and Header has different array size - {0}", rows[i]));
                }

                if (i == 0)
                {
                    columnHeaders = new Dictionary<string, int>();
                    for (int k = 0; k < ColumnCount; k++)
                    {
                        columnHeaders[row[k]] = k;
                    }
                }

                // This also runs for row 0, so the header line's first cell is itself a row name
                // that maps to 0.
                rowHeaders[row[0]] = i; //行の一つ目を取る!!
                data[i] = row;
            }
        }

        public int RowCount { get; private set; }

        public int ColumnCount { get; private set; }

        /// <summary>
        /// Writes one Unity log entry per row, with each field followed by ", ".
        /// </summary>
        public void Log()
        {
            foreach (var row in data)
            {
                string log = string.Empty;
                foreach (var value in row)
                {
                    log += value + ", ";
                }
                Debug.Log(log);
            }
        }

        /// <summary>行ヘッダ一覧取得</summary>
        /// <returns>行ヘッダ名の配列</returns>
        public string[] GetRowHeaders()
        {
            // Duplicate first cells appear only once here, so the array can be shorter than
            // RowCount.
            return rowHeaders.Keys.ToArray();
        }

        /// <summary>カラムヘッダ一覧取得</summary>
        /// <returns>カラムヘッダ名の配列</returns>
        public string[] GetColumnHeaders()
        {
            return columnHeaders.Keys.ToArray();
        }

        /// <summary>行Index取得</summary>
        /// <param name="rowHeader">取得したい行のヘッダ名</param>
        /// <returns>行Index/失敗の場合-1</returns>
        public int GetRowIndex(string rowHeader)
        {
            int index;
            // -1 marks a missing name. The index overloads treat it as out of range.
            return rowHeaders.TryGetValue(rowHeader, out index) ? index : -1;
        }

        /// <summary>カラムIndex取得</summary>
        /// <param name="columnHeader">取得したいカラムのヘッダ名</param>
        /// <returns>カラムIndex/失敗の場合-1</returns>
        public int GetColumnIndex(string columnHeader)
        {
            int index;
            return columnHeaders.TryGetValue(columnHeader, out index) ? index : -1;
        }

        /// <summary>行取得</summary>
        /// <param name="rowHeader">取得したい行のヘッダ名</param>
        /// <returns>行/失敗の場合null</returns>
        public string[] GetRow(string rowHeader)
        {
            int rowIndex = GetRowIndex(rowHeader);
            if (rowIndex == -1)
            {
                return null;
            }
            return GetRow(rowIndex);
        }

        /// <summary>行取得</summary>
        /// <param name="rowIndex">取得したい行Index</param>
        /// <returns>行/失敗の場合null</returns>
        public string[] GetRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= RowCount)
            {
                return null;
            }
            // Returns the stored array itself, not a copy, so changes a caller makes to it alter
            // what later lookups return.
            return data[rowIndex];
        }

        /// <summary>カラム取得</summary>
        /// <param name="columnHeader">取得したいカラムのヘッダ名</param>
        /// <returns>カラム/失敗の場合null</returns>
        public string[] GetColumn(string columnHeader)
        {
            int columnIndex = GetColumnIndex(columnHeader);
            if (columnIndex == -1)
            {
                return null;
            }
            return GetColumn(columnIndex);
        }

        /// <summary>カラム取得</summary>
        /// <param name="columnIndex">取得したいカラムIndex</param>
        /// <returns>カラム/失敗の場合null</returns>
        public string[] GetColumn(int columnIndex)
        {
            if (columnIndex < 0 || columnIndex >= ColumnCount)
            {
                return null;
            }
            // Builds a fresh array down one column. Index 0 holds the header cell, so data values
            // start at index 1.
            var column = new string[RowCount];
            for (int j = 0; j < RowCount; j++)
            {
                column[j] = data[j][columnIndex];
            }
            return column;
        }

        /// <summary>値取得</summary>
        /// <param name="rowHeader">行のヘッダ名</param>
        /// <param name="columnHeader">カラムのヘッダ名</param>
        /// <param name="defaultValue">失敗の場合に返すデフォルト値</param>
        /// <typeparam name="T">取得したい型</typeparam>
        /// <returns>値/失敗の場合デフォルト値</returns>
        public T GetValue<T>(string rowHeader, string columnHeader, T defaultValue = default(T))
        {
            // A missing row or column name becomes -1 and fails the range check in the index
            // overload, which returns defaultValue. For example, GetValue<int>("Nope", "A", 5)
            // gives 5 without logging.
            return GetValue<T>(GetRowIndex(rowHeader), GetColumnIndex(columnHeader), defaultValue);
        }

        /// <summary>値取得</summary>
        /// <param name="rowIndex">行Index</param>
        /// <param name="columnHeader">カラムのヘッダ名</param>
        /// <param name="defaultValue">失敗の場合に返すデフォルト値</param>
        /// <typeparam name="T">取得したい型</typeparam>
        /// <returns>値/失敗の場合デフォルト値</returns>
        public T GetValue<T>(int rowIndex, string columnHeader, T defaultValue = default(T))
        {
            return GetValue<T>(rowIndex, GetColumnIndex(columnHeader), defaultValue);
        }

        /// <summary>値取得</summary>
        /// <param name="rowHeader">行のヘッダ名</param>
        /// <param name="columnIndex">列Index</param>
        /// <param name="defaultValue">失敗の場合に返すデフォルト値</param>
        /// <typeparam name="T">取得したい型</typeparam>
        /// <returns>値/失敗の場合デフォルト値</returns>
        public T GetValue<T>(string rowHeader, int columnIndex, T defaultValue = default(T))
        {
            return GetValue<T>(GetRowIndex(rowHeader), columnIndex, defaultValue);
        }

        /// <summary>値取得</summary>
        /// <param name="rowIndex">行のIndex</param>
        /// <param name="columnIndex">列Index</param>
        /// <param name="defaultValue">失敗の場合に返すデフォルト値</param>
        /// <typeparam name="T">取得したい型</typeparam>
        /// <returns>値/失敗の場合デフォルト値</returns>
        public T GetValue<T>(int rowIndex, int columnIndex, T defaultValue = default(T))
        {
            // Out-of-range indices return defaultValue silently. Only a FormatException during
            // conversion gets logged.
            if (rowIndex < 0 || rowIndex >= RowCount || columnIndex < 0 || columnIndex >= ColumnCount)
            {
                return defaultValue;
            }
            try
            {
                var str = data[rowIndex][columnIndex];
                // Conversion goes through Convert.ChangeType with the invariant culture, so "1.5"
                // reads the same everywhere. Only FormatException is caught; other conversion
                // errors such as overflow still throw.
                return (T)Convert.ChangeType(str, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException ex)
            {
                // A cell like "abc" read as int ends up here: the error is logged and defaultValue
                // comes back.
                Debug.LogErrorFormat("CSVReader: Unable to retrieve the given type [{0}], with error \"{1}\"", typeof(T), ex.Message);
                return defaultValue;
            }
        }
    }
}
