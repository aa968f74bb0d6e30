using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;

namespace IxnoRo
{
    /// <summary>
    /// Wraps license queries and activation in the native engine, choosing the 32-bit or 64-bit
    /// import to match the process.
    /// </summary>
    internal sealed class LicenseFile
    {
        /// <summary>
        /// The paths are relative, so the LmLib folder must be findable from the library search
        /// path.
        /// </summary>
        internal const string Dll86 = "LmLib\\x86\\RmLMInterface86.dll";
        internal const string Dll64 = "LmLib\\x64\\RmLMInterface64.dll";

        /// <summary>
        /// The attempts count is written through a pointer, which is why this delegate and its
        /// callers are unsafe.
        /// </summary>
        private unsafe delegate int SetupLicenseWithCodeFunc(string input, string licenseinfo, int* RemainingAttempts, [MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder UnavailableUntil);
        private delegate int GetLicenseInfoFunc(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output, int outputSize);
        private delegate int GetLicenseInfoLenFunc(string input, int size);
        private readonly SetupLicenseWithCodeFunc    _setupLicenseCode;      // Function in dll dynamically selected to call [ SetupLicenseWithCode86 or SetupLicenseWithCode64 ]
        private readonly GetLicenseInfoLenFunc       _licenseInfoLen;        // Function in dll dynamically selected to call [ GetLicenseInfoLen86 or GetLicenseInfoLen64 ]
        private readonly GetLicenseInfoFunc          _licenseInfo;           // Function in dll dynamically selected to call [ GetLicenseInfo86 or GetLicenseInfo64 ]

        [DllImport(Dll86, EntryPoint = "SetupLicenseWithCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int SetupLicenseWithCode86(string input, string licenseinfo, int* RemainingAttempts, [MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder UnavailableUntil);
        [DllImport(Dll64, EntryPoint = "SetupLicenseWithCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern unsafe int SetupLicenseWithCode64(string input, string licenseinfo, int* RemainingAttempts, [MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder UnavailableUntil);
        
        [DllImport(Dll86, EntryPoint = "GetLicenseInfoLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfoLen86(string input, int size);
        [DllImport(Dll64, EntryPoint = "GetLicenseInfoLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfoLen64(string input, int size);

        [DllImport(Dll86, EntryPoint = "GetLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfo86(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output, int outputSize);
        [DllImport(Dll64, EntryPoint = "GetLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfo64(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output, int outputSize);

        /// <summary>
        /// The delegates are bound once here, so every later call goes to the same library.
        /// </summary>
        public unsafe LicenseFile()
        {
            //  Maps DLL functions to delegate/pointer variable that's called in publicly-accessible wrappers
            if (IntPtr.Size == 8)
            {
                _licenseInfo           = GetLicenseInfo64;
                _licenseInfoLen        = GetLicenseInfoLen64;
                _setupLicenseCode      = SetupLicenseWithCode64;
            }
            else
            {
                _licenseInfo           = GetLicenseInfo86;
                _licenseInfoLen        = GetLicenseInfoLen86;
                _setupLicenseCode      = SetupLicenseWithCode86;
            }
        }

        // "The exception class for exceptions that indicate that the CLR does not have a high degree of trust in the state of a process."
        /// <summary>
        /// Get the license information
        /// </summary>
        /// <param name="licenseInfo">output parameter for license information as a JSON string</param>
        [HandleProcessCorruptedStateExceptions]
        public int GetLicenseInfo(out string licenseInfo)
        {
            // The fields asked for are sent as a JSON array of tag names.
            try
            {
                List<string> tags = new List<string>{"License", "Version"};

                // With tags "License" and "Version" this builds ["License","Version"], which is 21
                // characters long.
                string tagsStr = "[\"";
                //loop over tags and build a string with all of the tags
                for (int j = 0; j < tags.Count; j++)
                {
                    if (j > 0)
                    {
                        tagsStr += ",\"";
                    }
                    tagsStr += tags[j];
                    tagsStr += "\"";
                }
                tagsStr += "]";

                // The length passed is in UTF-16 characters of the managed string.
                int value = _licenseInfoLen(tagsStr, tagsStr.Length);
                // give ourselves plenty of buffer space.
                var buf = new StringBuilder(value + 100) { Length = 0 };
                // clear the buffer before we use it.
                buf.Clear();
                // The size passed is the length the engine reported, not the buffer capacity.
                int ret = _licenseInfo(tagsStr, tagsStr.Length, buf, value);
                licenseInfo = buf == null ? string.Empty : buf.ToString();
                return ret;
            }
            catch (Exception)
            {
                licenseInfo = string.Empty;
                return -1;
            }
        }

        /// <summary>
        /// Activates a license with an entered code and reports the attempts left and any lockout
        /// time.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        public unsafe int SetupLicenseWithCode(string input, string licenseinfo, out int remainingAttempts, out string unavailableUntil)
        {
            try
            {
                int remAttempts;
                // The lockout text has 1024 characters of capacity, because no length call exists
                // for it.
                var buf = new StringBuilder(1024) { Length = 0 };
                // clear the buffer before we use it.
                buf.Clear();
                // The local is passed by address, and its value is copied out only after the
                // native call returns.
                int ret = _setupLicenseCode(input, licenseinfo, &remAttempts, buf);
                remainingAttempts = remAttempts;
                unavailableUntil = buf.ToString();
                return ret;
            }
            catch (Exception)
            {
                remainingAttempts = 0;
                unavailableUntil = string.Empty;
                return -1;
            }
        }
    }
}
