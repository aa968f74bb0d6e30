using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.InteropServices;
using System.Management;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Xml.Serialization;

namespace TALTEREL
{

/// <summary>
/// General purpose utility class
/// </summary>
public class Utility
{
    #region SendMessage
    /// <summary>
    /// WM_SETREDRAW with wParam 0 stops redrawing of a window and 1 resumes it.
    /// </summary>
    public const int WM_SETREDRAW = 0x000B;
    public const int FALSE = 0;
    public const int TRUE = 1;

    [DllImport("user32.dll")]
    public static extern IntPtr SendMessage(IntPtr hWnd, Int32 msg, Int32 wParam, Int32 lParam);
    #endregion

    /// <summary>
    /// Retry Count, In the case of failure of Retry acquisition
    /// </summary>
    private static readonly int SERIAL_VOLUME_RETRY_COUNT = 2;

    /// <summary>
    /// Retry Wait Time(msec)
    /// </summary>
    private static readonly int SERIAL_VOLUME_WAIT_TIME_MILLISECOND = 1000;

	#region General

    /// <summary>
    /// Returns the specified length of the string.
    /// </summary>
    /// <param name="value">the original string</param>
    /// <param name="maxLength">the max length[charactor]</param>
    /// <returns></returns>
    public static string GetLimitedString(string value, int maxLength)
    {
        // A null string stays null; a length at or above the string length returns it unchanged.
        if (null == value)
            return null;
        if (maxLength >= value.Length)
            return value;

        // A negative maxLength throws here.
        return value.Substring(0, maxLength);
    }

    /// <summary>
    /// Get Deep Copy Object
    /// </summary>
    /// <typeparam name="T">Source Object class Type.</typeparam>
    /// <param name="source">Source Object</param>
    /// <returns>Copy Object</returns>
    public static T DeepCopy<T>(T source)
    {
        // The type must be marked serializable for BinaryFormatter, otherwise Serialize throws to
        // the caller.
        object destination = null;
        using (MemoryStream stream = new MemoryStream())
        {
            BinaryFormatter serializer = new BinaryFormatter();
            serializer.Serialize(stream, source);
            stream.Position = 0;
            destination = serializer.Deserialize(stream);
        }
        
        return (T)destination;
    }

    /// <summary>
    /// Get xml(string) from object.
    /// </summary>
    /// <typeparam name="T">Source Object class Type.</typeparam>
    /// <param name="source">Source Object</param>
    /// <returns>Xml string</returns>
    public static string GetXmlString<T>(T source)
    {
        try
        {
            XmlSerializer serializer = new XmlSerializer(typeof(T));
            using (StringWriter stringWriter = new StringWriter())
            {
                serializer.Serialize(stringWriter, source);
                return stringWriter.ToString();
            }
        }
        catch
        {
        }

        // An empty string is returned when the type cannot be XML-serialized.
        return string.Empty;
    }

    /// <summary>
    /// Get xml(string) from object. Masking password 
    /// </summary>
    /// <typeparam name="T">Source Object class Type.</typeparam>
    /// <param name="source">Source Object</param>
    /// <returns>Xml string</returns>
    public static string GetXmlStringMaskPassword<T>(T source)
    {
        try
        {
            // Masks filled and empty Password elements; the greedy pattern spans from the first
            // opening tag to the last closing tag on one line.
            return System.Text.RegularExpressions.Regex.Replace(
                System.Text.RegularExpressions.Regex.Replace(
                            Utility.GetXmlString(source), 
                            "<Password>.*</Password>", 
                            "<Password>********</Password>"), 
                        "<Password />",
                        "<Password>********</Password>");
        }
        catch
        {
            //Nothing to do.
        }

        return string.Empty;
    }

    /// <summary>
    /// Sleep enable other threads.
    /// </summary>
    /// <param name="milliseconds">cancel check interval</param>
    /// <param name="isCancelled">cancel flag</param>
    public static void SleepWithDoEvents(int milliseconds)
    {
        // Without a caller flag the wait can only end by timeout.
        bool isCancelled = false; // Dummy flag
        SleepWithDoEvents(milliseconds, ref isCancelled);
    }

    /// <summary>
    /// Sleep enable other threads.
    /// </summary>
    /// <param name="milliseconds">cancel check interval</param>
    /// <param name="isCancelled">cancel flag</param>
    public static void SleepWithDoEvents(int milliseconds, ref bool isCancelled)
    {
        System.Diagnostics.Stopwatch sw = System.Diagnostics.Stopwatch.StartNew();

        // Pumps window messages about every millisecond so the UI stays responsive during the
        // wait; isCancelled is read only between iterations.
        while (sw.ElapsedMilliseconds < milliseconds && !isCancelled)
        {
            // NOTE Do simple and DoEvents not to run loop immediately
            System.Threading.Thread.Sleep(1);
            System.Windows.Forms.Application.DoEvents();
        }

        sw.Stop();
    }

    #endregion

    #region DiskInfo

    /// <summary>
    /// Gets a volume serial number for the drive which you want to check.
    /// </summary>
    /// <param name="driveName">the new drive name</param>
    /// <returns>a volume number</returns>
    public static string GetSerialVolume(string driveName)
    {
        string volumeSerialNumber = string.Empty;
        // Up to three attempts in total, with a one-second pause after each failure.
        for(int i=0;i<=SERIAL_VOLUME_RETRY_COUNT; i++)
        {
            try
            {
                using (ManagementObject disk =
                new ManagementObject(
                String.Format("Win32_LogicalDisk=\"{0}:\"", driveName)))
                {
                    volumeSerialNumber =
                        disk.Properties["VolumeSerialNumber"].Value.ToString();
                }
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace("Failed to get serial volume.", ex, ErrorId.FailedGetSerialVolume);
                System.Threading.Thread.Sleep(SERIAL_VOLUME_WAIT_TIME_MILLISECOND);
                continue;
            }
            break;
        }
        // Empty when every attempt failed.
        return volumeSerialNumber;
    }

    /// <summary>
    /// Checks since the specified date.
    /// </summary>
    /// <param name="date">complete date</param>
    /// <param name="span">the span of complete date in days</param>
    /// <returns>true if the span has come since the specified date</returns>
    public static bool IsOverSpan(DateTime date, TimeSpan span)
    {
        //span over that Specified date to currnet date
        //If currentDate is after completeDate and terms exceed the span, return true. 
        try
        {
            // In Demo mode a span never counts as exceeded.
            if (ApplicationMode.Demo == ApplicationInfo.Mode) { return false; }

            DateTime currntDate = DateTime.Now;
            currntDate = currntDate.Date;

            // Only calendar days count; a date two days ago against a one-day span returns true,
            // while exactly one day returns false.
            TimeSpan spaned = currntDate.Subtract(date.Date);
            if (span < spaned)
            {
                return true;
            }
        }
        catch
        {
        }

        return false;
    }

    #endregion

    #region GUI

    /// <summary>
    /// Suspend the updating process of a specified control.
    /// </summary>
    /// <param name="hWnd">指定したコントロールのハンドル</param>
    public static void BeginUpdate(IntPtr hWnd)
    {
            // Suspend Updating Process.
            SendMessage(hWnd, WM_SETREDRAW, FALSE, 0);
    }

    /// <summary>
    /// Resume the updating process of a specified control.
    /// </summary>
    /// <param name="hWnd">指定したコントロールのハンドル</param>
    public static void EndUpdate(IntPtr hWnd)
    {
            // Resume Updating Process.
            SendMessage(hWnd, WM_SETREDRAW, TRUE, 0);
    }

    #endregion

    #region File Folder

    /// <summary>
    /// ファイルを削除する
    /// </summary>
    /// <param name="file">ファイルパス</param>
    /// <returns>true:正しく削除された、またはファイルが存在しない</returns>
    public static bool DeleteFile(string file)
    {
        try
        {
            FileInfo fileInfo = new FileInfo(file);
            // A missing file counts as deleted.
            if (false == fileInfo.Exists)
            {
                return true;
            }

            // ReadOnly属性があったら削除する
            if (FileAttributes.ReadOnly ==
                (fileInfo.Attributes & FileAttributes.ReadOnly))
            {
                // The read-only flag is cleared first because File.Delete refuses read-only files.
                fileInfo.Attributes = FileAttributes.Normal;
            }

            System.IO.File.Delete(file);
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Delete multiple files which are specified.
    /// </summary>
    /// <param name="files">file paths</param>
    public static void DeleteFile(string[] files)
    {
        if (null == files || 0 == files.Length)
        {
            return;
        }

        for (int i = 0; i < files.Length; i++)
        {
            // Individual failures are ignored; each file is attempted regardless.
            DeleteFile(files[i]);
        }
    }

    /// <summary>
    /// Delete a folder and all files/sub folders
    /// </summary>
    /// <param name="folder">folder path</param>
    /// <returns>true if the folder is removed correctly</returns>
    public static bool DeleteFolder(string folder)
    {
        try
        {
            DirectoryInfo dirInfo = new DirectoryInfo(folder);
            if (false == dirInfo.Exists)
			{
				return true;
			}

            // Read-only attributes are cleared through the whole tree first so the recursive
            // delete does not stop on them.
            changeAttribute(dirInfo);
        
            dirInfo.Delete(true);
            return true;
        }
        catch
        {
            return false;
        }

    }

    /// <summary>
    /// Deletes multiple folder specified.
    /// </summary>
    /// <param name="folders">folder path list</param>
    public static void DeleteFolder(string[] folders)
    {
      if (null == folders || 0 == folders.Length)
        {
          return;
        }

        for (int i = 0; i < folders.Length; i++)
        {
            DeleteFolder(folders[i]);
        }
    }

    /// <summary>
    /// Removes sub folders and all files in the folder specified.
    /// </summary>
    /// <param name="folder">folder path</param>
    /// <returns>true if the folder is cleanded-up correctly</returns>
    public static bool CleanupFolder(string folder)
    {
        // Subfolders are removed by default; the folder itself stays.
        return CleanupFolder(folder, true);
    }

    /// <summary>
    /// Removes both of sub folders and all files in the folder specified.
    /// </summary>
    /// <param name="folder">folder path</param>
    /// <param name="deleteSubFolder">If subfolders have to be deleted, set this flag true.</param>
    /// <returns>true if the folder is cleanded-up correctly</returns>
    public static bool CleanupFolder(string folder, bool deleteSubFolder)
    {
        try
        {
            // Throws, and so returns false, if the folder does not exist.
            string[] dirs = Directory.GetDirectories(folder);
            if (null != dirs && 0 != dirs.Length)
            {
                // With deleteSubFolder false, subfolders are kept and only emptied of files,
                // recursively.
                dirs.ToList().ForEach(item => { if (deleteSubFolder) { DeleteFolder(item); } else { CleanupFolder(item, deleteSubFolder); } });
            }
            string[] files = Directory.GetFiles(folder);
            if (null != files && 0 != files.Length)
            {
                // Per-file failures are ignored, so true does not mean every file went.
                files.ToList().ForEach(item => { DeleteFile(item); });
            }

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Change attribute the folder is not ReodOnly.
    /// </summary>
    /// <param name="dirInfo"></param>
    private static void changeAttribute(DirectoryInfo dirInfo)
    {
        // Setting Normal also clears any other attributes set on the folder or files.
        if (FileAttributes.ReadOnly ==
            (dirInfo.Attributes & FileAttributes.ReadOnly))
        {
            dirInfo.Attributes = FileAttributes.Normal;
        }

        //file
        foreach (FileInfo fi in dirInfo.GetFiles())
        {
            if (FileAttributes.ReadOnly ==
                (fi.Attributes & FileAttributes.ReadOnly))
            {
                fi.Attributes = FileAttributes.Normal;
            }
        }

        //folder
        foreach (DirectoryInfo di in dirInfo.GetDirectories())
        {
            changeAttribute(di);
        }
    }

    /// <summary>
    /// Sets the folder access control.
    /// </summary>
    /// <param name="folder">folder path</param>
    /// <param name="user">user</param>
    /// <returns>true if set a folder control is correct</returns>
    public static bool SetAccessControl(string folder, string user)
    {
        try
        {
            DirectorySecurity ds = Directory.GetAccessControl(folder);

            //ルールを追加するとき、継承されたルールを防止して、現在受け継がれている権限を明示的に設定されたルールに変換する
            ds.SetAccessRuleProtection(true, true);

            // Full control is granted to the named account and passed down to subfolders and
            // files.
            FileSystemAccessRule rule = new System.Security.AccessControl.FileSystemAccessRule(
                new NTAccount(user),
                FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow);

            ds.SetAccessRule(rule);
            Directory.SetAccessControl(folder, ds);

            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Creates a folder.
    /// ・A subdirectory is created if the parent dir does not exists.
    /// </summary>
    /// <param name="path">path to create</param>
    /// <returns>path</returns>
    public static bool CreateDirectory(string path)
    {
        try
        {
            if (System.IO.Directory.Exists(path))
            {
                return true;
            }

            // CreateDirectory also creates any missing parent folders.
            return System.IO.Directory.CreateDirectory(path).Exists;
        }
        catch
        {
            return false;
        }

    }

    /// <summary>
    /// Copy a folder.
    /// </summary>
    /// <param name="srcFolder">source folder</param>
    /// <param name="dstFolder">destination folder</param>
    /// <param name="overWrite">If the destination files exist, they are overwritted.</param>
    /// <returns>true if the folder is copied correctly</returns>
    public static bool CopyFolder(string srcFolder, string dstFolder, bool overWrite)
    {
        //Create first
        if (!CreateDirectory(dstFolder))
        {
            return false;
        }

        try
        {
            // *** Files ***
            foreach (string srcfile in Directory.GetFiles(srcFolder))
            {
                string dstfile = Path.Combine(dstFolder, Path.GetFileName(srcfile));
                // Copy it if it was not exist or there is flag to overwrite
                if (!File.Exists(dstfile) | overWrite)
                {
                    File.Copy(srcfile, dstfile, true);
                }
            }

            // *** Directory ***
            foreach (string srcfolder in Directory.GetDirectories(srcFolder))
            {
                string dstfolder = Path.Combine(dstFolder, Path.GetFileName(srcfolder));
                // Stops at the first subfolder that fails to copy, leaving a partial copy.
                if (!CopyFolder(srcfolder, dstfolder, overWrite))
                    return false;
            }
        }
        catch
        {
            return false;
        }

        return true;
    }

    /// <summary>
    /// Copy a file.
    /// </summary>
    /// <param name="srcFile">source file path</param>
    /// <param name="dstFile">destination file path</param>
    /// <returns>true if the file is copied correctory</returns>
    public static bool CopyFile(string srcFile, string dstFile)
    {

        try
        {
            // In case there are old files;
            Utility.DeleteFile(dstFile);

            // Copy it
            System.IO.File.Copy(srcFile, dstFile);
            return true;
        }
        catch
        {
        }
        
        return false;
    }

    /// <summary>
    /// Moves a file.
    /// </summary>
    /// <param name="srcFile">source file path</param>
    /// <param name="dstFile">destination file path</param>
    /// <returns>true if the file is moved correctly</returns>
    public static bool MoveFile(string srcFile, string dstFile)
    {
       
        try
        {
            // In case there are old files; they are replaced only by a move that succeeds.
            if (System.IO.File.Exists(dstFile))
            {
                System.IO.File.Replace(srcFile, dstFile, null);
                return true;
            }

            // Move it
            System.IO.File.Move(srcFile, dstFile);
            return true;
        }
        catch
        {
        }
        return false;
    }

    /// <summary>
    /// Moves a folder.
    /// </summary>
    /// <param name="srcFolder">source folder path</param>
    /// <param name="dstFolder">destination folder path</param>
    /// <returns>true if the folder is moved correctly</returns>
    public static bool MoveFolder(string srcFolder, string dstFolder)
    {
        try
        {
            // Comparison is by exact string, so differing case or separators are not caught.
            if (srcFolder == dstFolder)
            {
                return false;
            }

            DirectoryInfo dirInfo = new DirectoryInfo(srcFolder);

            // Change A readonly folder into a normal one
            if (FileAttributes.ReadOnly ==
                (dirInfo.Attributes & FileAttributes.ReadOnly))
            {
                dirInfo.Attributes = FileAttributes.Normal;
            }

            dirInfo.MoveTo(dstFolder);

            return true;
        }

        catch
        {
        }
        return false;
    }

    /// <summary>
    /// Gets a file size.
    /// </summary>
    /// <param name="file">file path</param>
    /// <returns>the file size(Byte)</returns>
    public static long GetFileSize(string file)
    {
        try
        {
            FileInfo fileInfo = new FileInfo(file);
            return fileInfo.Length;
        }
        catch
        {
        }

        return 0;
    }


    /// <summary>
    /// Rename a folder
    /// </summary>
    /// <param name="srcFolder">source folder</param>
    /// <param name="dstFolder">new folder</param>
    /// <returns>true if the folder name is changed correctly</returns>
    public static bool RenameFolder(string srcFolder, string dstFolder)
    {
        if (srcFolder == dstFolder)
        {
            return false;
        }

        // In case there are old files;
        if (Directory.Exists(dstFolder))
        {
            // The destination is removed entirely before the move; if that fails nothing is moved.
            if (!Utility.DeleteFolder(dstFolder))
            {
                return false;
            }
          
        }

        return Utility.MoveFolder(srcFolder, dstFolder);

    }

    /// <summary>
    /// Gets the relative path.
    /// </summary>
    /// <param name="basePath">base uri</param>
    /// <param name="absolutePath">absolute path</param>
    /// <param name="isDecode">Whether or not to decode a %xx string</param>
    /// <returns></returns>
    public static string GetRelativePath(string basePath, string absolutePath, bool isDecode = true)
    {
        try
        {
            // Both paths must be absolute, or the Uri constructor throws and an empty string is
            // returned.
            Uri baseUri = new Uri(basePath);
            Uri absolutePathUri = new Uri(absolutePath);
            
            // A folder base must end with a separator; for example base C:\a\b and target
            // C:\a\b\c.txt gives "c.txt", while base C:\a\b\ is needed for subfolders of b.
            string relatepath = baseUri.MakeRelativeUri(absolutePathUri).ToString();
            return isDecode ? Uri.UnescapeDataString(relatepath) : relatepath;

        }
        catch (Exception)
        {
            return string.Empty;
        }

    }

    /// <summary>
    /// Gets the absolute path.
    /// </summary>
    /// <param name="basePath">base uri</param>
    /// <param name="relativePath">relative path</param>
    /// <param name="isDecode">Whether or not to decode a %xx string</param>
    /// <returns></returns>
    public static string GetAbsoluetePath(string basePath, string relativePath, bool isDecode = true)
    {
        try
        {
            string path =  new Uri(new Uri(basePath), relativePath).LocalPath;
            return isDecode ? Uri.UnescapeDataString(path) : path;

        }
        catch (Exception)
        {
            return string.Empty;
        }

    }
    #endregion

    #region Convert

    /// <summary>
    /// 16進数文字列をbyte配列に変換
    /// </summary>
    /// <param name="byteString"></param>
    /// <returns></returns>
    public static byte[] GetBytes(string byteString)
    {
        List<byte> bytes = new List<byte>();

        try
        {
            // Reads two hex digits per byte; an odd length or a bad digit ends the loop and
            // returns the bytes parsed so far.
            for (int i = 0; i < byteString.Length; i += 2)
            {
                bytes.Add(
                    System.Convert.ToByte(byteString.Substring(i, 2), 16));
            }
        }
        catch { }


        return bytes.ToArray();
    }

    public static System.Collections.BitArray GetBitArray(string byteString)
    {
        // Bytes are reversed so the last byte in the string supplies bits 0 to 7.
        return new System.Collections.BitArray(
            GetBytes(byteString).Reverse().ToArray());
    }

    public static string GetBinString(string byteString)
    {
        try
        {
            StringBuilder c = new StringBuilder();
            for (int i = 0; i < byteString.Length; i++)
            {
                // Each hex digit becomes four binary digits, so "A3" gives "10100011".
                string ss =
                    System.Convert.ToString(
                        System.Convert.ToInt32(byteString[i].ToString(), 16),
                        2).PadLeft(4, '0');
                c.Append(ss);
            }

            return c.ToString();
        }
        catch { }

        return string.Empty;
    }


    /// <summary>
    /// 少数点以下切り捨て整数文字列取得
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetIntString(double value)
    {
        try
        {
            // Floor rounds toward negative infinity, so -1.5 gives "-2"; the cast to int overflows
            // for values outside the int range.
            int roundDownValue = (int)Math.Floor(value);
            return roundDownValue.ToString();
        }
        catch { }

        return string.Empty;
    }


    #endregion

    #region DataConverting

    /// <summary>
    /// File data from specified path
    /// </summary>
    /// <param name="filePath">File path</param>
    public static byte[] GetFileData(string filePath)
    {
        byte[] data;
        using (FileStream fileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read))
        {
            data = new byte[fileStream.Length];
            // A single Read call is assumed to fill the buffer.
            fileStream.Read(data, 0, data.Length);
        }
        return data;
    }

    /// <summary>
    /// The character string to byte data conversion
    /// </summary>
    public static byte[] ToByte(string str, int length)
    {
        // The character string to byte data conversion
        byte[] src = System.Text.Encoding.UTF8.GetBytes(str);

        // Byte buffer assurance
        byte[] dst = new byte[length];

        // The buffer initialization
        Array.Copy(src, 0, dst, 0, Math.Min(src.Length, length));

        return dst;
    }

    /// <summary>
    /// The byte data to character string conversion
    /// </summary>
    public static string ToString(byte[] data, int startIndex)
    {
        // Trailing zero padding added by ToByte is trimmed.
        return System.Text.Encoding.UTF8.GetString(data, startIndex, data.Length - startIndex).TrimEnd('\0');
    }
    
    #endregion

	#region Membership Property Copy

    public static void CopyProperty(object copyTo, object copyFrom)
    {
        System.Reflection.PropertyInfo[] from =
            copyFrom.GetType().GetProperties(System.Reflection.BindingFlags.Instance |
                                         System.Reflection.BindingFlags.Public);
        System.Reflection.PropertyInfo[] to =
            copyTo.GetType().GetProperties(System.Reflection.BindingFlags.Instance |
                                        System.Reflection.BindingFlags.Public);

        foreach (System.Reflection.PropertyInfo propertyFrom in from)
        {
            // A property is copied only when name and type match exactly; the source must be
            // readable and the target writable, or SetValue or GetValue throws.
            System.Reflection.PropertyInfo propertyTo =
                Array.Find(to, (System.Reflection.PropertyInfo to_) =>
                                to_.Name.Equals(propertyFrom.Name) && to_.PropertyType.Equals(propertyFrom.PropertyType));

            if (propertyTo != null)
            {
                propertyTo.SetValue(copyTo, propertyFrom.GetValue(copyFrom));
            }
        }

    }

    #endregion

    #region ForceCollect

    /// <summary>
    /// Force GC process.
    /// </summary>
    public static void ForceCollect(bool compactLoh = false)
    {
        if (compactLoh)
        {
            System.Runtime.GCSettings.LargeObjectHeapCompactionMode = System.Runtime.GCLargeObjectHeapCompactionMode.CompactOnce;
        }
        // Collecting, running finalizers, then collecting again also frees objects that finalizers
        // released.
        GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true);
        GC.WaitForPendingFinalizers();
        GC.Collect(GC.MaxGeneration, GCCollectionMode.Forced, true);
    }

    #endregion
}

}
