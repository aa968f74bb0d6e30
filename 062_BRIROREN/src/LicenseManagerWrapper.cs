/*
 * Gives the rest of the program one instance-based entry point to a native licensing library that
 * ships as separate 32-bit and 64-bit DLLs. Every native function is declared twice, once per DLL,
 * and the constructor checks the process bitness and binds one private delegate per operation to
 * the matching declaration. The public methods then forward their arguments through those
 * delegates and return the native int unchanged. Most operations come as a "Len" call and a
 * buffer-filling call with the same input parameters. The message log pair takes no input.
 */
using System;
using System.Text;
using System.Runtime.InteropServices;

namespace BRIROREN
{
    /// <summary>
    /// Holds no state beyond the delegates chosen in the constructor. Each instance always calls
    /// the DLL that matches the running process.
    /// </summary>
    public class LicenseManagerWrapper
    {
        // ----------------  DLL import (x86 / x64) ----------------
        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "GetLicenseInfoLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfoLen86(string input, int size);
        /// <summary>
        /// Both DLLs export the same entry point names, so EntryPoint maps the 86/64-suffixed
        /// managed names back to the one native name. A process can only load the DLL of its own
        /// bitness.
        /// </summary>
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "GetLicenseInfoLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfoLen64(string input, int size);

        /// <summary>
        /// With LPUTF8Str the marshaller hands the native code a buffer sized from the
        /// StringBuilder's capacity. After the call it converts the UTF-8 result back into the
        /// builder. outputSize is passed as a separate int and is not checked against that capacity
        /// here.
        /// </summary>
        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "GetLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfo86(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "GetLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfo64(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);

        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "GetActivationInfoFromFileLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromFileLen86(string path, int size);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "GetActivationInfoFromFileLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromFileLen64(string path, int size);

        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "GetActivationInfoFromFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromFile86(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "GetActivationInfoFromFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromFile64(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);

        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "SetupLicenseWithFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetupLicenseWithFile86(string path, int size);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "SetupLicenseWithFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetupLicenseWithFile64(string path, int size);

        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "GetActivationInfoFromCodeLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromCodeLen86(string input, int size);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "GetActivationInfoFromCodeLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromCodeLen64(string input, int size);

        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "GetActivationInfoFromCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromCode86(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "GetActivationInfoFromCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromCode64(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);

        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "SetupLicenseWithCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetupLicenseWithCode86(string input, int size);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "SetupLicenseWithCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetupLicenseWithCode64(string input, int size);

        /// <summary>
        /// Unlike the other "Len" functions, this takes no input, so it only reports on state
        /// already held by the native library.
        /// </summary>
        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "ReadMessageLogLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadMessageLogLen86();
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "ReadMessageLogLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadMessageLogLen64();

        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "ReadMessageLog", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadMessageLog86([MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder message, int size);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "ReadMessageLog", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ReadMessageLog64([MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder message, int size);

        /// <summary>
        /// checkCase is passed through as a plain int, and its meaning is defined entirely on the
        /// native side.
        /// </summary>
        [DllImport("LmLib\\x86\\RmLMInterface86.dll", EntryPoint = "CheckLicenseFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckLicenseFile86(int checkCase);
        [DllImport("LmLib\\x64\\RmLMInterface64.dll", EntryPoint = "CheckLicenseFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int CheckLicenseFile64(int checkCase);

        // ----------------  Wrapper ----------------
        
        private delegate int GetLicenseInfoLenFunc(string input, int size);
        /// <summary>
        /// These private delegate types copy the extern signatures so that a method group of either
        /// bitness can be assigned to one field type. When a delegate is invoked, the call goes
        /// through the bound extern, so marshalling follows the attributes on that extern
        /// declaration.
        /// </summary>
        private delegate int GetLicenseInfoFunc(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);

        private delegate int GetActivationInfoFromFileLenFunc(string path, int size);
        private delegate int GetActivationInfoFromFileFunc(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);

        private delegate int SetupLicenseWithFileFunc(string path, int size);

        private delegate int GetActivationInfoFromCodeLenFunc(string input, int size);
        private delegate int GetActivationInfoFromCodeFunc(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize);

        private delegate int SetupLicenseWithCodeFunc(string input, int size);

        private delegate int ReadMessageLogLenFunc();
        private delegate int ReadMessageLogFunc([MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder message, int size);

        private delegate int CheckLicenseFileFunc(int checkCase);


        /// <summary>
        /// Readonly and assigned only in the constructor, so the bitness choice is fixed for the
        /// life of the instance.
        /// </summary>
        private readonly GetLicenseInfoLenFunc LicenseInfoLength;
        private readonly GetLicenseInfoFunc LicenseInfo;
        private readonly GetActivationInfoFromFileLenFunc ActivationInfoFromFileLength;
        private readonly GetActivationInfoFromFileFunc ActivationInfoFromFile;
        private readonly SetupLicenseWithFileFunc SetupLicenseFile;
        private readonly GetActivationInfoFromCodeLenFunc ActivationInfoFromCodeLength;
        private readonly GetActivationInfoFromCodeFunc ActivationInfoFromCode;
        private readonly SetupLicenseWithCodeFunc SetupLicenseCode;
        private readonly ReadMessageLogLenFunc ReadMessageLength;
        private readonly ReadMessageLogFunc ReadMessage;
        private readonly CheckLicenseFileFunc CheckLicense;

        /// <summary>
        /// IntPtr.Size is the pointer size of the current process: 8 in a 64-bit process and 4 in a
        /// 32-bit one. No other value leads to an assignment.
        /// </summary>
        public LicenseManagerWrapper()
        {
            if (IntPtr.Size == 8)
            {
                // In a 64-bit process, for example, a later getLicenseInfo call runs
                // GetLicenseInfo64 and so reaches GetLicenseInfo in RmLMInterface64.dll.
                LicenseInfoLength = GetLicenseInfoLen64;
                LicenseInfo = GetLicenseInfo64;
                ActivationInfoFromFileLength = GetActivationInfoFromFileLen64;
                ActivationInfoFromFile = GetActivationInfoFromFile64;
                SetupLicenseFile = SetupLicenseWithFile64;
                ActivationInfoFromCodeLength = GetActivationInfoFromCodeLen64;
                ActivationInfoFromCode = GetActivationInfoFromCode64;
                SetupLicenseCode = SetupLicenseWithCode64;
                ReadMessageLength = ReadMessageLogLen64;
                ReadMessage = ReadMessageLog64;
                CheckLicense = CheckLicenseFile64;
            }
            else if (IntPtr.Size == 4)
            {
                // Mirrors the 64-bit block line for line. A 32-bit process ends up calling the
                // same entry points in RmLMInterface86.dll.
                LicenseInfoLength = GetLicenseInfoLen86;
                LicenseInfo = GetLicenseInfo86;
                ActivationInfoFromFileLength = GetActivationInfoFromFileLen86;
                ActivationInfoFromFile = GetActivationInfoFromFile86;
                SetupLicenseFile = SetupLicenseWithFile86;
                ActivationInfoFromCodeLength = GetActivationInfoFromCodeLen86;
                ActivationInfoFromCode = GetActivationInfoFromCode86;
                SetupLicenseCode = SetupLicenseWithCode86;
                ReadMessageLength = ReadMessageLogLen86;
                ReadMessage = ReadMessageLog86;
                CheckLicense = CheckLicenseFile86;
            }
        }

        /// <summary>
        /// Each public method adds no checks or conversions. It forwards its arguments and returns
        /// the native result, so error codes and lengths must be read by the caller.
        /// </summary>
        public int getLicenseInfoLength(string input, int size)
        {
            return LicenseInfoLength(input, size);
        }
        /// <summary>
        /// The MarshalAs attribute on this managed method's parameter does not change how the call
        /// is marshalled. What counts is the attribute on the extern that the LicenseInfo delegate
        /// is bound to.
        /// </summary>
        public int getLicenseInfo(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize)
        {
            return LicenseInfo(input, size, output, outputSize);
        }

        public int getActivationInfoFromFileLength(string input, int size)
        {
            return ActivationInfoFromFileLength(input, size);
        }
        public int getActivationInfoFromFile(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize)
        {
            return ActivationInfoFromFile(input, size, output, outputSize);
        }

        /// <summary>
        /// Returns the native setup result directly, without any interpretation on the managed
        /// side.
        /// </summary>
        public int setLicenseWithFile(string path, int size)
        {
            return SetupLicenseFile(path, size);
        }

        public int getActivationInfoFromCodeLength(string input, int size)
        {
            return ActivationInfoFromCodeLength(input, size);
        }
        public int getActivationInfoFromCode(string input, int size, [MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder output, int outputSize)
        {
            return ActivationInfoFromCode(input, size, output, outputSize);
        }

        /// <summary>
        /// Pairs with setLicenseWithFile, taking an input string in place of a path, and it is
        /// forwarded in the same way.
        /// </summary>
        public int setLicenseWithCode(string input, int size)
        {
            return SetupLicenseCode(input, size);
        }

        /// <summary>
        /// Reads the native message log's length with no arguments, so the value reflects whatever
        /// the native library currently holds.
        /// </summary>
        public int readMessageLogLength()
        {
            return ReadMessageLength();
        }

        /// <summary>
        /// The builder is filled through the same UTF-8 marshalling as the other output calls, so
        /// its capacity bounds how much text can come back.
        /// </summary>
        public int readMessageLog([MarshalAs(UnmanagedType.LPUTF8Str)]StringBuilder message, int size)
        {
            return ReadMessage(message, size);
        }

        /// <summary>
        /// Forwards the check case unchanged and returns the native result as is.
        /// </summary>
        public int checkLicenseFile(int checkCase)
        {
            return CheckLicense(checkCase);
        }
    }
}
