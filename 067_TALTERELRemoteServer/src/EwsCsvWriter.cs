/*
 * Writes CsvData to disk as a CSV file, optionally packed into a zip. WriteZip first deletes the
 * target and writes the CSV into a unique temp folder, using the target's base name with a .csv
 * extension. It then zips that file into the target and removes the temp CSV in a finally block.
 * Write adds application name, version, save time and a blank row ahead of the supplied rows
 * before writing.
 */
using System;
using System.IO;
using Ionic.Zip;
using System.Text;
using TALTEREL.DataAccesser;
using TALTEREL.Resource;
using TALTEREL.RemoteInterface.Data;

namespace TALTEREL.RemoteServer
{
    internal class EwsCsvWriter
    {
        /// <summary>
        /// 指定したCSVファイルに出力する
        /// 変更が入ったら CSCCsvWriter.cs にも反映すること
        /// </summary>
        /// <param name="data">出力するデータ</param>
        /// <param name="file">出力ファイル</param>
        public bool WriteZip(CsvData data, string file)
        {
            // Any existing file at the target is removed first; if that fails an IOException is
            // thrown instead of returning false.
            if (!Utility.DeleteFile(file))
            {
                throw new IOException("DeleteFile");
            }

            // The CSV takes the zip's base name, so a zip named Asset_<stamp>.zip contains
            // Asset_<stamp>.csv.
            string tempFile = Path.Combine(TempManager.Instance.GetUniqueTempFolder(), Path.GetFileNameWithoutExtension(file) + ".csv");
            try
            {
                if (!this.Write(data, tempFile))
                {
                    return false;
                }

                return this.zipFile(tempFile, file);
            }
            finally
            {
                // Runs on success, failure and exceptions alike, so no temp CSV is left behind.
                Utility.DeleteFile(tempFile);
            }
        }

        /// <summary>
        /// 指定したCSVファイルに出力する
        /// 変更が入ったら CSCCsvWriter.cs にも反映すること
        /// </summary>
        /// <param name="data">出力するデータ</param>
        /// <param name="file">出力ファイル</param>
        public bool Write(CsvData data, string file)
        {
            if (!Utility.DeleteFile(file))
            {
                throw new IOException("DeleteFile");
            }

            CsvData outputData = new CsvData(data);

            // 冒頭に出力している情報を追加する。
            System.Collections.Generic.List<CsvRow> insertRows = new System.Collections.Generic.List<CsvRow>();
            insertRows.Add(new CsvRow(new string[] { ResourceManager.Instance.GetString("ReportContent.ApplicationNameTitle"), ResourceManager.Instance.GetString("ReportContent.ApplicationName") }));
            insertRows.Add(new CsvRow(new string[] { ResourceManager.Instance.GetString("ReportContent.VersionInfo"), ApplicationInfo.GetVersionString() }));
            // DateTime.Now.ToString() uses the current culture's format, so the save-time text
            // depends on system settings.
            insertRows.Add(new CsvRow(new string[] { ResourceManager.Instance.GetString("ReportContent.SaveDateTime"), DateTime.Now.ToString() }));
            insertRows.Add(CsvRow.BlankRow);

            // Inserting at index 0 puts these four rows ahead of every row of the supplied data,
            // including its title rows.
            outputData.Rows.InsertRange(0, insertRows);

            bool retVal = false;

            using (CsvFileAccess csvFileAccess = new CsvFileAccess(file, false, false, Encoding.Default))
            {
                retVal = csvFileAccess.SetData(outputData);
            }

            if (!retVal)
            {
                Logger.Instance.WriteErrorTrace(string.Format("Failed to write csv file. ({0})", file), ErrorId.OTHERMODULE_ACCESSFILE_FAILURE);
                // A failed write removes any partly written file so no incomplete CSV remains.
                Utility.DeleteFile(file);
            }

            return retVal;
        }

        /// <summary>
        /// csvファイルをzipファイルに移動する。
        /// </summary>
        /// <param name="src">csvファイル</param>
        /// <param name="dst">zipファイル</param>
        /// <returns>trueの場合は正常終了</returns>
        private bool zipFile(string src, string dst)
        {
            // The destination folder is created if needed; failure throws instead of returning
            // false.
            if (!Utility.CreateDirectory(Path.GetDirectoryName(dst)))
            {
                throw new IOException("CreateDirectory");
            }

            try
            {
                // The entry is added at the zip's root by its full path, so the zip holds no folder
                // path and the process-wide current directory is left alone.
                using (ZipFile zfile = new ZipFile())
                {
                    zfile.AddFile(src, "");
                    zfile.Save(dst);
                }

                return true;
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                // Any zip error is logged, the partial zip deleted and false returned; the temp
                // CSV is removed by WriteZip's finally block.
                Utility.DeleteFile(dst);
            }

            return false;
        }
    }
}
