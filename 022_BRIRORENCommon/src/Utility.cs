/*
 * Lock is a process-wide registry that maps string keys to lock objects, creating them on first
 * lookup. Utility gathers static helpers: string truncation, deep copies through binary
 * serialization, and XML text with passwords masked. It also has waits that keep the Windows Forms
 * message loop running, a WMI volume-serial lookup, redraw suspension through SendMessage, and
 * file and folder operations. Most of the file and folder helpers clear read-only attributes first
 * and report failure as false or 0 instead of throwing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Threading;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Management;
using System.Diagnostics;
using System.Xml.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace BRIROREN.Common
{
	public class Lock
	{
		private static Lock _instance = new Lock();
		public static Lock Instance { get { return _instance; } }

		private Dictionary<string, object> _locks = new Dictionary<string, object>();

		private Lock()
		{
		}

		/// <summary>
		/// Get-or-create: the same key returns the same object until Remove is called for it.
		/// </summary>
		public object this[string key]
		{
			get
			{
				return Add(key);
			}
		}

		/// <summary>
		/// Locking on the dictionary means two threads asking for a new key at once both receive
		/// the single object that was stored.
		/// </summary>
		public object Add(string key)
		{
			lock(_locks)
			{
				if (!_locks.ContainsKey(key))
				{
					_locks.Add(key, new object());
				}

				return _locks[key];
			}
		}

		/// <summary>
		/// A later lookup of the same key creates a fresh object, distinct from the one removed.
		/// </summary>
		public void Remove(string key)
		{
			lock(_locks)
			{
				if (_locks.ContainsKey(key))
				{
					_locks.Remove(key);
				}
			}
		}
	}

    public class Utility
    {
        /// <summary>
        /// Sent as the WM_SETREDRAW wParam by BeginUpdate and EndUpdate.
        /// </summary>
        public const int WM_SETREDRAW = 0x000B;
        public const int FALSE = 0;
        public const int TRUE = 1;

        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);

        /// <summary>
        /// Example: ("abcdef", 3) gives "abc", while ("abc", 5) returns the input unchanged. A
        /// negative maxLength reaches Substring, which throws.
        /// </summary>
        public static string GetLimitedString(string value,int maxLength)
        {
            if (value == null)
            {
                return null;
            }
            if (maxLength >= value.Length)
            {
                return value;
            }
            return value.Substring(0,maxLength);
        }

        /// <summary>
        /// クローン作成
        /// </summary>
        /// <remarks>Deep Clone</remarks>
        public static T DeepCopy<T>(T source)
        {
            object o = null;
            using (MemoryStream stream = new MemoryStream())
            {
                BinaryFormatter f = new BinaryFormatter();
                f.Serialize(stream, source);
                stream.Position = 0;
                o = f.Deserialize(stream);
            }
            return (T)o;
        }

        /// <summary>
        /// Any failure, such as a type XmlSerializer cannot handle, gives an empty string instead
        /// of an exception.
        /// </summary>
        public static string GetXmlString<T>(T source)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(T));
                using (StringWriter wr = new StringWriter())
                {
                    ser.Serialize(wr, source);

                    return wr.ToString();
                }
            }
            catch
            {
            }
            return string.Empty;
        }

        public static string GetXmlStringMaskPassword<T>(T source)
        {
            try
            {
                // Also rewrites the self-closing form, so an empty password looks the same as a
                // set one. "." does not cross line breaks, and ".*" is greedy, so the match runs
                // to the last closing tag on the same line.
                return Regex.Replace(Regex.Replace(GetXmlString<T>(source), "<Password>.*</Password>", "<Password>********</Password>"), "<Password />", "<Password>********</Password>");
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// ウェイト
        /// </summary>
        /// <param name="isCancelled">キャンセルフラグ</param>
        public static void SleepWithDoEvents(ref bool isCancelled)
        {
            SleepWithDoEvents(int.MaxValue, ref isCancelled);
        }

        /// <summary>
        /// ウェイト
        /// </summary>
        /// <param name="milliseconds">待機時間(ミリ秒)</param>
        public static void SleepWithDoEvents(int milliseconds)
        {
            bool isCancelled = false;
            SleepWithDoEvents(milliseconds, ref isCancelled);
        }

        /// <summary>
        /// ウェイト
        /// </summary>
        /// <param name="milliseconds">待機時間(ミリ秒)</param>
        /// <param name="isCancelled">キャンセルフラグ</param>
        public static void SleepWithDoEvents(int milliseconds, ref bool isCancelled)
        {
            Stopwatch sw = Stopwatch.StartNew();
            while (sw.ElapsedMilliseconds < milliseconds && !isCancelled)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            sw.Stop();
        }

        /// <summary>
        /// ボリュームシリアル番号取得
        /// </summary>
        /// <param name="driveName">ドライブ名</param>
        /// <returns>ボリュームシリアル番号</returns>
        public static string GetSerialVolume(string driveName)
        {
            string serial = string.Empty;
            try
            {
                using (ManagementObject disk = new ManagementObject(string.Format("Win32_LogicalDisk=\"{0}:\"", driveName)))
                {
                    serial = disk.Properties["VolumeSerialNumber"].Value.ToString();
                }
            }
            catch (Exception)
            {
            }
            return serial;
        }

        /// <summary>
        /// Control描画停止
        /// </summary>
        /// <param name="hWnd">ControlのHandle</param>
        public static void BeginUpdate(IntPtr hWnd)
        {
            Utility.SendMessage(hWnd, WM_SETREDRAW, FALSE, 0);
        }

        /// <summary>
        /// Control描画再開
        /// </summary>
        /// <param name="hWnd">ControlのHandle</param>
        public static void EndUpdate(IntPtr hWnd)
        {
            Utility.SendMessage(hWnd, WM_SETREDRAW, TRUE, 0);
        }

        /// <summary>
        /// A file that does not exist counts as success. The read-only flag is cleared first
        /// because File.Delete refuses read-only files. Setting Normal also drops any other
        /// attributes.
        /// </summary>
        public static bool DeleteFile(string file)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(file);
                if (!fileInfo.Exists) 
                {
                    return true;
                }

                // 読み取り専用フラグ解除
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
        /// Read-only flags are cleared across the whole tree before the recursive delete, which
        /// would otherwise fail on the first read-only file.
        /// </summary>
        public static bool DeleteFolder(string folder)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(folder);
                if (!directoryInfo.Exists) 
                {
                    return true;
                }

                changeAttribute(directoryInfo);
                directoryInfo.Delete(true);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Recurses into every subfolder, clearing the read-only flag on each folder and on the
        /// files directly inside it.
        /// </summary>
        private static void changeAttribute(DirectoryInfo dirInfo)
        {
            if (FileAttributes.ReadOnly == (dirInfo.Attributes & FileAttributes.ReadOnly))
            {
                dirInfo.Attributes = FileAttributes.Normal;
            }

            foreach (FileInfo childFileInfo in dirInfo.GetFiles())
            {
                if (FileAttributes.ReadOnly == (childFileInfo.Attributes & FileAttributes.ReadOnly))
                {
                    childFileInfo.Attributes = FileAttributes.Normal;
                }
            }

            foreach (DirectoryInfo childDirInfo in dirInfo.GetDirectories())
            {
                changeAttribute(childDirInfo);
            }
        }

        /// <summary>
        /// フォルダを作成する
        /// </summary>
        /// <param name="path">作成フォルダ</param>
        /// <returns>true:正常、false:失敗</returns>
        public static bool CreateDirectory(string path)
        {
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
        /// フォルダをコピーする
        /// </summary>
        /// <param name="srcFolder">コピー元フォルダ</param>
        /// <param name="dstFolder">コピー先フォルダ</param>
        /// <returns>true:正常、false:エラー</returns>
        public static bool CopyFolder(string srcFolder, string dstFolder, bool overWrite)
        {
            // ディレクトリ作成
            if (!CreateDirectory(dstFolder))
            {
                return false;
            }
            try
            {
                // ファイルコピー
                string[] srcFiles = Directory.GetFiles(srcFolder);
                foreach (string file in srcFiles)
                {
                    string dstFile = Path.Combine(dstFolder, Path.GetFileName(file));
                    if ((!File.Exists(dstFile)) || overWrite)
                    {
                        File.Copy(file, dstFile, true);
                    }
                }

                // 再起処理によるフォルダ検索＆ファイルコピー処理
                string[] srcFolders = Directory.GetDirectories(srcFolder);
                foreach (string folder in srcFolders)
                {
                    string dstChildFolder = Path.Combine(dstFolder, Path.GetFileName(folder));
                    if (!CopyFolder(folder, dstChildFolder, overWrite))
                    {
                        // コピーエラー
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ファイルをコピーする
        /// </summary>
        /// <param name="srcFile">コピー元(ファイル)</param>
        /// <param name="dstFile">コピー先(ファイル)</param>
        /// <returns>true:正常、false:コピー失敗</returns>
        public static bool CopyFile(string srcFile, string dstFile)
        {
            try
            {
                // The destination is removed first because File.Copy without overwrite throws if
                // the target exists; the delete result is ignored and any resulting failure shows
                // up at the copy. A copy onto the source itself keeps the source.
                if (!isSamePath(srcFile, dstFile))
                {
                    DeleteFile(dstFile);
                }
                // When both paths name the same file, this throws because the target exists, so
                // the method returns false.
                File.Copy(srcFile, dstFile);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ファイルをとフォルダ移動と同時にリネームします。
        /// </summary>
        /// <param name="srcFile">移動元(フォルダ含むパス+オリジナルファイル名)</param>
        /// <param name="dstFile">移動先(フォルダ含むパス+新しいファイル名)</param>
        /// <returns>true:正常、false:移動失敗</returns>
        public static bool MoveFile(string srcFile, string dstFile)
        {
            try
            {
                // File.Move on .NET Framework throws when the target exists, so an existing
                // target is replaced instead; it stays when the source cannot be moved.
                if (!isSamePath(srcFile, dstFile) && File.Exists(dstFile))
                {
                    File.Replace(srcFile, dstFile, null);
                    return true;
                }
                File.Move(srcFile, dstFile);

                return true;
            }
            catch
            {
                return false;
            }
        }
        /// <summary>
        /// Example: "C:\Data\" and "c:\data" count as equal after resolving the full path, trimming
        /// the separator and ignoring case. An invalid path gives false, so callers treat the two
        /// as different.
        /// </summary>
        private static bool isSamePath(string path1, string path2)
        {
            try
            {
                char[] separators = new char[] { Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar };
                return string.Equals(Path.GetFullPath(path1).TrimEnd(separators), Path.GetFullPath(path2).TrimEnd(separators), StringComparison.OrdinalIgnoreCase);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// フォルダ移動
        /// </summary>
        /// <param name="srcFolder">移動元</param>
        /// <param name="dstFolder">移動先</param>
        /// <returns>true:正常、false:移動失敗</returns>
        public static bool MoveFolder(string srcFolder, string dstFolder)
        {
            try
            {
                if (srcFolder == dstFolder)
                {
                    return false;
                }

                DirectoryInfo srcFolderInfo = new DirectoryInfo(srcFolder);
                // 読み取り専用フラグ解除
                if (FileAttributes.ReadOnly == (srcFolderInfo.Attributes & FileAttributes.ReadOnly))
                {
                    srcFolderInfo.Attributes = FileAttributes.Normal;
                }

                srcFolderInfo.MoveTo(dstFolder);

                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// ファイルサイズを取得する
        /// </summary>
        /// <param name="file">ファイル名</param>
        /// <returns>ファイルサイズ</returns>
        public static long GetFileSize(string file)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(file);

                return fileInfo.Length;
            }
            catch
            {
                return 0;
            }
        }

        /// <summary>
        /// フォルダサイズを取得する
        /// </summary>
        /// <param name="folder">フォルダ名</param>
        /// <returns>フォルダサイズ</returns>
        public static long GetFolderSize(string folder)
        {
            try
            {
                DirectoryInfo directoryInfo = new DirectoryInfo(folder);
                return getFolderSize(directoryInfo);
            }
            catch
            {
                return 0;
            }
        }
        /// <summary>
        /// Adds the length of every file directly in the folder, then the recursive size of each
        /// subfolder.
        /// </summary>
        private static long getFolderSize(DirectoryInfo dirInfo)
        {
            long size = 0;
            // ファイルのサイズを調べる
            foreach (FileInfo childFileInfo in dirInfo.GetFiles())
            {
                size += childFileInfo.Length;
            }

            // 再起処理によるフォルダ検索＆ファイルサイズ処理
            foreach (DirectoryInfo childDirInfo in dirInfo.GetDirectories())
            {
                size += getFolderSize(childDirInfo);
            }

            return size;
        }

        /// <summary>
        /// フォルダ名変更
        /// </summary>
        /// <param name="srcFolder">変更前フォルダ</param>
        /// <param name="dstFolder">変更後フォルダ</param>
        /// <returns>true:正常、false:変更失敗</returns>
        public static bool RenameFolder(string srcFolder, string dstFolder)
        {
            if (Directory.Exists(dstFolder) && !isSamePath(srcFolder, dstFolder))
            {
                if (!DeleteFolder(dstFolder))
                {
                    return false;
                }
            }
            return Utility.MoveFolder(srcFolder, dstFolder);
        }

        /// <summary>
        /// 文字列のバイト列を抽出
        /// </summary>
        /// <param name="byteString">バイト列文字列</param>
        /// <returns>バイト列</returns>
        public static byte[] GetBytes(string byteString)
        {
            List<byte> bytes = new List<byte>();
            try
            {
                for (int i = 0; i < byteString.Length; i += 2)
                {
                    bytes.Add(Convert.ToByte(byteString.Substring(i, 2), 16));
                }
            }
            catch
            {
            }
            return bytes.ToArray();
        }

        /// <summary>
        /// 文字列のバイト列をビット配列に変換
        /// </summary>
        /// <param name="byteString">バイト列文字列</param>
        /// <returns>ビット配列</returns>
        public static BitArray GetBitArray(string byteString)
        {
            return new BitArray(GetBytes(byteString).Reverse().ToArray());
        }

        /// <summary>
        /// Rounds toward negative infinity before the cast, so 3.7 gives "3" and -2.5 gives "-3".
        /// </summary>
        public static string GetIntString(double value)
        {
            try
            {
                return ((int)Math.Floor(value)).ToString();
            }
            catch
            {
            }
            return string.Empty;
        }

        /// <summary>
        /// Returns the XmlEnum name when the member has one, otherwise ToString. A combined flags
        /// value such as "A, B" has no matching field, so the lookup throws and the catch returns
        /// "A, B".
        /// </summary>
        public static string GetXmlEnumValue<T>(T value)
        {
            if (!typeof(T).IsEnum)
                throw new ArgumentException();
            if (value == null)
                throw new ArgumentNullException();

            try
            {
                XmlEnumAttribute[] attrs =
                    (XmlEnumAttribute[])value.GetType().GetField(value.ToString()).
                    GetCustomAttributes(typeof(XmlEnumAttribute), true);

                if (0 < attrs.Length)
                    return attrs[0].Name;
                else
                    return value.ToString();
            }
            catch 
            {
                return value.ToString();
            }
        }
    }
}
