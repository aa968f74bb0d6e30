/*
 * Reads the native license library's message log into a string. The constructor binds the 64-bit
 * or 32-bit exports once from the process pointer size; ReadMessageLog asks for the log length,
 * sizes a buffer from it and fills that buffer. Any exception becomes status -1 with an empty
 * message.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Text;

namespace IxnoRo
{
    internal sealed class MessageLog
    {
        private delegate int ReadMessageLogFunc([MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder message, int size);
        private delegate int ReadMessageLogLenFunc();
        private readonly ReadMessageLogFunc _readMessage;
        private readonly ReadMessageLogLenFunc _readMessageLen;

        [DllImport(LicenseFile.Dll86, EntryPoint = "ReadMessageLog", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadMessageLog86([MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder message, int size);
        [DllImport(LicenseFile.Dll64, EntryPoint = "ReadMessageLog", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadMessageLog64([MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder message, int size);

        [DllImport(LicenseFile.Dll86, EntryPoint = "ReadMessageLogLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadMessageLogLen86();
        [DllImport(LicenseFile.Dll64, EntryPoint = "ReadMessageLogLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadMessageLogLen64();

        public MessageLog()
        {
            // IntPtr.Size is 8 only in a 64-bit process, which can load only the x64 library.
            if (IntPtr.Size == 8) // 64bit process
            {
                _readMessage = ReadMessageLog64;
                _readMessageLen = ReadMessageLogLen64;
            }
            else
            {
                _readMessage = ReadMessageLog86;
                _readMessageLen = ReadMessageLogLen86;
            }
        }

        /// <summary>
        /// Lets the catch below receive corrupted-state exceptions, such as access violations
        /// raised inside the native call.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public int ReadMessageLog(out string message)
        {
            try
            {
                int value = _readMessageLen();
                // Capacity is the reported length plus 100, so a length of 150 gives room for 250
                // characters while the native side is told 150.
                var buf = new StringBuilder(value + 100) { Length = 0 };
                buf.Clear();
                int ret = _readMessage(buf, value);
                message = buf == null ? string.Empty : buf.ToString();
                return ret;
            }
            catch (Exception)
            {
                message = string.Empty;
                return -1;
            }
        }
    }
}
