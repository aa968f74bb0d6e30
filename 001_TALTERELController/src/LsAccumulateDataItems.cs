using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Ionic.Zip;

namespace TALTEREL.Controller
{
    /// <summary>
    /// LSストレージに蓄積されたデータ(Json、LogData フォルダ配下のファイル)の１回分のダウンロード単位
    /// 蓄積ファイルを分割数ごとにまとめ、１つのZIPに出力する。ダウンロード完了後は出力したファイルを削除対象とする。
    /// </summary>
    public class LsAccumulateDataItems
    {
        #region 定数

        /// <summary>蓄積データのフォルダ</summary>
        private static readonly string[] ACCUMULATE_FOLDERS = { "Json", "LogData" };

        private const string ZIP_FILE_NAME_FORMAT = "RMPF_Data_v2_{0}_{1:X4}_{2:D4}_{3:D4}.zip";

        #endregion

        #region メンバ変数

        private readonly List<AccumulatedFile> _items;
        private readonly List<string> _zipFileNames;

        #endregion

        #region プロパティ

        /// <summary>サービス停止中か(出力を途中で止める)</summary>
        public bool StopServiceFlag { get; set; }

        /// <summary>出力する件数</summary>
        public int TotalProgressNum
        {
            get { return _items.Count; }
        }

        /// <summary>出力するZIPファイル名</summary>
        public List<string> ZipFileNames
        {
            get { return _zipFileNames; }
        }

        #endregion

        private LsAccumulateDataItems(List<AccumulatedFile> items, string zipFileName)
        {
            _items = items;
            _zipFileNames = new List<string>();
            if (0 < items.Count)
            {
                _zipFileNames.Add(zipFileName);
            }
        }

        /// <summary>
        /// LSストレージの蓄積ファイルを、分割数ごとのダウンロード単位にまとめる
        /// (蓄積ファイルが無い場合は、件数0の単位を１つ返す)
        /// </summary>
        public static List<LsAccumulateDataItems> CreateEx(string lsStoragePath, int splitSize)
        {
            List<AccumulatedFile> files = new List<AccumulatedFile>();
            foreach (string folder in ACCUMULATE_FOLDERS)
            {
                string path = Path.Combine(lsStoragePath, folder);
                if (!Directory.Exists(path))
                {
                    continue;
                }
                foreach (string file in Directory.GetFiles(path, "*", SearchOption.AllDirectories).OrderBy(item => item, StringComparer.Ordinal))
                {
                    files.Add(new AccumulatedFile(lsStoragePath, file));
                }
            }

            List<LsAccumulateDataItems> result = new List<LsAccumulateDataItems>();
            string timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");
            int batchCount = Math.Max(1, (files.Count + splitSize - 1) / splitSize);
            for (int n = 0; n < batchCount; n++)
            {
                List<AccumulatedFile> batch = files.Skip(n * splitSize).Take(splitSize).ToList();
                // The 4 hex digits are the 16-bit sum of the sizes of the files in the zip.
                long sum = batch.Sum(item => item.Length);
                string zipName = string.Format(ZIP_FILE_NAME_FORMAT, timeStamp, (int)(sum & 0xFFFF), n + 1, batchCount);
                result.Add(new LsAccumulateDataItems(batch, zipName));
            }
            return result;
        }

        /// <summary>ダウンロード完了後に削除する項目</summary>
        public List<IDeletableItem> GetItemsToBeDelete()
        {
            return _items.Cast<IDeletableItem>().ToList();
        }

        /// <summary>
        /// 蓄積ファイルを作業フォルダにコピーし、ZIPにまとめてダウンロード用フォルダに出力する
        /// </summary>
        public ErrorId ExportLsAccumulatedFiles(string lsStoragePath, string tempPath, string outputPath, DownloadFileInfo info)
        {
            if (0 == _items.Count)
            {
                return ErrorId.SW_DCS_NO_DATA;
            }

            foreach (AccumulatedFile item in _items)
            {
                if (StopServiceFlag)
                {
                    return ErrorId.SW_DCS_STOP_SERVICE;
                }
                string destination = Path.Combine(tempPath, item.LocalPath);
                Directory.CreateDirectory(Path.GetDirectoryName(destination));
                File.Copy(Path.Combine(lsStoragePath, item.LocalPath), destination, true);
                info.DoneNum++;
            }

            using (ZipFile zip = new ZipFile(System.Text.Encoding.UTF8))
            {
                zip.AddDirectory(tempPath, string.Empty);
                zip.Save(Path.Combine(outputPath, _zipFileNames[0]));
            }
            return ErrorId.SUCCESS;
        }

        /// <summary>蓄積ファイル１つ(LSストレージからの相対パス)</summary>
        private class AccumulatedFile : IDeletableItem
        {
            public AccumulatedFile(string rootPath, string fullPath)
            {
                LocalPath = fullPath.Substring(rootPath.Length).TrimStart(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
                Length = new FileInfo(fullPath).Length;
            }

            public string LocalPath { get; private set; }

            public bool IsDirectory
            {
                get { return false; }
            }

            public long Length { get; private set; }

            public void Delete(string rootPath)
            {
                Utility.DeleteFile(Path.Combine(rootPath, LocalPath));
            }
        }
    }
}
