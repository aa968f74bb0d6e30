/*
 * Encrypts or decrypts a byte array through a native library, choosing the 32-bit or 64-bit DLL by
 * pointer size. Encrypt and Decrypt share one pattern: copy the input, pin the copy, and pass its
 * address and a pointer to its length. On a return code of 1 they copy out as many bytes as the
 * length now says.
 */
using System;
using System.Runtime.InteropServices;

namespace BRIROREN.Proc
{
    /// <summary>
    /// 暗号化/復号化Class
    /// </summary>
    public static class PJMCConnectedEncryption
    {
        #region ＤＬＬ参照
        /// <summary>
        /// Both entry points take the buffer and a pointer to its length, so the native side works
        /// on the buffer in place and can report a new length.
        /// </summary>
        [DllImport("PJMCConnectedEncryption.dll", EntryPoint = "fnCryptDLL")]
        private static extern unsafe int fnCryptDLL
                                              (
                                                Byte *pbData,         // 暗号化対象データ
                                                uint *dwDataLen     // 暗号化対象データ長(byte)
                                              );

        [DllImport("PJMCConnectedEncryption.dll", EntryPoint = "fnDecryptDLL")]
        private static extern unsafe int fnDecryptDLL
                                              (
                                                 Byte *pbData,         // 復号化対象データ
                                                 uint *dwDataLen     // 復号化対象データ長(byte)
                                               );

        /// <summary>
        /// Same entry point names, loaded from the 64-bit DLL; only the variant matching the
        /// process bitness is called.
        /// </summary>
        [DllImport("PJMCConnectedEncryption64.dll", EntryPoint = "fnCryptDLL")]
        private static extern unsafe int fnCrypt64DLL
                                              (
                                                Byte *pbData,         // 暗号化対象データ
                                                uint *dwDataLen     // 暗号化対象データ長(byte)
                                              );

        [DllImport("PJMCConnectedEncryption64.dll", EntryPoint = "fnDecryptDLL")]
        private static extern unsafe int fnDecrypt64DLL
                                              (
                                                 Byte *pbData,         // 復号化対象データ
                                                 uint *dwDataLen     // 復号化対象データ長(byte)
                                               );

        #endregion

        #region メソッド
        /// <summary>
        /// 暗号化
        /// </summary>
        /// <param name="src">暗号化したいByte配列</param>
        /// <param name="dst">暗号化されたByte配列</param>
        /// <returns>暗号化された場合はTrue、そうでない場合はFalse</returns>
        public unsafe static bool Encrypt(Byte[] src, out Byte[] dst)
        {
            dst = null;
            bool ret = false;
            // Null input gives false with dst null, and no native call is made.
            if (src == null)
            {
                return false;
            }
            uint srcLen = (uint)src.GetLength(0);
            // Working copy, so the native call never writes into the caller's array.
            Byte[] tmpSrc = new Byte[srcLen];

            System.Array.Copy(src, tmpSrc, srcLen);

            int rt = 0;
            fixed (Byte* p = tmpSrc)
            {
                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one. For any other size
                // no call is made, rt stays 0 and the method returns false.
                if (4 == IntPtr.Size)
                    // 32ビットdllを使用する
                    rt = fnCryptDLL(p, &srcLen);
                else if (8 == IntPtr.Size)
                    // 64ビットdllを使用する
                    rt = fnCrypt64DLL(p, &srcLen);
            }

            if (1 == rt)
            {
                // Sized by srcLen as it stands after the call, since the native function receives
                // it by address and may have changed it.
                dst = new Byte[srcLen];
                System.Array.Copy(tmpSrc, dst, srcLen);
                ret = true;
            }
            return ret;
        }

        /// <summary>
        /// 復号化
        /// </summary>
        /// <param name="src">復号化したいByte配列</param>
        /// <param name="dst">復号化したByte配列</param>
        /// <returns>復号化できた場合はTrue、そうでない場合はFalse</returns>
        public unsafe static bool Decrypt(Byte[] src, out Byte[] dst)
        {
            dst = null;
            bool ret = false;
            if (src == null)
            {
                return false;
            }
            uint srcLen = (uint)src.GetLength(0);
            Byte[] tmpSrc = new Byte[srcLen];

            System.Array.Copy(src, tmpSrc, srcLen);

            int rt = 0;
            fixed (Byte* p = tmpSrc)
            {
                if (4 == IntPtr.Size)
                    // 32ビットdllを使用する
                    rt = fnDecryptDLL(p, &srcLen);
                else if (8 == IntPtr.Size)
                    // 64ビットdllを使用する
                    rt = fnDecrypt64DLL(p, &srcLen);
            }

            // Any result other than 1 leaves dst null and returns false.
            if (1 == rt)
            {
                dst = new Byte[srcLen];
                System.Array.Copy(tmpSrc, dst, srcLen);
                ret = true;
            }
            return ret;
        }
        #endregion
    }
}
