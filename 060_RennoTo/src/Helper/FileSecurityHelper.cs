using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace RennoTo.Helper
{
    /// <summary>
    /// フォルダのアクセス権設定（インストーラーから使う）
    /// </summary>
    public static class FileSecurityHelper
    {
        /// <summary>
        /// フォルダを作成し、Users に読み取りと実行を与える（配下にも継承）。
        /// Only the LocalSystem services and the installer write there.
        /// </summary>
        public static void AddUsersToFolder(string folderPath)
        {
            var users = new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null);
            AddAccessRule(folderPath, users, FileSystemRights.ReadAndExecute);
        }

        /// <summary>
        /// 指定ユーザーにフルコントロールを与える（削除できるようにする）
        /// </summary>
        public static void SetAccessControl(string folderPath, string userName)
        {
            AddAccessRule(folderPath, new NTAccount(userName), FileSystemRights.FullControl);
        }

        private static void AddAccessRule(string folderPath, IdentityReference identity, FileSystemRights rights)
        {
            var directory = Directory.CreateDirectory(folderPath);
            DirectorySecurity security = directory.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(identity, rights,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None, AccessControlType.Allow));
            directory.SetAccessControl(security);
        }
    }
}
