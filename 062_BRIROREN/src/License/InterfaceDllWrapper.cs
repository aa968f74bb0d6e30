/*
 * Wraps a native license interface library for the rest of the program. The static constructor
 * checks the pointer size once and binds each private delegate to either the 64-bit or the x86
 * export of the same entry point. The query methods call twice: a "...Len" export reports the
 * buffer size, then the matching export fills a UTF-8 StringBuilder with JSON.
 * DataContractJsonSerializer reads that JSON into the nested contract classes, which are mapped
 * into LicenseStatusInfo, LocationInfo, LicenseSetupInfo or SetupResult values. GetLicenseInfo and
 * GetLicenseInfoPlus rebuild the shared static type list that GetLicenseType and LicenseTypeList
 * read. Every library call runs inside a try that turns exceptions into ErrorId results.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Json;
using System.Text;

namespace BRIROREN.License
{
    /// <summary>
    /// ライセンスインターフェースdllのラッパークラス
    /// </summary>
    public class InterfaceDllWrapper
    {
        #region Struct定義

        /// <summary>
        /// License情報(dll出力) / (json <-> objectの変換用)
        /// </summary>
        [DataContract]
        internal class LicenseData
        {
            /// <summary>
            /// DataContractJsonSerializer matches these DataMember names against the keys of the
            /// JSON object the library returns for the key list Version, License, RequestCode. A
            /// key absent from that JSON leaves its property at null rather than failing the read,
            /// so callers check for null.
            /// </summary>
            [DataMember(Name = "Version")]
            public  string          Version { get; set; }
            /// <summary>
            /// Holds the numbered slot object. If the JSON has no License key this stays null, and
            /// the reflective GetValue in GetLicenseInfo then throws, which ends in
            /// ErrorId.Undefined.
            /// </summary>
            [DataMember(Name = "License")]
            public  RMSLicense      License { get; set; }
            /// <summary>
            /// Copied straight into the requestCode out parameter of GetLicenseInfo. It stays
            /// string.Empty there if deserialization yields nothing.
            /// </summary>
            [DataMember(Name = "RequestCode")]
            public  string          RequestCode { get; set; }

            // Constructor
            public LicenseData()
            {
            }
        }

        /// <summary>
        /// License情報(dll出力) / (json <-> objectの変換用)
        /// </summary>
        [DataContract]
        private class LicenseDataPlus
        {
            /// <summary>
            /// Same shape as LicenseData plus the SWA750 member, matching the fourth key that
            /// GetLicenseInfoPlus adds to its request list. A separate private type keeps the
            /// three-key read in GetLicenseInfo unchanged.
            /// </summary>
            [DataMember(Name = "Version")]
            public  string                      Version { get; set; }
            [DataMember(Name = "License")]
            public  RMSLicense                  License { get; set; }
            [DataMember(Name = "RequestCode")]
            public  string                      RequestCode { get; set; }
            /// <summary>
            /// A single location object here, unlike the list form read from LicenseSetupInfoPlus.
            /// GetLicenseInfoPlus turns a null value into an empty location list.
            /// </summary>
            [DataMember(Name = "SWA750")]
            public  RMSLocationInfo             SWA750 { get; set; }

            // Constructor
            public LicenseDataPlus()
            {
            }
        }

        /// <summary>
        /// RMS License情報(json <-> objectの変換用)
        /// </summary>
        [DataContract]
        internal class RMSLicense
        {
            /// <summary>
            /// JSON keys are the digits "0" to "9", each holding one LicenseSettingInfo.
            /// GetLicenseInfo reads the slots by reflection on the names "LicenseInfo0" to
            /// "LicenseInfo9". Renaming a property makes GetProperty return null, and the chained
            /// GetValue then throws inside the try.
            /// </summary>
            [DataMember(Name = "0")]
            public  LicenseSettingInfo      LicenseInfo0 { get; set; }
            [DataMember(Name = "1")]
            public  LicenseSettingInfo      LicenseInfo1 { get; set; }
            [DataMember(Name = "2")]
            public  LicenseSettingInfo      LicenseInfo2 { get; set; }
            [DataMember(Name = "3")]
            public  LicenseSettingInfo      LicenseInfo3 { get; set; }
            [DataMember(Name = "4")]
            public  LicenseSettingInfo      LicenseInfo4 { get; set; }
            [DataMember(Name = "5")]
            public  LicenseSettingInfo      LicenseInfo5 { get; set; }
            [DataMember(Name = "6")]
            public  LicenseSettingInfo      LicenseInfo6 { get; set; }
            [DataMember(Name = "7")]
            public  LicenseSettingInfo      LicenseInfo7 { get; set; }
            [DataMember(Name = "8")]
            public  LicenseSettingInfo      LicenseInfo8 { get; set; }
            [DataMember(Name = "9")]
            public  LicenseSettingInfo      LicenseInfo9 { get; set; }
    
            // Constructor
            public RMSLicense()
            {
            }
        }
    
        /// <summary>
        /// License情報(json <-> objectの変換用)
        /// </summary>
        [DataContract]
        public class LicenseSettingInfo
        {
            /// <summary>
            /// The slot index becomes the LicenseType id and TypeName becomes its name. For
            /// example, slot 2 with TypeName "X" yields LicenseType(2, "X").
            /// </summary>
            [DataMember(Name = "TypeName")]
            public  string  TypeName { get; set; }
            /// <summary>
            /// Only the values 1, 2 and 3 are carried into LicenseStatus unchanged. Every other
            /// integer, negatives included, is mapped to 0 by the callers.
            /// </summary>
            [DataMember(Name = "Status")]
            public  int     Status { get; set; }
            /// <summary>
            /// StartDate and EndDate must be exactly 14 digits in the pattern yyyyMMddHHmmss for
            /// DateTime.ParseExact. A null or differently shaped string throws, and the enclosing
            /// catch turns that into ErrorId.Undefined.
            /// </summary>
            [DataMember(Name = "StartDate")]
            public  string  StartDate { get; set; }
            [DataMember(Name = "EndDate")]
            public  string  EndDate { get; set; }
        }

        /// <summary>
        /// License情報(dll出力) / (json <-> objectの変換用)
        /// </summary>
        [DataContract]
        public class LicenseOtherData
        {
            /// <summary>
            /// Result shape for GetLicenseOtherInfo's two-key request. It carries no Version or
            /// RequestCode, so that method leaves requestCode as string.Empty.
            /// </summary>
            [DataMember(Name = "LicenseWarehouse")]
            public  RMSOtherLicense           LicenseWarehouse { get; set; }
            [DataMember(Name = "SWA750")]
            public  RMSLocationInfo           SWA750 { get; set; }
        }

        /// <summary>
        /// RMS オプション License情報(json <-> objectの変換用)
        /// </summary>
        [DataContract]
        public class RMSOtherLicense
        {
            /// <summary>
            /// Each numbered slot holds a list rather than one entry. One slot index can therefore
            /// yield several LicenseType objects that share the same id but carry different
            /// TypeName values.
            /// </summary>
            [DataMember(Name = "0")]
            public  List<LicenseSettingInfo>      LicenseInfo0 { get; set; }
            [DataMember(Name = "1")]
            public  List<LicenseSettingInfo>      LicenseInfo1 { get; set; }
            [DataMember(Name = "2")]
            public  List<LicenseSettingInfo>      LicenseInfo2 { get; set; }
            [DataMember(Name = "3")]
            public  List<LicenseSettingInfo>      LicenseInfo3 { get; set; }
            [DataMember(Name = "4")]
            public  List<LicenseSettingInfo>      LicenseInfo4 { get; set; }
            [DataMember(Name = "5")]
            public  List<LicenseSettingInfo>      LicenseInfo5 { get; set; }
            [DataMember(Name = "6")]
            public  List<LicenseSettingInfo>      LicenseInfo6 { get; set; }
            [DataMember(Name = "7")]
            public  List<LicenseSettingInfo>      LicenseInfo7 { get; set; }
            [DataMember(Name = "8")]
            public  List<LicenseSettingInfo>      LicenseInfo8 { get; set; }
            [DataMember(Name = "9")]
            public  List<LicenseSettingInfo>      LicenseInfo9 { get; set; }
        }

        /// <summary>
        /// Location情報(json <-> objectの変換用)
        /// </summary>
        [DataContract]
        public class RMSLocationInfo
        {
            /// <summary>
            /// These string fields are copied one to one into LocationInfo or LicenseSetupInfoPlus.
            /// URL becomes ServerAddress in GetLicenseInfoPlus and URL in
            /// GetActivationInfoPlusFromFile.
            /// </summary>
            [DataMember(Name = "LocationID")]
            public  string  LocationID { get; set; }
            [DataMember(Name = "UserName")]
            public  string  UserName { get; set; }
            [DataMember(Name = "Password")]
            public  string  Password { get; set; }
            [DataMember(Name = "URL")]
            public  string  URL { get; set; }
        }
        #endregion

        #region Static定義
        /// <summary>
        /// RMS ライセンス Dllのパス(x86)
        /// </summary>
        private const string FILE_DLL86 = @"x86\RmLMInterface86.dll";
        /// <summary>
        /// RMS ライセンス Dllのパス(x64)
        /// </summary>
        private const string FILE_DLL64 = @"x64\RmLMInterface64.dll";

        /// <summary>
        /// GetLicenseInfoLen の DELEGATE
        /// </summary>
        /// <param name="input">in: キー参照オブジェクトをjson文字列に変換したもの</param>
        /// <param name="inputSize">inの文字数</param>
        /// <returns>out: 戻り値としてoutに必要なサイズを戻す</returns>
        private delegate int GetLicenseInfoLenDelegate(
            /* const char * */string input,
            int inputSize);
        /// <summary>
        /// Each entry point is declared twice, once per DLL, with identical signatures. The static
        /// constructor binds only one of the pair. Cdecl must match the native export, or the stack
        /// is not balanced on return.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "GetLicenseInfoLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfoLen86(
            /* const char * */string input,
            int inputSize);
        /// <summary>
        /// 64-bit twin of the declaration above. It is reached only through GetLicenseInfoLenFunc
        /// when IntPtr.Size is 8.
        /// </summary>
        [DllImport(FILE_DLL64, EntryPoint = "GetLicenseInfoLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfoLen64(
            /* const char * */string input,
            int inputSize);

        /// <summary>
        /// GetLicenseInfo の DELEGATE
        /// </summary>
        /// <param name="input">in</param>
        /// <param name="inputSize">inの文字数</param>
        /// <param name="output">out LicenseInfo</param>
        /// <param name="outputSize">outの文字数</param>
        /// <returns></returns>
        private delegate int GetLicenseInfoDelegate(
            /* const char    * */string input,
            int inputSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            StringBuilder output,
            int outputSize);
        /// <summary>
        /// The output StringBuilder is marshaled as a UTF-8 string. Its capacity is the room the
        /// library can write into, and outputSize tells the library that limit. Callers size the
        /// builder from the matching Len call.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "GetLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfo86(
            /* const char    * */string input,
            int inputSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            StringBuilder output,
            int outputSize);
        [DllImport(FILE_DLL64, EntryPoint = "GetLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetLicenseInfo64(
            /* const char    * */string input,
            int inputSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            StringBuilder output,
            int outputSize);

        /// <summary>
        /// GetActivationInfoFromFileLen の DELEGATE
        /// </summary>
        /// <param name="setupFilePath"></param>
        /// <param name="setupFilePathSize"></param>
        /// <returns></returns>
        private delegate int GetActivationInfoFromFileLenDelegate(
                string setupFilePath,
                int setupFilePathSize);
        /// <summary>
        /// Callers pass the path's byte count under Encoding.Default, not its character count. The
        /// two differ for paths with multi-byte characters.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoFromFileLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromFileLen86(
                string setupFilePath,
                int setupFilePathSize);
        [DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoFromFileLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromFileLen64(
                string setupFilePath,
                int setupFilePathSize);

        /// <summary>
        /// GetActivationInfoFromFile の DELEGATE
        /// </summary>
        /// <param name="setupFilePath">setupFilePath</param>
        /// <param name="setupFilePathSize">setupFilePathSize</param>
        /// <param name="output">output</param>
        /// <param name="outputSize">outputSize</param>
        /// <returns></returns>
        private delegate int GetActivationInfoFromFileDelegate(
                string setupFilePath,
                int setupFilePathSize,
                [MarshalAs(UnmanagedType.LPUTF8Str)]
                StringBuilder output,
                int outputSize);
        /// <summary>
        /// Filled output is JSON read as LicenseSetupInfo, including RemainingAttempts and
        /// UnavailableUntil when the return code is nonzero.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoFromFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromFile86(
                string setupFilePath,
                int setupFilePathSize,
                [MarshalAs(UnmanagedType.LPUTF8Str)]
                StringBuilder output,
                int outputSize);
        [DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoFromFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromFile64(
                string setupFilePath,
                int setupFilePathSize,
                [MarshalAs(UnmanagedType.LPUTF8Str)]
                StringBuilder output,
                int outputSize);

        /// <summary>
        /// GetActivationInfoPlusFromFileLen の DELEGATE
        /// </summary>
        private delegate int GetActivationInfoPlusFromFileLenDelegate(
                string setupFilePath,
                int setupFilePathSize);
        /// <summary>
        /// Plus variant of the file read. Its output is deserialized as LicenseSetupInfoPlus, which
        /// adds a SWA750 list.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoPlusFromFileLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoPlusFromFileLen86(
                string setupFilePath,
                int setupFilePathSize);
        [DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoPlusFromFileLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoPlusFromFileLen64(
                string setupFilePath,
                int setupFilePathSize);

        /// <summary>
        /// GetActivationInfoPlusFromFile の DELEGATE
        /// </summary>
        private delegate int GetActivationInfoPlusFromFileDelegate(
                string setupFilePath,
                int setupFilePathSize,
                [MarshalAs(UnmanagedType.LPUTF8Str)]
                StringBuilder output,
                int outputSize);
        [DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoPlusFromFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoPlusFromFile86(
                string setupFilePath,
                int setupFilePathSize,
                [MarshalAs(UnmanagedType.LPUTF8Str)]
                StringBuilder output,
                int outputSize);
        [DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoPlusFromFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoPlusFromFile64(
                string setupFilePath,
                int setupFilePathSize,
                [MarshalAs(UnmanagedType.LPUTF8Str)]
                StringBuilder output,
                int outputSize);
        /// <summary>
        /// SetupLicenseWithFile の DELEGATE
        /// </summary>
        /// <param name="setupFilePath"></param>
        /// <param name="setupFilePathSize">setupFilePathの文字数</param>
        /// <returns>戻り値としてERROR_ID列挙値を返却</returns>
        private delegate int SetupLicenseWithFileDelegate(
            string            setupFilePath,
            int               setupFilePathSize);
        /// <summary>
        /// Single-call export: no output buffer. Only the integer code comes back, and
        /// SetLicenseWithFile wraps it in SetupResult.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "SetupLicenseWithFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetupLicenseWithFile86(
            string            setupFilePath,
            int               setupFilePathSize);
        [DllImport(FILE_DLL64, EntryPoint = "SetupLicenseWithFile", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetupLicenseWithFile64(
            string            setupFilePath,
            int               setupFilePathSize);

        /// <summary>
        ///    GetActivationInfoFromCodeLen の DELEGATE
        /// </summary>
        /// <param name="input">in : LicenseSetupInfoをjson文字列に変換したもの</param>
        /// <param name="inputSize">input文字数</param>
        /// <returns>out: 戻り値としてoutに必要なサイズを戻す</returns>
        private delegate int GetActivationInfoFromCodeLenDelegate(
            /* const char    * */string input,
            int inputSize);
        /// <summary>
        /// The input here is the JSON object built by GetActivationInfoFromCode, and its size is
        /// the string's character count.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoFromCodeLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromCodeLen86(
            /* const char    * */string input,
            int inputSize);
        [DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoFromCodeLen", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromCodeLen64(
            /* const char    * */string input,
            int inputSize);

        /// <summary>
        /// GetActivationInfoFromCode の DELEGATE
        /// </summary>
        /// <param name="input">in  : LicenseSetupInfoをjson文字列に変換したもの</param>
        /// <param name="inputSize">input文字数</param>
        /// <param name="output">out : 指定したライセンスのライセンス情報</param>
        /// <param name="outputSize">out文字数</param>
        /// <returns></returns>
        private delegate int GetActivationInfoFromCodeDelegate(
            /* const char    * */string input,
            int inputSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            StringBuilder output,
            int outputSize);
        [DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoFromCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromCode86(
            /* const char    * */string input,
            int inputSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            StringBuilder output,
            int outputSize);
        [DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoFromCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int GetActivationInfoFromCode64(
            /* const char    * */string input,
            int inputSize,
            [MarshalAs(UnmanagedType.LPUTF8Str)]
            StringBuilder output,
            int outputSize);

        /// <summary>
        /// SetupLicenseWithCode の DELEGATE
        /// </summary>
        /// <param name="input">in  : 入力items</param>
        /// <param name="inputSize">input文字数</param>
        /// <returns>戻り値としてERROR_ID列挙値を返却</returns>
        private delegate int SetupLicenseWithCodeDelegate(
            /* const char     * */string input,
            int                inputSize);
        /// <summary>
        /// Takes the same JSON as the code-read pair but returns only a code. SetupLicenseWithCode
        /// wraps that code.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "SetupLicenseWithCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetupLicenseWithCode86(
            /* const char     * */string input,
            int                inputSize);
        [DllImport(FILE_DLL64, EntryPoint = "SetupLicenseWithCode", CallingConvention = CallingConvention.Cdecl)]
        public static extern int SetupLicenseWithCode64(
            /* const char     * */string input,
            int                inputSize);

        /// <summary>
        /// ClearLicenseInfo の DELEGATE
        /// </summary>
        private delegate int ClearLicenseInfoDelegate();
        /// <summary>
        /// Takes no arguments; ClearLicenseInfo wraps the returned integer as an ErrorId.
        /// </summary>
        [DllImport(FILE_DLL86, EntryPoint = "ClearLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ClearLicenseInfo86();
        [DllImport(FILE_DLL64, EntryPoint = "ClearLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ClearLicenseInfo64();


        /******************************************************************************************
        * メソッド　　　 : InterfaceDllWrapper
        * 機能概要　　　 : static Delegate の使用Methodを指定して初期化
        * 引数　　　　　 : なし
        * 戻り値　　　　 : なし
        * 機能詳細　　　 : Static CLASS InterfaceDllWrapper
        * 備考　　　　　 : 
        *****************************************************************************************/
        static InterfaceDllWrapper()
        {
            // Created first because the type list is seeded with it and GetLicenseType falls back
            // to it when an id is not found.
            LICENSE_TYPE_RMS = new LicenseType( 0, "RMS" );

            // Start empty. GetLicenseOtherInfo refills _lstLicenseOtherType on each successful
            // read.
            _lstLicenseOtherType      = new List<LicenseType>();
            _lstLicenseOtherStatusInfo = new List<LicenseStatusInfo>();
            _lstLocationInfo= new List<RMSLocationInfo>();

            // Seeding with the RMS default means LicenseTypeList and GetLicenseType return
            // something useful before any query has reached the library.
            _licenseTypeList= new List<LicenseType>();
            _licenseTypeList.Add( LICENSE_TYPE_RMS );

            // IntPtr.Size is 8 in a 64-bit process, so the x64 DLL's exports are bound. A 4-byte
            // pointer selects the x86 set below. Any other size leaves every delegate null, and
            // each wrapper's catch then returns Undefined.
            if (IntPtr.Size == 8)
            {
                GetLicenseInfoLenFunc = GetLicenseInfoLen64;
                GetLicenseInfoFunc = GetLicenseInfo64;
                GetActivationInfoFromFileLenFunc = GetActivationInfoFromFileLen64;
                GetActivationInfoFromFileFunc = GetActivationInfoFromFile64;
                GetActivationInfoPlusFromFileLenFunc = GetActivationInfoPlusFromFileLen64;
                GetActivationInfoPlusFromFileFunc = GetActivationInfoPlusFromFile64;
                SetupLicenseWithFileFunc = SetupLicenseWithFile64;
                GetActivationInfoFromCodeLenFunc = GetActivationInfoFromCodeLen64;
                GetActivationInfoFromCodeFunc = GetActivationInfoFromCode64;
                SetupLicenseWithCodeFunc = SetupLicenseWithCode64;
                ClearLicenseInfoFunc = ClearLicenseInfo64;
            }
            else if( IntPtr.Size == 4)
            {
                // 32-bit process: each delegate gets the x86 export with the same entry point
                // name, so wrapper code is identical for both bitnesses.
                GetLicenseInfoLenFunc = GetLicenseInfoLen86;
                GetLicenseInfoFunc = GetLicenseInfo86;
                GetActivationInfoFromFileLenFunc = GetActivationInfoFromFileLen86;
                GetActivationInfoFromFileFunc = GetActivationInfoFromFile86;
                GetActivationInfoPlusFromFileLenFunc = GetActivationInfoPlusFromFileLen86;
                GetActivationInfoPlusFromFileFunc = GetActivationInfoPlusFromFile86;
                SetupLicenseWithFileFunc = SetupLicenseWithFile86;
                GetActivationInfoFromCodeLenFunc = GetActivationInfoFromCodeLen86;
                GetActivationInfoFromCodeFunc = GetActivationInfoFromCode86;
                SetupLicenseWithCodeFunc = SetupLicenseWithCode86;
                ClearLicenseInfoFunc = ClearLicenseInfo86;
            }
        }
        #endregion

        #region static 変数
        /// <summary>
        /// GetLicenseInfoLen の DELEGATE
        /// </summary>
        private static readonly GetLicenseInfoLenDelegate GetLicenseInfoLenFunc;
        /// <summary>
        /// GetLicenseInfo の DELEGATE
        /// </summary>
        private static readonly GetLicenseInfoDelegate GetLicenseInfoFunc;
        /// <summary>
        /// GetActivationInfoFromFileLen の DELEGATE
        /// </summary>
        private static readonly GetActivationInfoFromFileLenDelegate GetActivationInfoFromFileLenFunc;
        /// <summary>
        ///  GetActivationInfoFromFile の DELEGATE
        /// </summary>
        private static readonly GetActivationInfoFromFileDelegate GetActivationInfoFromFileFunc;
        /// <summary>
        /// GetActivationInfoPlusFromFileLen の DELEGATE
        /// </summary>
        private static readonly GetActivationInfoPlusFromFileLenDelegate GetActivationInfoPlusFromFileLenFunc;
        /// <summary>
        ///  GetActivationInfoPlusFromFile の DELEGATE
        /// </summary>
        private static readonly GetActivationInfoPlusFromFileDelegate GetActivationInfoPlusFromFileFunc;
        /// <summary>
        /// SetupLicenseWithFile の DELEGATE
        /// </summary>
        private static readonly SetupLicenseWithFileDelegate  SetupLicenseWithFileFunc;
        /// <summary>
        /// GetActivationInfoFromCodeLen の DELEGATE
        /// </summary>
        private static readonly GetActivationInfoFromCodeLenDelegate  GetActivationInfoFromCodeLenFunc;
        /// <summary>
        /// GetActivationInfoFromCode の DELEGATE
        /// </summary>
        private static readonly GetActivationInfoFromCodeDelegate GetActivationInfoFromCodeFunc;
        /// <summary>
        /// SetupLicenseWithCode の DELEGATE
        /// </summary>
        private static readonly SetupLicenseWithCodeDelegate      SetupLicenseWithCodeFunc;
        /// <summary>
        /// ClearLicenseInfo の DELEGATE
        /// </summary>
        private static readonly ClearLicenseInfoDelegate           ClearLicenseInfoFunc;


        /// <summary>
        /// Id 0 named "RMS". It is the fallback for GetLicenseType and the entry restored into
        /// _licenseTypeList whenever a query leaves it empty.
        /// </summary>
        public static LicenseType LICENSE_TYPE_RMS;
        /// <summary>
        /// 一時予約用： RMS以外のライセンス情報
        /// </summary>
        private static List<LicenseType>        _lstLicenseOtherType;
        /// <summary>
        /// 一時予約用： RMS以外のライセンス情報
        /// </summary>
        private static List<LicenseStatusInfo>  _lstLicenseOtherStatusInfo;
        /// <summary>
        /// 一時予約用： RMS以外のライセンス情報
        /// </summary>
        private static List<RMSLocationInfo>    _lstLocationInfo;

        /// <summary>
        /// ライセンスタイプリスト
        /// </summary>
        public  static LicenseType[]  LicenseTypeList
        {
            // Exposes the current type list as built by the last GetLicenseInfo or
            // GetLicenseInfoPlus call, or the seeded RMS entry.
            get
            {
                // ToArray returns a new array on each get. Changing the array does not touch
                // _licenseTypeList, though its LicenseType elements are the same objects.
                return _licenseTypeList.ToArray();
            }
        }
        /// <summary>
        /// ライセンスタイプリスト
        /// </summary>
        private static List<LicenseType> _licenseTypeList;


        /******************************************************************************************
        * メソッド　　　 : GetLicenseType
        * 機能概要　　　 : LicenseTypeの取得
        * 引数　　　　　 : id ... タイプID [in]
        * 戻り値　　　　 : LicenseType
        * 機能詳細　　　 : LicenseTypeの取得
        * 備考　　　　　 : 
        *****************************************************************************************/
         public static LicenseType GetLicenseType(int id = 0)
         {
            // List.Find returns null when no item has the id, and ?? then supplies
            // LICENSE_TYPE_RMS. For example, if the list holds ids 0 and 1, asking for id 5
            // returns the RMS default rather than null.
            return _licenseTypeList.Find(item => (item.Id == id)) ?? LICENSE_TYPE_RMS;
         }

        #endregion

        #region public メソッド

        /// <summary>
        ///  ライセンス情報取得API  (dllのwrapper)
        /// </summary>
        /// <param name="requestCode">出力: リクエストコード</param>
        /// <param name="licenseInfo">出力: ライセンス情報</param>
        /// <returns>APIリターンコード</returns>
        public static ErrorId GetLicenseInfo(
            out string requestCode,
            out LicenseStatusInfo licenseInfo)
        {
            // Queries slot 0, the first numbered license slot.
            return GetLicenseInfo(0, out requestCode, out licenseInfo);
        }


        /******************************************************************************************
        * メソッド　　　 : GetLicenseInfo
        * 機能概要　　　 : ライセンス情報取得API  (dllのwrapper)
        * 引数　　　　　 : typeId        [in]  ライセンスタイプ
        * 　　　　　　　 : requestCode   [out] リクエストコード
        * 　　　　　　　 : licenseInfo   [out] ライセンス情報
        * 戻り値　　　　 : APIリターンコード
        * 機能詳細　　　 : ライセンス情報取得API  (dllのwrapper)
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static ErrorId GetLicenseInfo(
            int typeId,
            out string requestCode,
            out LicenseStatusInfo licenseInfo)
        {
            // Out values are set before the try, so the caller sees string.Empty and null on every
            // path that does not overwrite them, including exceptions.
            requestCode = string.Empty;
            licenseInfo = null;

            try
            {
                // Keys sent to the library. The JSON it returns is expected to carry these as
                // top-level members, matching LicenseData's DataMember names.
                List<string> list = new List<string>
                {
                    // 必須items
                    "Version",
                    "License",
                    "RequestCode"
                };

                // input
                string input = "[\"";
                // Builds a JSON string array by hand: the opening bracket and quote, then each
                // key, its closing quote, and a comma-and-quote before every key after the first.
                // Traced for the three keys this gives ["Version","License","RequestCode"], 35
                // characters, which is also the inputSize passed below.
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        input += ",\"";
                    }
                    input += list[i];
                    input += "\"";
                }
                input += "]";



                // out(LicenseSetupInfo) のサイズを取得
                int outputSize = GetLicenseInfoLenFunc(input, input.Length);
                // A positive size from the Len export means there is data to fetch. Zero or a
                // negative value skips to the bare block after this if, which asks the main export
                // for its return code with an empty buffer.
                if (outputSize > 0)
                {
                    // GetLicenseInfoLenの戻り値以上の領域を確保する
                    StringBuilder strBuilderOutput = new StringBuilder(outputSize);
                    // Length = 0 and Clear leave the builder empty while keeping its capacity of
                    // outputSize. The Length > 0 test after the call then reflects only what the
                    // library wrote back.
                    strBuilderOutput.Length = 0;
                    strBuilderOutput.Clear();

                    // dll呼出し
                    int iRet = GetLicenseInfoFunc(input, input.Length, strBuilderOutput, outputSize);
                    // A nonzero code is logged but does not stop parsing; any JSON written back is
                    // still read. Positive codes print as three hex digits (26 becomes "01A"), and
                    // negative ones print in decimal.
                    if (iRet != 0)
                    {
                        EventLogger.Instance.WriteInfoTrace(
                            string.Format("GetLicenseInfo ret={0}",
                                          (iRet > 0) ? iRet.ToString("X3") : iRet.ToString()));
                    }
                    // license情報を取得
                    if (strBuilderOutput.Length > 0)
                    {
                        // The marshaled result is a .NET string, so it is re-encoded as UTF-8
                        // bytes for the stream that DataContractJsonSerializer reads. Malformed
                        // JSON throws here and ends in Undefined.
                        using (MemoryStream memStream = new MemoryStream( Encoding.UTF8.GetBytes( strBuilderOutput.ToString())))
                        {
                            // The as cast gives null if ReadObject returns null or another type,
                            // and the null check then skips all mapping.
                            LicenseData licenseData = new DataContractJsonSerializer(typeof (LicenseData)).ReadObject(memStream) as LicenseData;
                            if( licenseData != null )
                            {
                                // RequestCode is taken even when iRet is nonzero, as long as the
                                // JSON parsed.
                                requestCode = licenseData.RequestCode;

                                // タイプリスト作成
                                _licenseTypeList.Clear();
                                // The shared type list is cleared just before this loop and
                                // rebuilt from the returned slots. The first null slot ends the
                                // loop, so with slots 0 and 1 present and slot 2 missing the list
                                // holds ids 0 and 1, and a present slot 3 is not read.
                                for (int i = 0; i < 10; i++)
                                {
                                    // Reads property LicenseInfo{i} by reflection so one loop
                                    // covers all ten slots. If licenseData.License is null,
                                    // GetValue throws for the instance property and the catch
                                    // returns Undefined.
                                    LicenseSettingInfo info = typeof(RMSLicense).GetProperty(string.Format( "LicenseInfo{0}", i)).GetValue(licenseData.License) as LicenseSettingInfo;
                                    if( info == null )
                                    {
                                        break;
                                    }
                                    LicenseType ltype = new LicenseType( i, info.TypeName );
                                    _licenseTypeList.Add( ltype );

                                    // Only the slot whose index equals typeId fills licenseInfo.
                                    // If typeId is beyond the last present slot, licenseInfo stays
                                    // null while the type list is still rebuilt.
                                    if( i == typeId )
                                    {
                                        // The nested conditional keeps Status 1, 2 or 3 and maps
                                        // anything else to 0. For example, 2 becomes
                                        // (LicenseStatus)2 and 7 becomes (LicenseStatus)0. The
                                        // dates use ParseExact with the current culture because
                                        // the provider is null.
                                        licenseInfo = new LicenseStatusInfo()
                                        {
                                            LicenseType = ltype,
                                            Status = (LicenseStatus)((info.Status == 1)
                                                                         ? 1
                                                                         : (info.Status == 2)
                                                                               ? 2
                                                                               : (info.Status == 3) ? 3 : 0),
                                            StartDate = DateTime.ParseExact(info.StartDate, "yyyyMMddHHmmss", null),
                                            EndDate = DateTime.ParseExact(info.EndDate, "yyyyMMddHHmmss", null)
                                        };
                                    }
                                }
                            }
                        }
                    }

                    // The library code is returned as ErrorId whether or not it is zero, so a
                    // caller can receive both a filled licenseInfo and a nonzero result.
                    return (ErrorId)iRet;
                }
                {
                    // Reached only when the Len call returned zero or less. The main export gets a
                    // zero-capacity builder and size 0, so only its return code is used.
                    StringBuilder strBuilderOutput = new StringBuilder(0);
                    return (ErrorId) GetLicenseInfoFunc( input, input.Length, strBuilderOutput, 0 );
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]GetLicenseInfo", ex);
                // This HResult is the one the code maps to a missing interface DLL, so a caller
                // can tell that case from other failures.
                if (ex.HResult == -2146233052)  // System.DllNotFoundException
                {
                    return ErrorId.InterfaceDllNotFound;
                }
                // Any other exception, such as a date parse or JSON read failure, is reported as
                // Undefined after logging.
                return ErrorId.Undefined;
            }
            finally
            {
                // Runs on every exit, including exceptions thrown after the Clear above. If the
                // list ended up empty, for example because slot "0" was absent and the loop broke
                // at once, the RMS default is put back.
                if(_licenseTypeList.Count == 0 )
                {
                    _licenseTypeList.Add( LICENSE_TYPE_RMS );
                }
            }
        }

        /******************************************************************************************
        * メソッド　　　 : GetLicenseInfoPlus
        * 機能概要　　　 : ライセンス情報取得API  (dllのwrapper)
        * 引数　　　　　 : requestCode   [out] リクエストコード
        * 　　　　　　　 : licenseInfo   [out] ライセンス情報
        * 　　　　　　　 : locationInfo  [out] ロケーション情報
        * 戻り値　　　　 : APIリターンコード
        * 機能詳細　　　 : ライセンス情報取得API  (dllのwrapper)
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static ErrorId GetLicenseInfoPlus(
            out string requestCode,
            out LicenseStatusInfo licenseInfo,
            out List<LocationInfo> locationInfo)
        {
            // Queries slot 0 and also returns the location read from SWA750.
            return GetLicenseInfoPlus(0, out requestCode, out licenseInfo, out locationInfo);
        }



        /******************************************************************************************
        * メソッド　　　 : GetLicenseInfoPlus
        * 機能概要　　　 : ライセンス情報取得API  (dllのwrapper)
        * 引数　　　　　 : typeId        [in]  ライセンスタイプ
        * 　　　　　　　 : requestCode   [out] リクエストコード
        * 　　　　　　　 : licenseInfo   [out] ライセンス情報
        * 　　　　　　　 : locationInfo  [out] ロケーション情報
        * 戻り値　　　　 : APIリターンコード
        * 機能詳細　　　 : ライセンス情報取得API  (dllのwrapper)
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static ErrorId GetLicenseInfoPlus(
            int typeId,
            out string requestCode,
            out LicenseStatusInfo licenseInfo,
            out List<LocationInfo> locationInfo)
        {
            requestCode = string.Empty;
            licenseInfo = null;
            // Unlike licenseInfo, the location list is never null for the caller. It starts empty
            // and stays empty on failure.
            locationInfo = new List<LocationInfo>();

            try
            {
                // The only difference in the request from GetLicenseInfo is the extra SWA750 key.
                // The same Len and main exports are called.
                List<string> list = new List<string>
                {
                    // 必須items
                    "Version",
                    "License",
                    "RequestCode",
                    "SWA750"
                };

                // input
                string input = "[\"";
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        input += ",\"";
                    }
                    input += list[i];
                    input += "\"";
                }
                input += "]";



                // out(LicenseSetupInfo) のサイズを取得
                int outputSize = GetLicenseInfoLenFunc(input, input.Length);
                // Same two-call flow as GetLicenseInfo: a positive size fetches and parses the
                // JSON, otherwise the bare block below returns the code.
                if (outputSize > 0)
                {
                    // GetLicenseInfoLenの戻り値以上の領域を確保する
                    StringBuilder strBuilderOutput = new StringBuilder(outputSize);
                    // Empties the builder without shrinking capacity so the later Length check
                    // measures only the library's output.
                    strBuilderOutput.Length = 0;
                    strBuilderOutput.Clear();

                    // dll呼出し
                    int iRet = GetLicenseInfoFunc(input, input.Length, strBuilderOutput, outputSize);
                    // A nonzero return is logged in the same hex or decimal form and parsing
                    // continues.
                    if (iRet != 0)
                    {
                        EventLogger.Instance.WriteInfoTrace(
                            string.Format("GetLicenseInfo ret={0}",
                                          (iRet > 0) ? iRet.ToString("X3") : iRet.ToString()));
                    }
                    // license情報を取得
                    if (strBuilderOutput.Length > 0)
                    {
                        // UTF-8 bytes of the result feed the serializer, here targeting
                        // LicenseDataPlus so SWA750 is read too.
                        using (MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(strBuilderOutput.ToString())))
                        {
                            // A null result skips all mapping, leaving requestCode empty,
                            // licenseInfo null and the list empty.
                            LicenseDataPlus licenseData = new DataContractJsonSerializer(typeof (LicenseDataPlus)).ReadObject(memStream) as LicenseDataPlus;
                            if (licenseData != null)
                            {
                                requestCode = licenseData.RequestCode;

                                // タイプリスト作成
                                _licenseTypeList.Clear();
                                // Rebuilds _licenseTypeList exactly as GetLicenseInfo does,
                                // stopping at the first missing slot.
                                for (int i = 0; i < 10; i++)
                                {
                                    // Reflective slot read, identical to GetLicenseInfo. A null
                                    // License object throws and the method returns Undefined.
                                    LicenseSettingInfo info = typeof (RMSLicense).GetProperty(string.Format("LicenseInfo{0}", i)).GetValue(licenseData.License) as LicenseSettingInfo;
                                    if (info == null)
                                    {
                                        break;
                                    }
                                    LicenseType ltype = new LicenseType(i, info.TypeName);
                                    _licenseTypeList.Add(ltype);

                                    if (i == typeId)
                                    {
                                        // Same status collapse (1, 2, 3 kept, other values 0) and
                                        // the same 14-digit date parsing as GetLicenseInfo.
                                        licenseInfo = new LicenseStatusInfo()
                                        {
                                            LicenseType = ltype,
                                            Status = (LicenseStatus) ((info.Status == 1) ? 1 : (info.Status == 2) ? 2 : (info.Status == 3) ? 3 : 0),
                                            StartDate = DateTime.ParseExact( info.StartDate, "yyyyMMddHHmmss", null ),
                                            EndDate=DateTime.ParseExact( info.EndDate, "yyyyMMddHHmmss", null ),
                                        };
                                    }
                                }
                                {
                                    // The location is read once, after the slot loop, whatever
                                    // slots were found.
                                    RMSLocationInfo info = licenseData.SWA750;
                                    if (info != null)
                                    {
                                        // Copies the four fields, with URL carried into
                                        // ServerAddress.
                                        LocationInfo li = new LocationInfo()
                                                          {
                                                              LocationID = info.LocationID,
                                                              UserName = info.UserName,
                                                              Password = info.Password,
                                            ServerAddress = info.URL
                                        };
                                        // The ID is compared with the string form of Guid.Empty.
                                        // An equal ID produces an empty list rather than an entry,
                                        // so callers get at most one location from this method.
                                        if (li.LocationID != Guid.Empty.ToString())
                                        {
                                            locationInfo.Add(li);
                                        }
                                        else
                                        {
                                            // Leaves the list empty; it can hold nothing yet at
                                            // this point, so the result is the same as not adding.
                                            locationInfo.Clear();
                                        }
                                    }
                                    else
                                    {
                                        // A missing SWA750 member gives an empty location list
                                        // while the license data above is still returned.
                                        locationInfo.Clear();
                                    }
                                }
                            }
                        }
                    }

                    // Returns the library code unchanged, zero or not.
                    return (ErrorId) iRet;
                }
                {
                    // Size was not positive: call the main export with an empty buffer and return
                    // only its code.
                    StringBuilder strBuilderOutput = new StringBuilder(0);
                    return (ErrorId) GetLicenseInfoFunc(input, input.Length, strBuilderOutput, 0);
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]GetLicenseInfo", ex);
                // Same exception mapping as GetLicenseInfo: a missing DLL becomes
                // InterfaceDllNotFound and everything else becomes Undefined.
                if (ex.HResult == -2146233052)  // System.DllNotFoundException
                {
                    return ErrorId.InterfaceDllNotFound;
                }
                return ErrorId.Undefined;
            }
            finally
            {
                // Guarantees the type list is never left empty after this call, restoring the RMS
                // default.
                if (_licenseTypeList.Count == 0)
                {
                    _licenseTypeList.Add(LICENSE_TYPE_RMS);
                }
            }
        }

        /******************************************************************************************
        * メソッド　　　 : GetLicenseOtherInfo
        * 機能概要　　　 : ライセンス情報取得API  (dllのwrapper)
        * 引数　　　　　 : requestCode      [out] リクエストコード
        * 　　　　　　　 : licenseInfoList  [out] ライセンス情報
        * 　　　　　　　 : locationInfo     [out] ロケーション情報
        * 戻り値　　　　 : APIリターンコード
        * 機能詳細　　　 : ライセンス情報取得API  (dllのwrapper)
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static ErrorId GetLicenseOtherInfo(
            out string requestCode,
            out List<LicenseStatusInfo> licenseInfoList,
            out List<LocationInfo> locationInfo)
        {
            // Queries slot 0 of the LicenseWarehouse data.
            return GetLicenseOtherInfo(0, out requestCode, out licenseInfoList, out locationInfo);
        }
        /// <summary>
        /// Reads the numbered list slots under LicenseWarehouse together with the SWA750 location.
        /// It fills _lstLicenseOtherType instead of the main type list, and licenseInfoList
        /// collects every entry of slot typeId.
        /// </summary>
        public static ErrorId GetLicenseOtherInfo(
            int typeId,
            out string requestCode,
            out List<LicenseStatusInfo> licenseInfoList,
            out List<LocationInfo> locationInfo)
        {
            // All outputs get empty values before the try, so callers never see null lists.
            requestCode = string.Empty;
            licenseInfoList = new List<LicenseStatusInfo>();
            locationInfo = new List<LocationInfo>();

            try
            {
                // Two keys, so the returned JSON is read as LicenseOtherData and holds no
                // RequestCode.
                List<string> list = new List<string>
                {
                    // 必須items
                    "LicenseWarehouse", // あまりキーの名前は変えずに、オプションライセンスの部分のみ新に追加する。
                    "SWA750"
                };

                // input
                string input = "[\"";
                // Same hand-built JSON array: the two keys give ["LicenseWarehouse","SWA750"], 29
                // characters.
                for (int i = 0; i < list.Count; i++)
                {
                    if (i > 0)
                    {
                        input += ",\"";
                    }
                    input += list[i];
                    input += "\"";
                }
                input += "]";



                // out(LicenseSetupInfo) のサイズを取得
                int outputSize = GetLicenseInfoLenFunc(input, input.Length);
                // Positive size fetches and parses; zero or negative falls to the bare block that
                // returns only the library code.
                if (outputSize > 0)
                {
                    // GetLicenseInfoLenの戻り値以上の領域を確保する
                    StringBuilder strBuilderOutput = new StringBuilder(outputSize);
                    strBuilderOutput.Length = 0;
                    strBuilderOutput.Clear();

                    // dll呼出し
                    int iRet = GetLicenseInfoFunc(input, input.Length, strBuilderOutput, outputSize);
                    // Nonzero codes are logged and parsing still proceeds.
                    if (iRet != 0)
                    {
                        EventLogger.Instance.WriteInfoTrace(
                            string.Format("GetLicenseInf(other) ret={0}",
                                          (iRet > 0) ? iRet.ToString("X3") : iRet.ToString()));
                    }
                    // license情報を取得
                    if (strBuilderOutput.Length > 0)
                    {
                        // Re-encodes the marshaled string as UTF-8 for the serializer.
                        using (MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(strBuilderOutput.ToString())))
                        {
                            // A null result leaves all three outputs empty and returns iRet.
                            LicenseOtherData licenseData = new DataContractJsonSerializer(typeof (LicenseOtherData)).ReadObject(memStream) as LicenseOtherData;
                            if (licenseData != null)
                            {
                                // タイプリスト作成
                                _lstLicenseOtherType.Clear();
                                // _lstLicenseOtherType is cleared just before this loop and
                                // refilled from the slots it walks.
                                for (int i = 0; i < 10; i++)
                                {
                                    if (typeof (RMSOtherLicense).GetProperty(string.Format("LicenseInfo{0}", i)) == null)
                                    {
                                        break;
                                    }
                                    // With no LicenseWarehouse object the slot reading is skipped,
                                    // but the location block below still runs for this index.
                                    if (licenseData.LicenseWarehouse != null)
                                    {
                                        List<LicenseSettingInfo> infoList = null;
                                        
                                        // Selects the list for slot i by direct property access,
                                        // mirroring the reflective lookup used in GetLicenseInfo.
                                        switch (i)
                                        {
                                            case 0:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo0;
                                                break;
                                            case 1:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo1;
                                                break;
                                            case 2:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo2;
                                                break;
                                            case 3:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo3;
                                                break;
                                            case 4:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo4;
                                                break;
                                            case 5:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo5;
                                                break;
                                            case 6:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo6;
                                                break;
                                            case 7:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo7;
                                                break;
                                            case 8:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo8;
                                                break;
                                            case 9:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo9;
                                                break;
                                            default:
                                                infoList = licenseData.LicenseWarehouse.LicenseInfo0;
                                                break;
                                        }

                                        // An absent slot is skipped with continue rather than
                                        // ending the loop, so later slots are still read. The
                                        // continue also skips the location block for this index.
                                        if (infoList == null)
                                        {
                                            continue;
                                        }
                                        // Walks every entry of the slot's list, turning each into
                                        // a LicenseType with the slot index as its id.
                                        for (int ix = 0; ix < infoList.Count; ix++)
                                        {
                                            LicenseSettingInfo info = infoList[ix];
                                            // A null entry stops reading this slot's list; entries
                                            // after it are ignored, but the next slot is still
                                            // read.
                                            if (info == null)
                                            {
                                                break;
                                            }
                                            // Several entries in one slot give several types with
                                            // the same id, for example two entries in slot 1 give
                                            // two LicenseType objects with id 1.
                                            LicenseType ltype = new LicenseType(i, info.TypeName);
                                            _lstLicenseOtherType.Add(ltype);

                                            // Only entries of the slot equal to typeId are
                                            // converted. With typeId 0 and three entries in slot
                                            // 0, licenseInfoList gets three items.
                                            if (i == typeId)
                                            {
                                                // Same status collapse (1, 2, 3 kept, other values
                                                // 0) and 14-digit date parsing as GetLicenseInfo. A
                                                // bad date throws and ends in Undefined.
                                                LicenseStatusInfo licenseStatusInfo = new LicenseStatusInfo()
                                                                                      {
                                                                                          LicenseType = ltype,
                                                                                          Status = (LicenseStatus) ((info.Status == 1) ? 1 : (info.Status == 2) ? 2 : (info.Status == 3) ? 3 : 0),
                                                                                          StartDate = DateTime.ParseExact( info.StartDate, "yyyyMMddHHmmss", null ),
                                                                                          EndDate=DateTime.ParseExact( info.EndDate, "yyyyMMddHHmmss", null ),
                                                                                      };

                                                // Items are appended in the slot's list order.
                                                licenseInfoList.Add( licenseStatusInfo );
                                            }
                                        }
                                    }
                                    {
                                        // This block sits inside the slot loop, so it runs on each
                                        // pass that reaches it rather than once.
                                        RMSLocationInfo info = licenseData.SWA750;
                                        if (info != null)
                                        {
                                            // Copies LocationID, UserName and Password from
                                            // SWA750.
                                            LocationInfo li = new LocationInfo()
                                                              {
                                                                  LocationID = info.LocationID,
                                                                  UserName = info.UserName,
                                                                  Password = info.Password
                                                              };
                                            // An ID equal to the string form of Guid.Empty clears
                                            // the list instead of adding.
                                            if (li.LocationID != Guid.Empty.ToString())
                                            {
                                                locationInfo.Add(li);
                                            }
                                            else
                                            {
                                                locationInfo.Clear();
                                            }
                                        }
                                        else
                                        {
                                            // A null SWA750 empties the location list and breaks
                                            // out of the slot loop, so slots after the current
                                            // index are not read.
                                            locationInfo.Clear();
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Returns the library code unchanged.
                    return (ErrorId) iRet;
                }
                {
                    StringBuilder strBuilderOutput = new StringBuilder(0);
                    // Size was not positive: only the main export's return code is returned, with
                    // an empty buffer.
                    return (ErrorId) GetLicenseInfoFunc(input, input.Length, strBuilderOutput, 0);
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]GetLicenseInfo", ex);
                if (ex.HResult == -2146233052)
                {
                    return ErrorId.InterfaceDllNotFound;
                }
                return ErrorId.Undefined;
            }
            finally
            {
                // This guard acts on the main _licenseTypeList, which this method does not clear;
                // _lstLicenseOtherType gets no default entry.
                if (_licenseTypeList.Count == 0)
                {
                    _licenseTypeList.Add(LICENSE_TYPE_RMS);
                }
            }
        }

        /******************************************************************************************
        * メソッド　　　 : GetActivationInfoFromFile
        * 機能概要　　　 : ルートセットアップライセンスファイルからのライセンス読込
        * 引数　　　　　 : filePath        [in]  ファイルパス
        * 　　　　　　　 : licenseInfo     [out] ライセンス情報
        * 戻り値　　　　 : 取得結果
        * 機能詳細　　　 : ルートセットアップライセンスファイルからのライセンス読込
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static SetupResult GetActivationInfoFromFile(string filePath, out LicenseSetupInfo licenseInfo)
        {
            // Set before the try so the caller sees null on every failure path.
            licenseInfo = null;
            try
            {
                // out(LicenseSetupInfo) のサイズを取得
                int filePathSize = Encoding.Default.GetByteCount(filePath);
                // Asks how large the JSON result for this setup file will be. filePathSize is the
                // Encoding.Default byte count computed above, not the character count.
                int outputSize = GetActivationInfoFromFileLenFunc(filePath, filePathSize);
                // A positive size runs the fetch and parse; otherwise the bare block below returns
                // the read export's code.
                if (outputSize > 0)
                {
                    // Capacity is one more than outputSize, while outputSize itself is what the
                    // library is told. For example, a reported 512 gives a builder of capacity 513
                    // and a limit of 512.
                    StringBuilder sOut = new StringBuilder(outputSize + 1);
                    sOut.Length = 0;
                    sOut.Clear();
                    // Called on the same path and byte count. iRet is an int, later cast to
                    // ErrorId or passed to the SetupResult overload that carries retry data.
                    var iRet = GetActivationInfoFromFileFunc(filePath, filePathSize, sOut, outputSize);

                    // デシリアライズ
                    if (sOut.Length > 0)
                    {
                        // The UTF-8 bytes of the returned text are parsed as LicenseSetupInfo.
                        using (MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(sOut.ToString())))
                        {
                            // A null result skips logging and mapping and falls through to the
                            // return of iRet below.
                            LicenseSetupInfo outputLicenseInfo = new DataContractJsonSerializer(typeof(LicenseSetupInfo)).ReadObject(memStream) as LicenseSetupInfo;
                            if (outputLicenseInfo != null)
                            {
                                // Logs the code in hex or decimal. On success it logs the whole
                                // output text; otherwise it logs RemainingAttempts and
                                // UnavailableUntil.
                                EventLogger.Instance.WriteInfoTrace(
                                    string.Format("GetActivationInfoFromFile ret={0} {1}",
                                                  ((iRet > 0) ? iRet.ToString("X3") : iRet.ToString()),
                                                  ((iRet == 0)
                                                       ? string.Format("Output={0}", sOut)
                                                       : string.Format("Remain={0} Until={1}", outputLicenseInfo.RemainingAttempts, outputLicenseInfo.UnavailableUntil))));
                                // A nonzero code returns early with the retry data from the JSON,
                                // leaving licenseInfo null.
                                if (iRet != 0)
                                {
                                    // This SetupResult overload carries the raw int code plus the
                                    // remaining attempts and the time until which setup is
                                    // unavailable.
                                    return new SetupResult(iRet, outputLicenseInfo.RemainingAttempts, outputLicenseInfo.UnavailableUntil);
                                }
                                // Only the first License entry is used. Its Type id is resolved
                                // through GetLicenseType, so an id absent from the current type
                                // list becomes the RMS default. An empty License list throws and
                                // ends in Undefined.
                                licenseInfo = new LicenseSetupInfo()
                                {
                                    LicenseType = GetLicenseType(outputLicenseInfo.License[0].Type),
                                    StartDate = DateTime.ParseExact(outputLicenseInfo.License[0].StartDate, "yyyyMMddHHmmss", null),
                                    EndDate = DateTime.ParseExact(outputLicenseInfo.License[0].EndDate, "yyyyMMddHHmmss", null)
                                };
                            }
                        }
                    }
                    // 失敗した場合
                    return new SetupResult((ErrorId)iRet);
                }
                {
                    StringBuilder sOut = new StringBuilder(0);
                    // Size was not positive: calls the read export with an empty buffer and
                    // returns its code.
                    return new SetupResult((ErrorId)GetActivationInfoFromFileFunc(filePath,filePathSize, sOut, 0));
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]GetActivationInfoFromFile", ex);
                // The DLL-missing HResult maps to InterfaceDllNotFound. Other exceptions fall out
                // of the catch to the Undefined return below.
                if (ex.HResult == -2146233052)
                    return new SetupResult(ErrorId.InterfaceDllNotFound);
            }
            // Reached only after an exception that was not the missing-DLL case.
            return new SetupResult(ErrorId.Undefined);
        }

        /******************************************************************************************
        * メソッド　　　 : GetActivationInfoPlusFromFile
        * 機能概要　　　 : ルートセットアップライセンスプラスファイルからのライセンス読込
        * 引数　　　　　 : filePath        [in]  ファイルパス
        * 　　　　　　　 : licenseInfoPlus [out] ライセンスプラス情報
        * 戻り値　　　　 : 取得結果
        * 機能詳細　　　 : ルートセットアップライセンスプラスファイルからのライセンス読込
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static SetupResult GetActivationInfoPlusFromFile(string filePath, out LicenseSetupInfoPlus licenseInfoPlus)
        {
            // Set before the try so every failure path leaves null.
            licenseInfoPlus = null;
            try
            {
                // out(LicenseSetupInfo) のサイズを取得
                int filePathSize = Encoding.Default.GetByteCount(filePath);
                // Plus variant of the size query, again with the Encoding.Default byte count of
                // the path.
                int outputSize = GetActivationInfoPlusFromFileLenFunc(filePath, filePathSize);
                if (outputSize > 0)
                {
                    // Capacity outputSize + 1 with outputSize passed as the limit, as in
                    // GetActivationInfoFromFile.
                    StringBuilder sOut = new StringBuilder(outputSize + 1);
                    sOut.Length = 0;
                    sOut.Clear();
                    var iRet = GetActivationInfoPlusFromFileFunc(filePath, filePathSize, sOut, outputSize);

                    // デシリアライズ
                    if (sOut.Length > 0)
                    {
                        using (MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(sOut.ToString())))
                        {
                            // Parsed as LicenseSetupInfoPlus, which adds the SWA750 list to the
                            // license data.
                            LicenseSetupInfoPlus outputLicenseInfo = new DataContractJsonSerializer(typeof(LicenseSetupInfoPlus)).ReadObject(memStream) as LicenseSetupInfoPlus;
                            if (outputLicenseInfo != null)
                            {
                                // On success this logs only the output length, not the text; on
                                // failure it logs the retry data.
                                EventLogger.Instance.WriteInfoTrace(
                                    string.Format("GetActivationInfoPlusFromFile ret={0} {1}",
                                                  ((iRet > 0) ? iRet.ToString("X3") : iRet.ToString()),
                                                  ((iRet == 0)
                                                       ? string.Format("OutputLength={0}", sOut.Length)
                                                       : string.Format("Remain={0} Until={1}", outputLicenseInfo.RemainingAttempts, outputLicenseInfo.UnavailableUntil))));
                                // A nonzero code returns early with RemainingAttempts and
                                // UnavailableUntil, and licenseInfoPlus stays null.
                                if (iRet != 0)
                                {
                                    return new SetupResult(iRet, outputLicenseInfo.RemainingAttempts, outputLicenseInfo.UnavailableUntil);
                                }
                                // Takes the first License entry and the first SWA750 entry. Either
                                // list being empty or null throws, and the catch returns Undefined
                                // with licenseInfoPlus still null.
                                licenseInfoPlus = new LicenseSetupInfoPlus()
                                {
                                    LicenseType = GetLicenseType(outputLicenseInfo.License[0].Type),
                                    StartDate = DateTime.ParseExact(outputLicenseInfo.License[0].StartDate, "yyyyMMddHHmmss", null),
                                    EndDate = DateTime.ParseExact(outputLicenseInfo.License[0].EndDate, "yyyyMMddHHmmss", null),
                                    LocationID = outputLicenseInfo.SWA750[0].LocationID,
                                    UserName = outputLicenseInfo.SWA750[0].UserName,
                                    Password = outputLicenseInfo.SWA750[0].Password,
                                    URL = outputLicenseInfo.SWA750[0].URL,
                                };
                            }
                        }
                    }
                    // 失敗した場合
                    return new SetupResult((ErrorId)iRet);
                }
                {
                    // Size was not positive: only the Plus read export's return code is returned.
                    StringBuilder sOut = new StringBuilder(0);
                    return new SetupResult((ErrorId)GetActivationInfoPlusFromFileFunc(filePath,filePathSize, sOut, 0));
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]GetActivationInfoFromFile", ex);
                if (ex.HResult == -2146233052)
                    return new SetupResult(ErrorId.InterfaceDllNotFound);
            }
            // Reached after any exception other than the missing-DLL case.
            return new SetupResult(ErrorId.Undefined);
        }

        /******************************************************************************************
        * メソッド　　　 : SetLicenseWithFile
        * 機能概要　　　 : ルートセットアップライセンスファイルからのライセンス設定
        * 引数　　　　　 : filePath        [in]  ファイルパス
        * 　　　　　　　 : licenseInfo     [in]  ライセンス情報
        * 戻り値　　　　 : 設定結果
        * 機能詳細　　　 : ルートセットアップライセンスファイルからのライセンス設定
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static SetupResult SetLicenseWithFile(string filePath, LicenseSetupInfo licenseInfo)
        {
            licenseInfo = null;
            try
            {
                StringBuilder strBuilder = new StringBuilder(1024);
                strBuilder.Length = 0;
                strBuilder.Clear();
                // Passes the path and its Encoding.Default byte count to the setup export and
                // wraps the returned code. No output is read back.
                return new SetupResult((ErrorId)SetupLicenseWithFileFunc(filePath, Encoding.Default.GetByteCount(filePath)));
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]SetLicenseWithFile", ex);
                if (ex.HResult == -2146233052)
                    return new SetupResult(ErrorId.InterfaceDllNotFound);
            }
            // Any other exception ends here as Undefined after logging.
            return new SetupResult(ErrorId.Undefined);
        }

        /******************************************************************************************
        * メソッド　　　 : GetActivationInfoFromCode
        * 機能概要　　　 : アクティベーションコードからのライセンス読込
        * 引数　　　　　 : setupInfo        [in]  セットアップ情報
        * 戻り値　　　　 : 取得結果
        * 機能詳細　　　 : アクティベーションコードからのライセンス読込
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static SetupResult GetActivationInfoFromCode(LicenseSetupInfo setupInfo)
        {
            try
            {
                // Only the date part of StartDate is kept and the time is forced to 000000, the
                // start of that day.
                string startDate = setupInfo.StartDate.ToString("yyyyMMdd") + "000000";
                // EndDate keeps its date and is pinned to 235959, the last second of that day, so
                // the range covers both end days fully.
                string endDate = setupInfo.EndDate.ToString("yyyyMMdd") + "235959";
                // Builds the request JSON with string.Format, where doubled braces produce literal
                // braces. The license type goes in as its numeric Id, for example Id 0 gives
                // "Type": 0, and the dates go in as the 14-digit strings above.
                string inputStr = string.Format("{{ \"ActivationCode\": \"{0}\", \"License\": {{\"Type\": {1},\"StartDate\": \"{2}\",\"EndDate\":\"{3}\"}} }}",
                                                            setupInfo.ActivationCode, setupInfo.LicenseType.Id, startDate, endDate);

                // out(LicenseSetupInfo) のサイズを取得
                int outputSize = GetActivationInfoFromCodeLenFunc(inputStr, inputStr.Length);
                if (outputSize > 0)
                {
                    // Capacity outputSize + 1; unlike the file readers this builder is not
                    // explicitly emptied, which a new StringBuilder already is.
                    StringBuilder sOut = new StringBuilder(outputSize + 1);
                    // Asks the library to read the activation code and fill sOut with
                    // LicenseSetupInfo JSON.
                    var iRet = GetActivationInfoFromCodeFunc(inputStr, inputStr.Length, sOut, outputSize);

                    // デシリアライズ
                    if (sOut.Length > 0)
                    {
                        using (MemoryStream memStream = new MemoryStream(Encoding.UTF8.GetBytes(sOut.ToString())))
                        {
                            LicenseSetupInfo outputLicenseInfo = new DataContractJsonSerializer(typeof(LicenseSetupInfo)).ReadObject(memStream) as LicenseSetupInfo;
                            if (outputLicenseInfo != null)
                            {
                                EventLogger.Instance.WriteInfoTrace(
                                    string.Format("GetActivationInfoFromFile ret={0} {1}",
                                                  ((iRet > 0) ? iRet.ToString("X3") : iRet.ToString()),
                                                  ((iRet == 0)
                                                       ? string.Format("Output={0}", sOut)
                                                       : string.Format("Remain={0} Until={1}", outputLicenseInfo.RemainingAttempts, outputLicenseInfo.UnavailableUntil))));

                                // Returns the code with RemainingAttempts and UnavailableUntil
                                // whether or not iRet is zero. The parsed license itself is not
                                // handed back to the caller.
                                return new SetupResult(iRet, outputLicenseInfo.RemainingAttempts, outputLicenseInfo.UnavailableUntil);
                            }
                        }
                    }
                    // 失敗した場合
                    return new SetupResult((ErrorId)iRet);
                }
                {
                    // Size was not positive: the read export is called with an empty buffer and
                    // its code is returned.
                    StringBuilder sOut = new StringBuilder(0);
                    return new SetupResult((ErrorId)GetActivationInfoFromCodeFunc(inputStr, inputStr.Length, sOut, 0));
                }
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]GetActivationInfoFromCode", ex);
                if (ex.HResult == -2146233052)
                    return new SetupResult(ErrorId.InterfaceDllNotFound);
            }
            // Reached after an exception other than the missing-DLL case.
            return new SetupResult(ErrorId.Undefined);
        }

        /******************************************************************************************
        * メソッド　　　 : SetupLicenseWithCode
        * 機能概要　　　 : アクティベーションコードからのライセンス設定
        * 引数　　　　　 : setupInfo        [in]  セットアップ情報
        * 戻り値　　　　 : 取得結果
        * 機能詳細　　　 : アクティベーションコードからのライセンス設定
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static SetupResult SetupLicenseWithCode(LicenseSetupInfo setupInfo)
        {
            try
            {
                // Same request JSON as GetActivationInfoFromCode: start date at 000000, end date
                // at 235959, and the type as its numeric Id.
                string startDate = setupInfo.StartDate.ToString("yyyyMMdd") + "000000";
                string endDate = setupInfo.EndDate.ToString("yyyyMMdd") + "235959";
                string inputStr = string.Format("{{ \"ActivationCode\": \"{0}\", \"License\": {{\"Type\": {1},\"StartDate\": \"{2}\",\"EndDate\":\"{3}\"}} }}",
                                                            setupInfo.ActivationCode, setupInfo.LicenseType.Id, startDate, endDate);

                // A single call, so only the library's code comes back as the SetupResult.
                return new SetupResult((ErrorId)SetupLicenseWithCodeFunc(inputStr, inputStr.Length));
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]SetupLicenseWithCode", ex);
                if (ex.HResult == -2146233052)
                    return new SetupResult(ErrorId.InterfaceDllNotFound);
            }
            // Other exceptions end here as Undefined.
            return new SetupResult(ErrorId.Undefined);
        }

        /******************************************************************************************
        * メソッド　　　 : ClearLicenseInfo
        * 機能概要　　　 : ライセンス情報の初期化
        * 引数　　　　　 : 無し
        * 戻り値　　　　 : 設定結果
        * 機能詳細　　　 : ライセンス情報の初期化
        * 備考　　　　　 : 
        *****************************************************************************************/
        public static SetupResult ClearLicenseInfo()
        {
            try
            {
                // Calls the library with no input and wraps its code directly.
                return new SetupResult((ErrorId)ClearLicenseInfoFunc());
            }
            catch (Exception ex)
            {
                EventLogger.Instance.WriteErrorTrace("[Exception]ClearLicenseInfo", ex);
                {
                    // A missing DLL is reported as InterfaceDllNotFound, as in the other wrappers.
                    if (ex.HResult == -2146233052)
                        return new SetupResult(ErrorId.InterfaceDllNotFound);
                }
            }
            // Any other exception from the call ends as Undefined after logging.
            return new SetupResult(ErrorId.Undefined);
        }
        #endregion
    }
}
