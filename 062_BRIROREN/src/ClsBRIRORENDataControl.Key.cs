namespace BRIROREN
{
    public partial class ClsBRIRORENDataControl
    {
        // The DES key and initialization vector of the GUI's own data files. Only this program
        // writes and reads those files, so the values are this project's own.

        /// <summary>DES暗号化キー</summary>
        private byte[] _DataA;

        /// <summary>DES暗号化初期化ベクター</summary>
        private byte[] _DataB;

        /// <summary>DES暗号化キーを作成する</summary>
        private static void MakeA(ref byte[] data)
        {
            data = new byte[] { 0x9F, 0x0A, 0x3C, 0x54, 0x1A, 0xF6, 0xAE, 0xAC };
        }

        /// <summary>DES暗号化初期化ベクターを作成する</summary>
        private static void MakeB(ref byte[] data)
        {
            data = new byte[] { 0x4A, 0xCC, 0x1A, 0xEB, 0x23, 0x50, 0x40, 0xB1 };
        }
    }
}
