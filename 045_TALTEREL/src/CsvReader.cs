using System.Collections.Generic;
using System.IO;
using System.Text;

namespace TALTEREL
{
    /// <summary>
    /// CSV Reader: reads what CsvWriter writes (fields quoted with double quotes when they hold a
    /// comma, a quote, a line break or edge spaces; inner quotes doubled).
    /// </summary>
    public class CsvReader
    {
        private const char DELIMITER = ',';
        private const char QUOTE = '"';

        private Encoding _encoding;

        /// <summary>
        /// Trim spaces around the unquoted fields.
        /// </summary>
        private bool _trimSpace;

        public CsvReader(Encoding encoding, bool trimSpace)
        {
            _encoding = encoding;
            _trimSpace = trimSpace;
        }

        /// <summary>
        /// Reads every row of the stream. A line break inside a quoted field stays in the field.
        /// </summary>
        public CsvData Read(Stream stream)
        {
            string text;
            using (var reader = new StreamReader(stream, _encoding, true, 1024, true))
            {
                text = reader.ReadToEnd();
            }

            var data = new CsvData();
            var fields = new List<string>();
            var field = new StringBuilder();
            bool quoted = false;
            bool inQuote = false;
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (inQuote)
                {
                    if (c == QUOTE)
                    {
                        if (i + 1 < text.Length && text[i + 1] == QUOTE)
                        {
                            field.Append(QUOTE);
                            i += 2;
                            continue;
                        }
                        inQuote = false;
                    }
                    else
                    {
                        field.Append(c);
                    }
                    i++;
                    continue;
                }

                if (c == QUOTE && field.ToString().Trim().Length == 0)
                {
                    field.Clear();
                    quoted = true;
                    inQuote = true;
                }
                else if (c == DELIMITER)
                {
                    fields.Add(endField(field, quoted));
                    quoted = false;
                }
                else if (c == '\r' || c == '\n')
                {
                    fields.Add(endField(field, quoted));
                    quoted = false;
                    data.Rows.Add(new CsvRow(fields.ToArray()));
                    fields.Clear();
                    if (c == '\r' && i + 1 < text.Length && text[i + 1] == '\n')
                    {
                        i++;
                    }
                }
                else if (!quoted)
                {
                    field.Append(c);
                }
                i++;
            }

            // The last line may have no line break.
            if (field.Length > 0 || fields.Count > 0 || quoted)
            {
                fields.Add(endField(field, quoted));
                data.Rows.Add(new CsvRow(fields.ToArray()));
            }

            return data;
        }

        private string endField(StringBuilder field, bool quoted)
        {
            string value = field.ToString();
            field.Clear();
            return (_trimSpace && !quoted) ? value.Trim() : value;
        }
    }
}
