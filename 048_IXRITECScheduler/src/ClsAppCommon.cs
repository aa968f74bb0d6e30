using System.Windows.Forms;
using System.Security.Cryptography;

namespace IXRITECScheduler
{
    /// <summary>
    /// Scheduler実行ファイル共通で使用するクラス
    /// </summary>
    public static class ClsAppCommon
    {
        // IXRITEC EXE名称
        public const string IXRITEC_EXE_NAME = "PJMC";
        // Scheduler EXE名称
        public const string SCHEDULER_EXE_NAME = "IXRITECScheduler.exe";
        // Scheduler CAM情報保持XMLファイル名
        public const string SCHEDULER_XML_FILE_NAME = "IXRITECScheduler.xml";
    }
}
