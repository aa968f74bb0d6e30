using System;

namespace BRIROREN.CREW
{
    /// <summary>
    /// Key and IV of the device-list file that the simple-information export writes for the
    /// screen-transfer application. That application's key is not part of this project and none is
    /// made here: reading them fails, so the export ends on its own failure message
    /// (FrmBRIRORENMain.FailedSimpleInfoOutput).
    /// </summary>
    public static class ClsCREWEncryption
    {
        /// <summary>AES key of the screen-transfer export (not held).</summary>
        public static byte[] SCREENTRANSFERKEY
        {
            get { throw new InvalidOperationException("The screen-transfer export key is not available."); }
        }

        /// <summary>AES IV of the screen-transfer export (not held).</summary>
        public static byte[] SCREENTRANSFERIV
        {
            get { throw new InvalidOperationException("The screen-transfer export key is not available."); }
        }
    }
}
