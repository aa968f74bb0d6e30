/*
 * Static helpers shared across the program. They cover window redraw control through user32
 * SendMessage, string cutting, deep copy by binary serialization, and XML strings with Password
 * elements masked. Others give sleeps that keep pumping Windows Forms messages and volume serial
 * lookup over WMI with retries. The file and folder helpers delete, copy, move and rename,
 * clearing read-only flags. The rest convert paths through Uri, convert hex and bytes, copy
 * properties by reflection, and force garbage collection. Many helpers catch every exception and
 * return false, empty or zero instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Runtime;
using System.Runtime.InteropServices;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Versioning;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Serialization;
using Description = System.ComponentModel.DescriptionAttribute;

namespace TALTEREL
{
    public partial class Utility
    {
        #region -- DLL --

        /// <summary>
        /// WM_SETREDRAW with wParam FALSE stops a window from repainting and TRUE allows repainting
        /// again; BeginUpdate and EndUpdate send these.
        /// </summary>
        public const int WM_SETREDRAW = 0x000B;
        public const int FALSE = 0;
        public const int TRUE = 1;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

        #endregion -- DLL --

        /// <summary>
        /// GetSerialVolume's loop runs RETRY_COUNT + 1 times, so 2 gives three tries, with a 1000
        /// ms wait after each failure.
        /// </summary>
        private static readonly int SERIAL_VOLUME_RETRY_COUNT = 2;
        private static readonly int SERIAL_VOLUME_WAIT_TIME_MILLISECOND = 1000;

        /// <summary>
        /// Cuts value to at most maxLength characters, and null comes back null. For example,
        /// ("abcdef", 3) gives "abc" and ("ab", 3) returns "ab" unchanged; a negative maxLength
        /// makes Substring throw.
        /// </summary>
        public static string GetLimitedString(string value, int maxLength)
        {
            if (value == null)
            {
                return null;
            }

            if (maxLength >= value.Length)
            {
                return value;
            }

            return value.Substring(0, maxLength);
        }

        #region -- 便利関数 --

        /// <summary>
        /// シリアライズとデシリアライズを行ってオブジェクトをディープコピーする
        /// ※ReadOnly属性を持つならこれを使えない
        /// </summary>
        /// <typeparam name="T">コピーを取りたいT型のオブジェクト</typeparam>
        /// <param name="source">コピーを取りたいソースオブジェクト</param>
        /// <returns></returns>
        public static T DeepCopy<T>(T source)
        {
            // source and every object it reaches must be serializable; otherwise Serialize throws
            // to the caller.
            object copyObj = null;

            // Serializable属性が付与されていること
            using (MemoryStream ms = new MemoryStream())
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Serialize(ms, source);
                // Rewinds the stream so Deserialize starts at the first byte that Serialize wrote.
                ms.Position = 0;
                copyObj = formatter.Deserialize(ms);
            }

            return (T)copyObj;
        }

        /// <summary>
        /// オブジェクトのXML文字列を返す
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns></returns>
        public static string GetXmlString<T>(T source)
        {
            // The empty string comes back only when construction or serialization throws, since a
            // successful run always writes at least the XML declaration.
            string xmlString = string.Empty;

            try
            {
                XmlSerializer serializer = new XmlSerializer(typeof(T));
                using (StringWriter sw = new StringWriter())
                {
                    serializer.Serialize(sw, source);
                    return sw.ToString();
                }
            }
            catch
            {
                // Do noting
            }

            return xmlString;
        }

        /// <summary>
        /// オブジェクトのXML文字列を返す
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="source"></param>
        /// <returns>パスワード項目を正規表現でマスクしたXML文字列</returns>
        public static string GetXmlStringMaskPassword<T>(T source)
        {
            try
            {
                // Runs two passes. The first replaces the text of a <Password>...</Password>
                // element with eight asterisks. The second rewrites the empty form <Password />
                // the same way, so an empty password also looks set. For example,
                // <Password>abc</Password> becomes <Password>********</Password>.
                return System.Text.RegularExpressions.Regex.Replace(
                    System.Text.RegularExpressions.Regex.Replace(Utility.GetXmlString<T>(source),
                    @"<Password>.*</Password>",
                    @"<Password>********</Password>"),
                    @"<Password />",
                    @"<Password>********</Password>");
            }
            catch
            {
                // Do noting
            }

            return string.Empty;
        }

        /// <summary>
        /// DoEventsが実行されるスリープ
        /// </summary>
        /// <param name="milliseconds"></param>
        public static void SleepWithDoEvents(int milliseconds)
        {
            // A local flag that nothing changes, so the wait always runs its full length.
            bool isCancelled = false;
            SleepWithDoEvents(milliseconds, ref isCancelled);
        }

        /// <summary>
        /// DoEventsが実行されるスリープ
        /// </summary>
        /// <param name="milliseconds"></param>
        /// <param name="isCancelled"></param>
        public static void SleepWithDoEvents(int milliseconds, ref bool isCancelled)
        {
            Stopwatch sw = Stopwatch.StartNew();
            // Each pass sleeps 1 ms, then runs Application.DoEvents so the calling thread keeps
            // handling messages. The loop ends when the elapsed time reaches milliseconds or the
            // variable behind isCancelled becomes true. Because that variable is read through ref,
            // a change made by code run from DoEvents is seen.
            while (sw.ElapsedMilliseconds < milliseconds && !isCancelled)
            {
                Thread.Sleep(1);
                Application.DoEvents();
            }

            sw.Stop();
        }

        /// <summary>
        /// HDDのシリアルNOを返す
        /// </summary>
        /// <param name="driveName">ドライブ名（ex.C）</param>
        /// <returns></returns>
        public static string GetSerialVolume(string driveName)
        {
            string serialVolume = string.Empty;

            // Queries WMI Win32_LogicalDisk with the drive letter given without a colon, so "C"
            // becomes Win32_LogicalDisk="C:". Each failure is logged and followed by a one-second
            // wait, and break ends the loop after the first success. If all tries fail, the empty
            // string is returned.
            for (int i = 0; i <= SERIAL_VOLUME_RETRY_COUNT; i++)
            {
                try
                {
                    using (ManagementObject disk = new ManagementObject(string.Format("Win32_LogicalDisk=\"{0}:\"", driveName)))
                    {
                        serialVolume = disk.Properties["VolumeSerialNumber"].Value.ToString();
                    }
                }
                catch (Exception exception)
                {
                    Logger.Instance.WriteTrace("Failed to get serial volume.", exception, ErrorId.FailedGetSerialVolume);
                    Thread.Sleep(SERIAL_VOLUME_WAIT_TIME_MILLISECOND);
                    continue;
                }

                break;
            }

            return serialVolume;
        }

        /// <summary>
        /// 指定された日付の指定された期間をオーバーしているかを判定する
        /// </summary>
        /// <param name="date"></param>
        /// <param name="span"></param>
        /// <returns></returns>
        public static bool IsOverSpan(DateTime date, TimeSpan span)
        {
            TimeSpan ts;

            try
            {
                // In demo mode no span ever counts as exceeded.
                if (ApplicationMode.Demo == ApplicationInfo.Mode)
                {
                    return false;
                }

                // Compares dates only, with times dropped. With a span of 30 days, a date 30 days
                // back gives false and one 31 days back gives true; a future date gives a negative
                // ts and false.
                ts = DateTime.Now.Date.Subtract(date.Date);
                if (span < ts)
                {
                    return true;
                }
            }
            catch
            {
                // Do nothing
            }

            return false;
        }

        /// <summary>
        /// Must be paired with EndUpdate on the same handle, or the window keeps ignoring repaints.
        /// </summary>
        public static void BeginUpdate(IntPtr hWnd)
        {
            SendMessage(hWnd, WM_SETREDRAW, FALSE, 0);
        }

        public static void EndUpdate(IntPtr hWnd)
        {
            SendMessage(hWnd, WM_SETREDRAW, TRUE, 0);
        }

        #endregion -- 便利関数 --

        #region -- ファイル、フォルダ操作 --

        /// <summary>
        /// 指定したファイルを削除する
        /// </summary>
        /// <param name="file"></param>
        /// <returns></returns>
        public static bool DeleteFile(string file)
        {
            // A missing file counts as success. A read-only file first has all its attributes
            // replaced with Normal, because File.Delete refuses read-only files. Any error yields
            // false.
            try
            {
                FileInfo fileInfo = new FileInfo(file);
                if (fileInfo.Exists == false)
                {
                    return true;
                }

                if (FileAttributes.ReadOnly == (fileInfo.Attributes & FileAttributes.ReadOnly))
                {
                    fileInfo.Attributes = FileAttributes.Normal;
                }

                File.Delete(file);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 複数ファイル削除
        /// </summary>
        /// <param name="files"></param>
        public static void DeleteFile(string[] files)
        {
            // The result of each single delete is ignored, so failures go unreported.
            if (files == null || files.Length == 0)
            {
                return;
            }

            for (int i = 0; i < files.Length; i++)
            {
                DeleteFile(files[i]);
            }
        }

        /// <summary>
        /// フォルダ以下の全ファイルをフォルダもろとも削除する
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static bool DeleteFolder(string folder)
        {
            // A missing folder counts as success. Read-only flags are cleared across the whole
            // tree first, because a recursive Delete fails on read-only entries.
            try
            {
                DirectoryInfo dirInfo = new DirectoryInfo(folder);
                if (dirInfo.Exists == false)
                {
                    return true;
                }

                // 属性値を変更して
                changeAttribute(dirInfo);

                // ディレクトリの削除
                dirInfo.Delete(true);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 複数フォルダ削除
        /// </summary>
        /// <param name="folders"></param>
        public static void DeleteFolder(string[] folders)
        {
            if (folders == null || folders.Length == 0)
            {
                return;
            }

            for (int i = 0; i < folders.Length; i++)
            {
                DeleteFolder(folders[i]);
            }
        }

        /// <summary>
        /// フォルダ以下の全ファイルを削除する。
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static bool CleanupFolder(string folder)
        {
            return CleanupFolder(folder, true);
        }

        /// <summary>
        /// フォルダ以下の全ファイルを削除する。
        /// </summary>
        /// <param name="folder"></param>
        /// <returns></returns>
        public static bool CleanupFolder(string folder, bool deleteSubFolder)
        {
            // Keeps the folder itself. With deleteSubFolder true, each subfolder is removed whole;
            // with false, the recursion empties every subfolder of files but keeps the folder
            // tree. Results of the single deletes and of the recursion are ignored, so true only
            // means the top-level listing did not throw.
            try
            {
                var subFolders = Directory.GetDirectories(folder);
                if (subFolders != null && subFolders.Length > 0)
                {
                    subFolders.ToList().ForEach(item =>
                    {
                        if (deleteSubFolder)
                        {
                            DeleteFolder(item);
                        }
                        else
                        {
                            CleanupFolder(item, deleteSubFolder);
                        }
                    });
                }

                var subFiles = Directory.GetFiles(folder);
                if (subFiles != null && subFiles.Length > 0)
                {
                    subFiles.ToList().ForEach(item =>
                    {
                        DeleteFile(item);
                    });
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Walks the tree depth first, replacing the attributes of read-only folders and files with
        /// Normal; access errors throw, and DeleteFolder catches them.
        /// </summary>
        private static void changeAttribute(DirectoryInfo dirInfo)
        {
            if (FileAttributes.ReadOnly == (dirInfo.Attributes & FileAttributes.ReadOnly))
            {
                dirInfo.Attributes = FileAttributes.Normal;
            }

            FileInfo[] files = dirInfo.GetFiles();
            foreach (FileInfo file in files)
            {
                if (FileAttributes.ReadOnly == (file.Attributes & FileAttributes.ReadOnly))
                {
                    file.Attributes = FileAttributes.Normal;
                }
            }

            DirectoryInfo[] dirs = dirInfo.GetDirectories();
            foreach (DirectoryInfo subDir in dirs)
            {
                changeAttribute(subDir);
            }
        }

        /// <summary>
        /// フォルダ以下のアクセス権情報を継承権を入れて指定したユーザに付け替える
        /// </summary>
        /// <param name="folder"></param>
        /// <param name="user"></param>
        /// <returns></returns>
        /// <remarks>※Vista+専用</remarks>
        public static bool SetAccessControl(string folder, string user)
        {
            // Turns inherited rules into explicit ones and stops inheritance, then grants user
            // full control that flows to subfolders and files. SetAccessRule replaces any existing
            // allow rule for that user instead of adding to it. Any error, such as an unknown
            // account name, returns false.
            try
            {
                DirectorySecurity dSecurity = Directory.GetAccessControl(folder);

                //「継承されたアクセス許可」を削除し、「継承されたアクセス許可をこのオブジェクトからの明示的なアクセス許可に変換」
                dSecurity.SetAccessRuleProtection(true, true);

                FileSystemAccessRule rule = new FileSystemAccessRule(
                    new NTAccount(user),
                    FileSystemRights.FullControl,
                    InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None,
                    AccessControlType.Allow);
                dSecurity.SetAccessRule(rule);

                Directory.SetAccessControl(folder, dSecurity);
            }
            catch
            {
                return false;
            }

            return true;
        }

        #region フォルダ操作

        /// <summary>
        /// フォルダを作成する
        /// </summary>
        /// <param name="path"></param>
        /// <returns></returns>
        public static bool CreateDirectory(string path)
        {
            // An existing folder returns true; a null or invalid path throws inside and gives
            // false.
            try
            {
                if (Directory.Exists(path))
                {
                    return true;
                }

                return Directory.CreateDirectory(path).Exists;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 指定フォルダをコピーする
        /// </summary>
        /// <param name="srcFolder">コピー元</param>
        /// <param name="dstFolder">コピー先</param>
        /// <param name="overWrite">コピー元が新しければ上書きコピーをするかどうか</param>
        /// <returns></returns>
        public static bool CopyFolder(string srcFolder, string dstFolder, bool overWrite)
        {
            // Creates the destination first. Each file is copied only when the destination file is
            // missing or overWrite is true, with no comparison of dates. Subfolders are copied
            // recursively, and the first failure stops the copy, leaving what was already copied
            // in place.
            if (CreateDirectory(dstFolder) == false)
            {
                return false;
            }

            try
            {
                //フォルダコピー
                foreach (string srcFile in Directory.GetFiles(srcFolder))
                {
                    string dstFile = Path.Combine(dstFolder, Path.GetFileName(srcFile));

                    if (File.Exists(dstFile) == false || overWrite)
                    {
                        File.Copy(srcFile, dstFile, true);
                    }
                }

                //フォルダ作成
                foreach (string subSrcFolder in Directory.GetDirectories(srcFolder))
                {
                    string subDstFolder = Path.Combine(dstFolder, Path.GetFileName(subSrcFolder));

                    if (CopyFolder(subSrcFolder, subDstFolder, overWrite) == false)
                    {
                        return false;
                    }
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定ファイルをコピーする
        /// </summary>
        /// <param name="srcFile">コピー元ファイルパス</param>
        /// <param name="dstFile">コピー先ファイルパス</param>
        /// <returns></returns>
        public static bool CopyFile(string srcFile, string dstFile)
        {
            try
            {
                // Deleting the destination first, read-only flag included, lets File.Copy succeed
                // without its overwrite option; if the copy then fails, the old destination is
                // already gone.
                DeleteFile(dstFile);
                File.Copy(srcFile, dstFile);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 指定ファイルを移動する
        /// </summary>
        /// <param name="srcFile">移動元ファイルパス</param>
        /// <param name="dstFile">移動先ファイルパス</param>
        /// <returns></returns>
        public static bool MoveFile(string srcFile, string dstFile)
        {
            try
            {
                // An existing destination is replaced only by a move that succeeds.
                if (File.Exists(dstFile))
                {
                    // File.Replace puts the source in place of the destination and removes the
                    // source; the null third argument means no backup copy is kept.
                    File.Replace(srcFile, dstFile, null);
                }
                else
                {
                    File.Move(srcFile, dstFile);
                }
            }
            catch
            {
                return false;
            }

            return true;
        }

        //　フォルダ移動
        public static bool MoveFolder(string srcFolder, string dstFolder)
        {
            try
            {
                // Paths that match exactly as strings return false. DirectoryInfo.MoveTo throws
                // when the destination exists, which also gives false.
                if (srcFolder == dstFolder)
                {
                    return false;
                }

                DirectoryInfo di = new DirectoryInfo(srcFolder);

                // xmlファイル等の読み取り属性だけの場合リネームができない対応
                //
                // 属性をDirectoryから通常属性に戻すお
                if (FileAttributes.ReadOnly == (di.Attributes & FileAttributes.ReadOnly))
                {
                    di.Attributes = FileAttributes.Normal;
                }

                // 変更する。
                di.MoveTo(dstFolder);
            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// A missing file, which makes Length throw, or any other error returns 0, the same as an
        /// empty file.
        /// </summary>
        public static long GetFileSize(string file)
        {
            try
            {
                FileInfo fi = new FileInfo(file);
                return fi.Length;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// リネームを実行できる[RenameRoutine]
        /// </summary>
        /// <param name="srcFolder"></param>
        /// <param name="dstFolder"></param>
        /// <returns></returns>
        public static bool RenameFolder(string srcFolder, string dstFolder)
        {
            // An existing destination is deleted whole before the move, so its contents are lost
            // even if MoveFolder then fails.
            if (srcFolder == dstFolder)
            {
                return false;
            }

            if (Directory.Exists(dstFolder))
            {
                if (DeleteFolder(dstFolder) == false)
                {
                    return false;
                }
            }

            return MoveFolder(srcFolder, dstFolder);
        }

        /// <summary>
        /// 指定した絶対パスから相対パスを生成する
        /// </summary>
        /// <param name="basePath">ベースとなる絶対パス</param>
        /// <param name="absolutePath">取得したい絶対パス</param>
        /// <returns>相対パス</returns>
        /// <Comment>
        /// Utility.GetRelativePath("D:/Aaa/Bbb/Ccc", "D:/Aaa/Bbb/Ccc/Ddd");   // "Ddd""
        /// Utility.GetRelativePath("D:/Aaa/Bbb/Ccc", "D:/Aaa/Bbb/Ddd");       // "../Ddd"
        /// Utility.GetRelativePath("D:/Aaa/Bbb/Ccc", "D:/Aaa/Ddd");           // "../../Ddd"
        /// Utility.GetRelativePath("D:/Aaa/Bbb/Ccc", "D:/Ddd");               // "../../../Ddd"
        /// Utility.GetRelativePath("D:/Aaa/Bbb/Ccc", "D:/");                  // "../../../"
        /// </Comment>
        public static string GetRelativePath(string basePath, string absolutePath, bool isDecode = true)
        {
            // MakeRelativeUri works on URIs, so the result uses '/' and escapes characters such as
            // spaces as %20 until UnescapeDataString decodes them. The last segment of basePath
            // counts as a folder only when it ends with a slash. For example, base "D:/Aaa/Bbb/"
            // with "D:/Aaa/Ddd" gives "../Ddd". A path that cannot form an absolute Uri throws and
            // gives the empty string.
            try
            {
                Uri bUri = new Uri(basePath);
                Uri aUri = new Uri(absolutePath);
                string rUrl = bUri.MakeRelativeUri(aUri).ToString();
                // ファイルURLではEncodeがされているので、戻す場合はDecodeする。
                return isDecode ? Uri.UnescapeDataString(rUrl) : rUrl;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// 指定した相対パスから絶対パスを生成する
        /// </summary>
        /// <param name="basePath">ベースとなる絶対パス</param>
        /// <param name="relativePath">取得したい相対パス</param>
        /// <returns>絶対パス</returns>
        /// <Comment>
        /// Utility.GetAbsoluetePath("D:/Aaa/Bbb/Ccc", "Ddd/Eee.x");  // "D:/Aaa/Bbb/Ccc/Ddd/Eee.x"
        /// Utility.GetAbsoluetePath("D:/Aaa/Bbb/Ccc", "../Ddd/Eee.x");  // "D:/Aaa/Bbb/Ddd/Eee.x"
        /// Utility.GetAbsoluetePath("D:/Aaa/Bbb/Ccc", "../../Ddd/Eee.x");  // "D:/Aaa/Ddd/Eee.x"
        /// Utility.GetAbsoluetePath("D:/Aaa/Bbb/Ccc", "../../../Ddd/Eee.x");  // "D:/Ddd/Eee.x"
        /// </Comment>
        /// <公開範囲>public</公開範囲>
        public static string GetAbsoluetePath(string basePath, string relativePath, bool isDecode = true)
        {
            try
            {
                // Resolves relativePath against basePath as URIs, so the same trailing-slash rule
                // applies to basePath, and LocalPath returns a Windows path. For example,
                // "D:/Aaa/Bbb/" with "../Ddd/Eee.x" gives D:\Aaa\Ddd\Eee.x.
                string aPath = new Uri(new Uri(basePath), relativePath).LocalPath;
                // ファイルURLはEncodeされているので、Decodeする。
                return isDecode ? Uri.UnescapeDataString(aPath) : aPath;
            }
            catch (Exception)
            {
                return string.Empty;
            }
        }

        #endregion フォルダ操作

        #endregion -- ファイル、フォルダ操作 --

        #region -- コード変換 --

        /// <summary>
        /// 16進数文字列をバイト型の配列に変換する
        /// </summary>
        /// <param name="byteString"></param>
        /// <returns></returns>
        public static byte[] GetBytes(string byteString)
        {
            // Reads two hex digits at a time, so "0AFF" gives {0x0A, 0xFF}. A bad pair or an odd
            // trailing digit throws and stops the loop, returning the bytes converted so far; null
            // gives an empty array.
            List<byte> byteList = new List<byte>();

            try
            {
                for (int i = 0; i < byteString.Length; i += 2)
                {
                    byteList.Add(Convert.ToByte(byteString.Substring(i, 2), 16));
                }
            }
            catch
            {
                // Do nothing
            }

            return byteList.ToArray();
        }

        /// <summary>
        /// 16進数文字列をビット配列(0,1の並び)に変換する
        /// </summary>
        /// <param name="byteString"></param>
        /// <returns></returns>
        public static BitArray GetBitArray(string byteString)
        {
            // Reverses the bytes before building the BitArray, which takes bit 0 from the low bit
            // of the first byte, so index 0 is the lowest bit of the last hex pair. For example,
            // "0102" becomes bytes {0x02, 0x01}, so bits 1 and 8 are set.
            return new BitArray(GetBytes(byteString).Reverse().ToArray());
        }

        /// <summary>
        /// Each hex digit becomes four binary digits, so "A3" gives "10100011"; any non-hex
        /// character or null gives the empty string.
        /// </summary>
        public static string GetBinString(string byteString)
        {
            try
            {
                StringBuilder thisString = new StringBuilder();
                for (int i = 0; i < byteString.Length; i++)
                {
                    // 1文字（16進）を整数に変換して、2進数に変換→4ビットに足りないところは0で埋める
                    string s = Convert.ToString(Convert.ToInt32(byteString[i].ToString(), 16), 2).PadLeft(4, '0');
                    thisString.Append(s);
                }

                return thisString.ToString();
            }
            catch
            {
                return string.Empty;
            }
        }

        public static string GetIntString(double value)
        {
            try
            {
                // Math.Floor rounds toward negative infinity, so 2.7 gives "2" and -1.5 gives
                // "-2".
                int i = (int)(Math.Floor(value));
                return i.ToString();
            }
            catch
            {
                // Do nothing
            }

            return string.Empty;
        }

        /// <summary>
        /// ファイルをバイト配列にして返す
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        public static byte[] GetFileData(string filePath)
        {
            byte[] data;

            // Throws to the caller when the file cannot be opened; the buffer is sized to the file
            // length.
            using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
            {
                data = new byte[fs.Length];
                fs.Read(data, 0, data.Length);
            }

            return data;
        }

        /// <summary>
        /// string型をbyte配列に変換
        /// </summary>
        /// <param name="str">変換元</param>
        /// <param name="length">バイト変換後の文字列の長さ</param>
        /// <returns>変換後のbyte配列</returns>
        public static byte[] ToByte(string str, int length)
        {
            // Encodes as UTF-8 into a buffer of exactly length bytes, cutting extra bytes or
            // padding with zeros. For example, "ab" with length 4 gives {0x61, 0x62, 0, 0}.
            // Cutting can split a multi-byte character.
            byte[] buf = Encoding.UTF8.GetBytes(str);
            byte[] retBuf = new byte[length];

            Array.Copy(buf, 0, retBuf, 0, Math.Min(buf.Length, length));

            return retBuf;
        }

        /// <summary>
        /// byte配列をstring型に変換します
        /// </summary>
        /// <param name="data">変換元</param>
        /// <param name="startIndex">バイト配列の開始位置</param>
        /// <returns></returns>
        public static string ToString(byte[] data, int startIndex)
        {
            // Decodes from startIndex to the end as UTF-8 and trims trailing zero characters,
            // which removes the padding that ToByte adds.
            return Encoding.UTF8.GetString(data, startIndex, data.Length - startIndex).TrimEnd('\0');
        }

        #endregion -- コード変換 --

        #region -- Reflection便利関数 --

        /// <summary>
        /// オブジェクトのプロパティをコピーする
        /// </summary>
        /// <param name="copyTo"></param>
        /// <param name="copyFrom"></param>
        public static void CopyProperty(object copyTo, object copyFrom)
        {
            // Copies each public instance property whose name and type match on both objects.
            // Reference values are assigned, not cloned. A matching property without a setter on
            // copyTo, or an indexer, makes SetValue or GetValue throw, and this method does not
            // catch it.
            PropertyInfo[] propertiesFrom = copyFrom.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);
            PropertyInfo[] propertiesTo = copyTo.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public);

            foreach (PropertyInfo propertyFrom in propertiesFrom)
            {
                PropertyInfo propertyTo = Array.Find(propertiesTo, delegate(PropertyInfo to)
                {
                    return to.Name.Equals(propertyFrom.Name) && to.PropertyType.Equals(propertyFrom.PropertyType);
                });
                if (propertyTo != null)
                {
                    propertyTo.SetValue(copyTo, propertyFrom.GetValue(copyFrom));
                }
            }
        }

        #endregion -- Reflection便利関数 --

        /// <summary>
        /// Garbage Collectionを強制発動させる。
        /// </summary>
        /// <param name="compactLoh">Large Object Heapのファイルサイズを減らすかどうか。</param>
        public static void ForceCollect(bool compactLoh = false)
        {
            // CompactOnce makes only the next full blocking collection compact the large object
            // heap; the setting then returns to its default.
            if (compactLoh)
            {
                // LOHのファイルサイズを減らす場合。
                GCSettings.LargeObjectHeapCompactionMode = GCLargeObjectHeapCompactionMode.CompactOnce;
            }

            // A forced, blocking collection of every generation, which also performs the large
            // object heap compaction when requested.
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true);

            // デストラクタが完全に実行されるように待機する。
            GC.WaitForPendingFinalizers();

            // すべてのデストラクタを呼んだ後に、再度GCを行わないと効率が良くない。
            GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true);
        }
    }
}
