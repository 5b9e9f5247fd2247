/*
 * Parses delimited text into an in-memory grid of strings and offers lookups by index or by
 * header. The constructor splits the text into non-blank lines. The first line's field count sets
 * the width that every other line must match. Each first-line field is mapped to its column, and
 * each line's first field is mapped to its row. Header lookups give -1 on a miss, which the index
 * overloads treat as out of range, and GetValue converts one cell to the requested type with the
 * invariant culture.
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
        public int RowCount { get; private set; }
        public int ColumnCount { get; private set; }

        private static readonly string[] defaultSeparaters = { "," };
        private static readonly string[] rowSeparaters = { "\r\n", "\r", "\n" };

        private string[][] data;
        private Dictionary<string, int> rowHeaders;
        private Dictionary<string, int> columnHeaders;

        /// <summary>
        /// Throws NullReferenceException for null or empty text, or when no non-blank line remains.
        /// Throws DataMisalignedException when any line's field count differs from the first
        /// line's. Fields are split literally on the separators, and quotes are not interpreted.
        /// </summary>
        public CSVReader(string text, string[] separators = null)
        {
            if (string.IsNullOrEmpty(text))
            {
                throw new NullReferenceException("Unable to construct CSVReader as text is null or empty.");
            }

            // Blank lines are dropped, so "a,b\n\nc,d" gives two rows.
            var lines = text.Split(rowSeparaters, StringSplitOptions.RemoveEmptyEntries);

            if (lines.Length == 0 || lines[0].Length == 0)
            {
                throw new NullReferenceException("Unable to construct CSVReader as csv is empty.");
            }

            if (separators == null || separators.Length == 0)
            {
                separators = defaultSeparaters;
            }

            RowCount = lines.Length;
            // StringSplitOptions.None keeps empty fields, so "a,,b" counts as three columns.
            ColumnCount = lines[0].Split(separators, StringSplitOptions.None).Length;

            data = new string[RowCount][];
            rowHeaders = new Dictionary<string, int>();

            for (int i = 0; i < RowCount; i++)
            {
                var row = lines[i].Split(separators, StringSplitOptions.None);

                if (row.Length != ColumnCount)
                {
                    throw new DataMisalignedException("Row and Header has different array size - " + lines[i]);
                }

                if (i == 0)
                {
                    // First iteration, load header into dictionary.
                    columnHeaders = new Dictionary<string, int>();
                    for (int j = 0; j < ColumnCount; j++)
                    {
                        // A repeated header name keeps the index of its last occurrence.
                        columnHeaders[row[j]] = j;
                    }
                }

                // Every line, the header included, is keyed by its first field, so row 0 is the
                // header line itself; a repeated key keeps the later row index.
                rowHeaders[row[0]] = i;
                data[i] = row;
            }
        }

        /// <summary>
        /// Debug csv
        /// </summary>
        public void Log()
        {
            foreach (var row in data)
            {
                var str = "";
                foreach (var c in row)
                {
                    str += c + ", ";
                }
                Debug.Log(str);
            }
        }

        /// <summary>
        /// Get a array of all row headers
        /// </summary>
        public string[] GetRowHeaders()
        {
            return this.rowHeaders.Keys.ToArray();
        }

        /// <summary>
        /// Get a array of all column headers
        /// </summary>
        public string[] GetColumnHeaders()
        {
            return this.columnHeaders.Keys.ToArray();
        }

        /// <summary>
        /// Get the index according to the row's header
        /// </summary>
        /// <returns>If not found, -1 will be returned</returns>
        public int GetRowIndex(string rowHeader)
        {
            return this.rowHeaders.TryGetValue(rowHeader, out int value)
                ? value : -1;
        }

        /// <summary>
        /// Get the index of the column with the column's header
        /// </summary>
        /// <returns>If not found, -1 will be returned</returns>
        public int GetColumnIndex(string columnHeader)
        {
            return this.columnHeaders.TryGetValue(columnHeader, out int value)
                ? value : -1;
        }

        public string[] GetRow(string rowHeader)
        {
            var rowIndex = GetRowIndex(rowHeader);
            return rowIndex == -1 ? null : GetRow(rowIndex);
        }

        /// <summary>
        /// Returns the stored row array itself, so writing into it changes the reader's data; null
        /// for an index outside 0..RowCount-1.
        /// </summary>
        public string[] GetRow(int rowIndex)
        {
            return rowIndex >= 0 && rowIndex < RowCount ? this.data[rowIndex] : null;
        }

        public string[] GetColumn(string columnHeader)
        {
            var columnIndex = GetColumnIndex(columnHeader);
            return columnIndex == -1 ? null : GetColumn(columnIndex);
        }

        /// <summary>
        /// Builds a new array with one cell per row, so index 0 holds the column's own header name.
        /// </summary>
        public string[] GetColumn(int columnIndex)
        {
            if(columnIndex >= 0 && columnIndex < ColumnCount)
            {
                var data = new string[RowCount];
                for (int i = 0; i < RowCount; i++)
                {
                    data[i] = this.data[i][columnIndex];
                }
                return data;
            }

            return null;
        }

        public T GetValue<T>(string rowHeader, string columnHeader, T defaultValue = default)
        {
            return GetValue<T>(GetRowIndex(rowHeader), GetColumnIndex(columnHeader), defaultValue);
        }

        public T GetValue<T>(int rowIndex, string columnHeader, T defaultValue = default)
        {
            return GetValue<T>(rowIndex, GetColumnIndex(columnHeader), defaultValue);
        }
        public T GetValue<T>(string rowHeader, int columnIndex, T defaultValue = default)
        {
            return GetValue<T>(GetRowIndex(rowHeader), columnIndex, defaultValue);
        }

        /// <summary>
        /// With lines "name,price" and "apple,3", GetValue&lt;int&gt;("apple", "price") resolves to
        /// row 1, column 1 and converts "3" to 3. Only FormatException is caught and logged; other
        /// exceptions from Convert.ChangeType reach the caller.
        /// </summary>
        public T GetValue<T>(int rowIndex, int columnIndex, T defaultValue = default)
        {
            if (rowIndex < 0 || rowIndex >= RowCount || columnIndex < 0 || columnIndex >= ColumnCount)
            {
                return defaultValue;
            }

            try
            {
                var str = data[rowIndex][columnIndex];
                return (T)Convert.ChangeType(str, typeof(T), CultureInfo.InvariantCulture);
            }
            catch (FormatException err)
            {
                Debug.LogErrorFormat("CSVReader: Unable to retrieve the given type [{0}], with error \"{1}\"", typeof(T), err.Message);
                return defaultValue;
            }
        }
    }
}
