// Stand-in for a display device: reads the form posts (url-encoded or multipart) that the
// communicators send to the device's web interfaces.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Web;

namespace DisplaySimulator
{
    internal class FormData
    {
        /// <summary>Text fields in the order sent; a name may come more than once.</summary>
        public readonly List<KeyValuePair<string, string>> Fields = new List<KeyValuePair<string, string>>();
        /// <summary>File parts by field name: the file name sent and the bytes.</summary>
        public readonly Dictionary<string, KeyValuePair<string, byte[]>> Files = new Dictionary<string, KeyValuePair<string, byte[]>>();

        public string this[string name]
        {
            get
            {
                foreach (var field in Fields)
                {
                    if (field.Key == name) return field.Value;
                }
                return null;
            }
        }

        public List<string> All(string name)
        {
            return Fields.FindAll(f => f.Key == name).ConvertAll(f => f.Value);
        }

        public static FormData Read(string contentType, Stream body)
        {
            byte[] data;
            using (var ms = new MemoryStream())
            {
                body.CopyTo(ms);
                data = ms.ToArray();
            }
            FormData form = new FormData();
            contentType = contentType ?? string.Empty;
            int b = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
            if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase) && b >= 0)
            {
                form.readMultipart(data, Encoding.ASCII.GetBytes("--" + contentType.Substring(b + 9).Trim('"')));
            }
            else
            {
                foreach (string pair in Encoding.UTF8.GetString(data).Split('&'))
                {
                    if (pair.Length == 0) continue;
                    int eq = pair.IndexOf('=');
                    string name = eq < 0 ? pair : pair.Substring(0, eq);
                    string value = eq < 0 ? string.Empty : pair.Substring(eq + 1);
                    form.Fields.Add(new KeyValuePair<string, string>(HttpUtility.UrlDecode(name), HttpUtility.UrlDecode(value, Encoding.UTF8)));
                }
            }
            return form;
        }

        // Parts are split at each delimiter; a part's header ends at the first empty line, and
        // header lines without a colon are skipped.
        private void readMultipart(byte[] data, byte[] delimiter)
        {
            List<int> starts = new List<int>();
            for (int i = indexOf(data, delimiter, 0); i >= 0; i = indexOf(data, delimiter, i + delimiter.Length))
            {
                starts.Add(i);
            }
            for (int n = 0; n + 1 < starts.Count; n++)
            {
                int from = starts[n] + delimiter.Length;
                int to = starts[n + 1];
                int headerEnd = indexOf(data, new byte[] { 13, 10, 13, 10 }, from);
                if (headerEnd < 0 || headerEnd > to) continue;
                string name = null;
                string fileName = null;
                foreach (string line in Encoding.UTF8.GetString(data, from, headerEnd - from).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
                {
                    if (!line.StartsWith("Content-Disposition:", StringComparison.OrdinalIgnoreCase)) continue;
                    name = attribute(line, "name");
                    fileName = attribute(line, "filename");
                }
                int start = headerEnd + 4;
                int end = to;
                if (end - start >= 2 && data[end - 2] == 13 && data[end - 1] == 10) end -= 2;
                if (name == null) continue;
                if (fileName != null)
                {
                    byte[] bytes = new byte[end - start];
                    Array.Copy(data, start, bytes, 0, bytes.Length);
                    Files[name] = new KeyValuePair<string, byte[]>(fileName, bytes);
                }
                else
                {
                    Fields.Add(new KeyValuePair<string, string>(name, Encoding.UTF8.GetString(data, start, end - start).TrimEnd('\r', '\n')));
                }
            }
        }

        private static string attribute(string line, string key)
        {
            foreach (string piece in line.Split(';'))
            {
                string p = piece.Trim();
                if (p.StartsWith(key + "=\"") && p.EndsWith("\""))
                {
                    return p.Substring(key.Length + 2, p.Length - key.Length - 3);
                }
            }
            return null;
        }

        private static int indexOf(byte[] data, byte[] pattern, int from)
        {
            for (int i = from; i <= data.Length - pattern.Length; i++)
            {
                int j = 0;
                while (j < pattern.Length && data[i + j] == pattern[j]) j++;
                if (j == pattern.Length) return i;
            }
            return -1;
        }
    }
}
