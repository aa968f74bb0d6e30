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
        /// フォルダを作成し、Everyone にフルコントロールを与える（配下にも継承）
        /// </summary>
        public static void AddEveryOneToFolder(string folderPath)
        {
            var everyone = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
            AddFullControl(folderPath, everyone);
        }

        /// <summary>
        /// 指定ユーザーにフルコントロールを与える（削除できるようにする）
        /// </summary>
        public static void SetAccessControl(string folderPath, string userName)
        {
            AddFullControl(folderPath, new NTAccount(userName));
        }

        private static void AddFullControl(string folderPath, IdentityReference identity)
        {
            var directory = Directory.CreateDirectory(folderPath);
            DirectorySecurity security = directory.GetAccessControl();
            security.AddAccessRule(new FileSystemAccessRule(identity, FileSystemRights.FullControl,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None, AccessControlType.Allow));
            directory.SetAccessControl(security);
        }
    }
}
