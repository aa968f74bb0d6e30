using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.IO;

namespace TALTEREL
{
    /// <summary>
    /// CSV Writer
    /// </summary>
    public class CsvWriter : IDisposable
    {
        /// <summary>
        /// Default Delimiter
        /// </summary>
        private const string DEFAULT_DELIMITER = ",";

        /// <summary>
        /// StreamWriter
        /// </summary>
        private StreamWriter _writer;

        /// <summary>
        /// Delimiter
        /// </summary>
        private string _delimiter = DEFAULT_DELIMITER;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="stream">Stream</param>
        public CsvWriter(Stream stream)
        {
            _writer = new StreamWriter(stream);
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="path">CSV File Path</param>
        public CsvWriter(string path)
        {
            _writer = new StreamWriter(path);
        }

        public CsvWriter(string path, bool append, Encoding encoding)
        {
            _writer = new StreamWriter(path, append, encoding);
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~CsvWriter()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposing && null != _writer)
            {
                _writer.Dispose();
                // Clearing the field makes a second Dispose do
                // nothing. Write after Dispose throws NullReferenceException.
                _writer = null;
            }
        }

        /// <summary>
        /// Write
        /// </summary>
        /// <param name="data">CSV Data</param>
        public void Write(CsvData data)
        {
            _writer.Write(createCsvData(data));
        }

        /// <summary>
        /// Create CSV Data
        /// </summary>
        /// <param name="data">CSV Data</param>
        /// <returns>CSV String</returns>
        private string createCsvData(CsvData data)
        {
            if (null == data)
            {
                throw new ArgumentNullException();
            }

            if (0 == data.Rows.Count)
            {
                // No rows writes nothing, not even a line break.
                return string.Empty;
            }

            // Every row is padded to the widest row's field count, so with rows of 2 and 3 fields
            // the short row comes out as "a,b,".
            int maxColumn = data.Rows.Max((item) => item.Datas.Length);
            StringBuilder builder = new StringBuilder();
            foreach (CsvRow row in data.Rows)
            {
                // AppendLine ends every row, the last one included, with Environment.NewLine.
                builder.AppendLine(createCsvRow(row, maxColumn));
            }

            return builder.ToString();
        }

        /// <summary>
        /// Create CSV Row
        /// </summary>
        /// <param name="row">CSV Row</param>
        /// <param name="columnCount">Column Count</param>
        /// <returns>CSV Row Column</returns>
        private string createCsvRow(CsvRow row, int columnCount)
        {
            StringBuilder builder = new StringBuilder();

            for (int i = 0; i < columnCount; i++)
            {
                // Fields past the end of a shorter row are written as empty strings. A null field
                // makes isNeedQuote throw ArgumentNullException.
                string str = (i < row.Datas.Length) ? row.Datas[i] : string.Empty;
                str = isNeedQuote(str) ? quoteString(str) : str;
                builder.Append(str);
                builder.Append(_delimiter);
            }

            // Drops the delimiter added after the last field. The check covers a column count of
            // zero, where nothing was appended.
            if (builder.Length >= _delimiter.Length)
            {
                builder.Remove(builder.Length - _delimiter.Length, _delimiter.Length);
            }

            return builder.ToString();
        }

        /// <summary>
        /// Check Csv string
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool isNeedQuote(string str)
        {
            string pattern1 = ".*[,\\r\\n\"].*"; // Comma or Enter Or Quote
            string pattern2 = "^\\s"; // Head Space
            string pattern3 = "\\s$"; // Tail Space

            // A field is quoted when it holds a comma, CR, LF or double quote, or starts or ends
            // with whitespace. The comma test is fixed and does not follow _delimiter.
            if (Regex.IsMatch(str, pattern1) || Regex.IsMatch(str, pattern2) || Regex.IsMatch(str, pattern3))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Quote String
        /// </summary>
        /// <param name="str">Base String</param>
        /// <returns>Quoted String</returns>
        private string quoteString(string str)
        {
            // Change Quote To Double Quote
            str = str.Replace("\"", "\"\"");
            // Inner quotes are doubled before wrapping, so He said "hi" becomes "He said ""hi""".
            return string.Format("\"{0}\"", str);
        }
    }
}
