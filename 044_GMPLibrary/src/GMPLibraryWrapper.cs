/*
 * Reads a user name and password from an encoded file. A native library that matches the process
 * bitness decodes the file into a Unicode JSON string. That string is copied, its native buffer
 * freed, and the JSON deserialized into RMIAAccountConfig. Success comes back as a bool and the
 * two values through out parameters, which stay empty on every failure path.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;

namespace GMPLibrary
{
    public class GMPLibraryWrapper
    {
        //沒有try contatch可能會crash
        [DllImport(@"GMPLib\x86\GMPLib.dll",
         EntryPoint = "DecodeFile",
         CallingConvention = CallingConvention.Cdecl,
         CharSet = CharSet.Unicode)]
        public static extern bool DecodeFile86(string sourceFilePath, out IntPtr decodedString);

        //沒有try contatch可能會crash
        [DllImport(@"GMPLib\x64\GMPLib.dll",
         EntryPoint = "DecodeFile",
         CallingConvention = CallingConvention.Cdecl,
         CharSet = CharSet.Unicode)]
        public static extern bool DecodeFile64(string sourceFilePath, out IntPtr decodedString);


        /// <summary>
        /// 獲取RMIA帳戶數據
        /// </summary>
        public static bool GetRMIAAccountData(string filePath, out string user, out string password)
        {
            user = String.Empty;
            password = String.Empty;

            if (!File.Exists(filePath))
            {
                return false;
            }

            try
            {
                bool decodeSuccess = false;

                IntPtr decodedPtr;

                // IntPtr.Size is 4 in a 32-bit process and 8 in a 64-bit one, so only the DLL
                // built for the running process gets loaded; any other size returns false.
                if (IntPtr.Size == 4)
                {
                    decodeSuccess = DecodeFile86(filePath, out decodedPtr);
                }
                else if (IntPtr.Size == 8)
                {
                    decodeSuccess = DecodeFile64(filePath, out decodedPtr);
                }
                else
                {
                    return decodeSuccess;
                }

                if (decodeSuccess)
                {
                    //data is a JSON string
                    string decodedString = Marshal.PtrToStringUni(decodedPtr);

                    //release
                    Marshal.FreeCoTaskMem(decodedPtr);

                    // The copied string is re-encoded as UTF-8 bytes because the serializer reads
                    // from a stream, not a string.
                    using (MemoryStream ms = new MemoryStream(System.Text.Encoding.UTF8.GetBytes(decodedString)))
                    {
                        DataContractJsonSerializer deseralizer = new DataContractJsonSerializer(typeof(RMIAAccountConfig));
                        // JSON keys "user" and "password" map to the properties by their
                        // DataMember names; a missing key leaves its property null, which then
                        // flows out unchanged.
                        RMIAAccountConfig data = (RMIAAccountConfig)deseralizer.ReadObject(ms);

                        user = data.User;
                        password = data.Password;
                    }
                }
                else
                {
                    return false;
                }
            }
            catch (Exception)
            {
                // Any exception, including a DLL that cannot be found or malformed JSON, is
                // reported as false.
                return false;
            }

            return true;
        }
    }



    /// <summary>
    /// Shape of the decoded JSON; only these two lowercase keys are read, and other keys are
    /// ignored.
    /// </summary>
    [DataContract]
    public class RMIAAccountConfig
    {
        [DataMember(Name = "password")]
        public string Password { get; set; }

        [DataMember(Name = "user")]
        public string User { get; set; }
    }
}
