using System.Collections.Generic;

namespace TALTEREL
{
    /// <summary>
    /// CSV Data: the rows of a CSV file, read by CsvReader and written by CsvWriter.
    /// </summary>
    public class CsvData
    {
        /// <summary>
        /// Rows
        /// </summary>
        public List<CsvRow> Rows { get; private set; }

        public CsvData()
        {
            Rows = new List<CsvRow>();
        }

        /// <summary>
        /// Copy: the rows are copied, so adding rows to the copy leaves the source as it is.
        /// </summary>
        public CsvData(CsvData data)
        {
            Rows = new List<CsvRow>();
            foreach (CsvRow row in data.Rows)
            {
                Rows.Add(new CsvRow((string[])row.Datas.Clone()));
            }
        }
    }

    /// <summary>
    /// CSV Row: the fields of one line.
    /// </summary>
    public class CsvRow
    {
        /// <summary>
        /// Fields
        /// </summary>
        public string[] Datas { get; private set; }

        /// <summary>
        /// A row with no field (an empty line).
        /// </summary>
        public static CsvRow BlankRow
        {
            get { return new CsvRow(new string[0]); }
        }

        public CsvRow(string[] datas)
        {
            Datas = datas;
        }
    }
}
