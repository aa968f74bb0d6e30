using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using System.Windows.Forms;
using System.Xml.Serialization;
using BRIROREN.Window;

namespace BRIROREN
{
    /// <summary>
    /// GUI共通の補助処理
    /// </summary>
    /// <remarks>
    /// Static helpers used across the GUI: messages from the "PJMC" string table, the program's
    /// version, the PC's address, XML (de)serialization of settings and file permissions.
    /// </remarks>
    public static partial class ClsBRIRORENMisc
    {
        #region メッセージ

        /// <summary>
        /// Shows the message whose text and caption are the string-table entries of the two keys.
        /// </summary>
        public static DialogResult ShowMessage(string messageKey, string titleKey, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return IxritecMessageBox.Show(ClsZendaRa.GetString(messageKey), ClsZendaRa.GetString(titleKey), buttons, icon);
        }

        /// <summary>
        /// The message box has no default-button choice of its own; the first button keeps the focus.
        /// </summary>
        public static DialogResult ShowMessage(string messageKey, string titleKey, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton)
        {
            return ShowMessage(messageKey, titleKey, buttons, icon);
        }

        /// <summary>
        /// As above, with insert put into the message's {0}.
        /// </summary>
        public static DialogResult ShowMessage(string messageKey, string titleKey, MessageBoxButtons buttons, MessageBoxIcon icon, MessageBoxDefaultButton defaultButton, string insert)
        {
            return IxritecMessageBox.Show(string.Format(ClsZendaRa.GetString(messageKey), insert), ClsZendaRa.GetString(titleKey), buttons, icon);
        }

        /// <summary>
        /// Text of an exception and of its inner exceptions, one per line.
        /// </summary>
        public static string GetErrorMessage(Exception ex)
        {
            StringBuilder sb = new StringBuilder();
            for (Exception e = ex; e != null; e = e.InnerException)
            {
                if (0 < sb.Length)
                {
                    sb.AppendLine();
                }
                sb.Append(e.GetType().Name).Append(": ").Append(e.Message);
            }
            return sb.ToString();
        }

        #endregion

        #region 文字列

        /// <summary>
        /// The value, or an empty string for null (for data-table cells).
        /// </summary>
        public static string GetStr(string value)
        {
            return value ?? string.Empty;
        }

        #endregion

        #region バージョン

        /// <summary>このプログラムのバージョン</summary>
        public static Version GetVersion()
        {
            return Assembly.GetExecutingAssembly().GetName().Version;
        }

        /// <summary>このプログラムのバージョン (major.minor.build)</summary>
        public static string GetVersionString()
        {
            return GetVersion().ToString(3);
        }

        #endregion

        #region ネットワーク

        /// <summary>
        /// The PC's first IPv4 address, or an empty string when it has none.
        /// </summary>
        public static string GetPCIPAddress()
        {
            try
            {
                foreach (IPAddress address in Dns.GetHostAddresses(Dns.GetHostName()))
                {
                    if (AddressFamily.InterNetwork == address.AddressFamily && !IPAddress.IsLoopback(address))
                    {
                        return address.ToString();
                    }
                }
            }
            catch (SocketException)
            {
            }
            return string.Empty;
        }

        #endregion

        #region シリアライズ

        /// <summary>Object as XML text.</summary>
        public static string Serialize(Type type, object data)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            using (StringWriter writer = new StringWriter())
            {
                serializer.Serialize(writer, data);
                return writer.ToString();
            }
        }

        /// <summary>Object read back from the XML text that Serialize wrote.</summary>
        public static object Deserialize(Type type, string xml)
        {
            XmlSerializer serializer = new XmlSerializer(type);
            using (StringReader reader = new StringReader(xml))
            {
                return serializer.Deserialize(reader);
            }
        }

        #endregion

        #region アクセス権

        /// <summary>
        /// Lets every user read and write the file (it is shared by the users of this PC).
        /// </summary>
        public static bool SetFileSecurityAllowEveryone(string path)
        {
            try
            {
                FileSecurity security = File.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    FileSystemRights.FullControl, AccessControlType.Allow));
                File.SetAccessControl(path, security);
                return true;
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException || ex is NotImplementedException || ex is UnauthorizedAccessException || ex is IOException)
            {
                // Platforms without Windows access-control lists keep the file's own permissions.
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Lets every user read and write the folder and what it holds.
        /// </summary>
        public static void SetDirectorySecurityAllowEveryone(string path)
        {
            try
            {
                DirectorySecurity security = Directory.GetAccessControl(path);
                security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.WorldSid, null),
                    FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None, AccessControlType.Allow));
                Directory.SetAccessControl(path, security);
            }
            catch (Exception ex) when (ex is PlatformNotSupportedException || ex is NotImplementedException || ex is UnauthorizedAccessException || ex is IOException)
            {
                // Platforms without Windows access-control lists keep the folder's own permissions.
            }
        }

        #endregion

        #region グリッド

        /// <summary>
        /// Columns take their content's width; the last one fills what is left.
        /// </summary>
        public static void SetAutoSizeColumnsMode(DataGridView dataGridView)
        {
            for (int i = 0; i < dataGridView.Columns.Count; i++)
            {
                dataGridView.Columns[i].AutoSizeMode = (i == dataGridView.Columns.Count - 1)
                    ? DataGridViewAutoSizeColumnMode.Fill
                    : DataGridViewAutoSizeColumnMode.AllCells;
            }
        }

        #endregion
    }
}
