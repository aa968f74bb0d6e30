using System;
using System.Runtime.InteropServices;
using System.Text;

namespace TALTEREL.Controller
{
	/// <summary>
	/// DevDll‚جƒ‰ƒbƒpپ[ƒNƒ‰ƒX
	/// </summary>
	public partial class DevDllWrap
	{
		delegate int GetLicenseInfoLenFunc(string input, int size);

		delegate int GetLicenseInfoFunc(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		delegate int GetActivationInfoFromFileLenFunc(
			string path,
			int size);

		delegate int GetActivationInfoFromFileFunc(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		delegate int GetActivationInfoPlusFromFileLenFunc(
			string path,
			int size);

		delegate int GetActivationInfoPlusFromFileFunc(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		delegate int SetupLicenseWithFileFunc(string path, int size);

		delegate int GetActivationInfoFromCodeLenFunc(string input, int size);

		delegate int GetActivationInfoFromCodeFunc(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		delegate int SetupLicenseWithCodeFunc(string input, int size);

		delegate int ReadMessageLogLenFunc();

		delegate int ReadMessageLogFunc(
        	[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder message,
			int size);
		delegate int CheckLicenseFileFunc(int checkCase);

		delegate int ClearLicenseInfoDelegate();

		readonly GetLicenseInfoLenFunc LicenseInfoLength;

		readonly GetLicenseInfoFunc LicenseInfo;

		readonly GetActivationInfoFromFileLenFunc ActivationInfoFromFileLength;

		readonly GetActivationInfoFromFileFunc ActivationInfoFromFile;

		readonly GetActivationInfoPlusFromFileLenFunc ActivationInfoPlusFromFileLength;

		readonly GetActivationInfoPlusFromFileFunc ActivationInfoPlusFromFile;

		readonly SetupLicenseWithFileFunc SetupLicenseFile;

		readonly GetActivationInfoFromCodeLenFunc ActivationInfoFromCodeLength;

		readonly GetActivationInfoFromCodeFunc ActivationInfoFromCode;

		readonly SetupLicenseWithCodeFunc SetupLicenseCode;

		readonly ReadMessageLogLenFunc ReadMessageLength;

		readonly ReadMessageLogFunc ReadMessage;

		readonly CheckLicenseFileFunc CheckLicense;

		readonly ClearLicenseInfoDelegate ClearLicenseInfoFunc;

		/// <summary>
		/// 32Bitƒ‚جڈêچ‡Œؤ‚سڈo‚·ƒtƒ@ƒCƒ‹–¼
		/// </summary>
		private const string FILE_DLL86 = "x86\\RmLMInterface86.dll";

		/// <summary>
		/// 64BitƒAƒvƒٹ‚جڈêچ‡Œؤ‚سڈo‚·DLL–¼
		/// </summary>
		private const string FILE_DLL64 = "x64\\RmLMInterface64.dll";

		#region DLL‚جگéŒ¾

		/// <summary>
		/// GetLicenseInfoLen([IN] STRING in, [IN] int: í¼Œة‚جام—
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "GetLicenseInfoLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetLicenseInfoLen86(string input, int size);

		/// <summary>
		/// GetLicenseInfoLen([IN] STRING in, [IN] int: í¼Œة‚جام—
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "GetLicenseInfoLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetLicenseInfoLen64(string input, int size);

		/// <summary>
		/// GetLicenseInfo(string input, int size, StringBuilder[] output, int outputsize)
		/// </summary>
		/// <param name="input">1ڈIƒtƒ‰ƒO‚ج“üڈم’l‚ًژوڈي‚ب‚éڈê چ‡(1) 0ڈIƒtƒ‰ƒO‚ج“üڈم’l‚ًژوڈي‚ب‚éڈê چ‡(0)</param>
		/// <param name="size">0ڈIƒtƒ‰ƒO‚ج“üڈم’l‚ًژوڈي‚ب‚éڈê چ‡“üڈم’l‚جچإ‘و—e—تپi0ڈIƒtƒ‰ƒO‚ج“üڈم’l‚ًژوڈي‚ب‚éڈê چ‡‚ج‚إپA–ء—‌‚ب‚µپj</param>
		/// <param name="output">‚وکAچsڈî•ٌƒXƒgƒٹƒ“ƒO</param>
		/// <param name="outputsize">output‚جچإ‘و—e—² </param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "GetLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetLicenseInfo86(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		/// <summary>
		/// GetLicenseInfoLen64(string input, int size, StringBuilder[] output, int outputsize)
		/// </summary>
		/// <param name="input">1ڈIƒtƒ‰ƒO‚ج“üڈم’l‚ًژوڈي‚ب‚éڈê چ‡(1) 0ڈIƒtƒ‰ƒO‚ج“üڈم’l‚ًژوڈي‚ب‚éڈê چ‡(0)</param>
		/// <param name="size">0ڈIƒtƒ‰ƒO‚ج“üڈم’l‚ًژوڈي‚ب‚éڈê چ‡“üڈم’l‚جچإ‘و—e—¯‚ج—پi0ڈIƒtƒ‰ƒO‚ج“üڈم’l‚ًژوڈ‚ب‚éڈê چ‡‚ج‚إپA–ء—‌‚ب‚µپj</param>
		/// <param name="output">‚و«I</param>
		/// <param name="outputSize">output‚جچإ‘و—e—¯</param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "GetLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetLicenseInfo64(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		/// <summary>
		/// GetActivationInfoFromFileLen(string path, int size)
		/// </summary>
		/// <param name="path">د¶ف—vƒtƒ@ƒCƒ‹ƒpƒX</param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoFromFileLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoFromFileLen86(string path, int size);

		/// <summary>
		/// GetActivationInfoFromFileLen(string path, int size)
		/// </summary>
		/// <param name="path">’اٹ‚·‚éƒtƒ@ƒCƒ‹ƒpƒX</param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoFromFileLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoFromFileLen64(string path, int size);

		/// <summary>
		/// GetActivationInfoFromFile(string input, int size, StringBuilder[] output, int outputsize)
		/// </summary>
		/// <param name="input">د¶ف—v”ش چ†</param>
		/// <param name="size">د¶ف—v”ش چ†‚جƒTƒCƒY</param>
		/// <param name="output">ڈoژs“ْ</param>
		/// <param name="outputSize">output‚جچإ‘و—e—¯</param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoFromFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoFromFile86(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		/// <summary>
		/// GetActivationInfoFromFile(string input, int size, StringBuilder[] output, int outputsize)
		/// </summary>
		/// <param name="input">د¶ف—v”ش چ†</param>
		/// <param name="size">د¶ف—v”ش چ†‚جƒTƒCƒY</param>
		/// <param name="output">ڈoژs“ْ</param>
		/// <param name="outputSize">output‚جچإ‘و—e—</param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoFromFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoFromFile64(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		/// <summary>
		/// GetActivationInfoPlusFromFileLen(string path, int size)
		/// </summary>
		/// <param name="path">’اٹ‚·‚éƒtƒ@ƒCƒ‹ƒpƒX</param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoPlusFromFileLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoPlusFromFileLen86(string path, int size);

		/// <summary>
		/// GetActivationInfoPlusFromFileLen(string path, int size)
		/// </summary>
		/// <param name="path">’اٹ‚·‚éƒtƒ@ƒCƒ‹ƒpƒX</param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoPlusFromFileLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoPlusFromFileLen64(string path, int size);

		/// <summary>
		/// GetActivationInfoPlusFromFile(string input, int size, StringBuilder[] output, int outputsize)
		/// </summary>
		/// <param name="input">د¶ف—v”ش چ†</param>
		/// <param name="size">د¶ف—v”ش چ†‚جƒTƒCƒY</param>
		/// <param name="output">ڈoژs“ْ</param>
		/// <param name="outputSize">output‚جچإ‘و—e—¯</param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoPlusFromFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoPlusFromFile86(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		/// <summary>
		/// GetActivationInfoPlusFromFile(string input, int size, StringBuilder[] output, int outputsize)
		/// </summary>
		/// <param name="input">د¶ف—v”ش چ†</param>
		/// <param name="size">د¶ف—v”ش چ†‚جƒTƒCƒY</param>
		/// <param name="output">ڈoژs“ْ</param>
		/// <param name="outputSize">output‚جچإ‘و—e—¯</param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoPlusFromFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoPlusFromFile64(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		/// <summary>
		/// SetupLicenseWithFileLen(string path, int size)
		/// </summary>
		/// <param name="path">’اٹ‚·‚éƒtƒ@ƒCƒ‹ƒpƒX</param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "SetupLicenseWithFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetupLicenseWithFile86(string path, int size);

		/// <summary>
		/// SetupLicenseWithFileLen(string path, int size)
		/// </summary>
		/// <param name="path">’اٹ‚·‚éƒtƒ@ƒCƒ‹ƒpƒX</param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "SetupLicenseWithFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetupLicenseWithFile64(string path, int size);

		/// <summary>
		/// GetActivationInfoFromCode(string input, int size)
		/// </summary>
		/// <param name="input">د¶ف—v”ش چ†</param>
		/// <param name="size">د¶ف—v”ش چ†‚جƒTƒCƒY</param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoFromCodeLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoFromCodeLen86(string input, int size);

		/// <summary>
		/// GetActivationInfoFromCode(string input, int size)
		/// </summary>
		/// <param name="input">د¶ف—v”ش چ†</param>
		/// <param name="size">د¶ف—v”ش چ†‚جƒTƒCƒY</param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoFromCodeLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoFromCodeLen64(string input, int size);

		/// <summary>
		/// GetActivationInfoFromCode(string input, int size, StringBuilder[] output, int outputsize)
		/// </summary>
		/// <param name="input">د¶ف—v”ش چ†</param>
		/// <param name="size">د¶ف—v”ش چ†‚جƒTƒCƒY</param>
		/// <param name="output">ڈoژs“ْ</param>
		/// <param name="outputSize">output‚جچإ‘و—e—¯</param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "GetActivationInfoFromCode", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoFromCode86(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		/// <summary>
		/// GetActivationInfoFromCode(string input, int size, StringBuilder[] output, int outputsize)
		/// </summary>
		/// <param name="input">د¶ف—v”ش چ†</param>
		/// <param name="size">د¶ف—v”ش چ†‚جƒTƒCƒY</param>
		/// <param name="output">ڈoژs“ْ</param>
		/// <param name="outputSize">output‚جچإ‘و—e—¯</param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "GetActivationInfoFromCode", CallingConvention = CallingConvention.Cdecl)]
		public static extern int GetActivationInfoFromCode64(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize);

		/// <summary>
		/// SetupLicenseWithCode(string input, int size)
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "SetupLicenseWithCode", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetupLicenseWithCode86(string input, int size);

		/// <summary>
		/// SetupLicenseWithCode(string input, int size)
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "SetupLicenseWithCode", CallingConvention = CallingConvention.Cdecl)]
		public static extern int SetupLicenseWithCode64(string input, int size);
		
		/// <summary>
		/// ReadMessageLogLen()
		/// </summary>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "ReadMessageLogLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ReadMessageLogLen86();

		/// <summary>
		/// ReadMessageLogLen()
		/// </summary>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "ReadMessageLogLen", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ReadMessageLogLen64();

		/// <summary>
		/// ReadMessageLog(StringBuilder[] message, int size)
		/// </summary>
		/// <param name="message"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "ReadMessageLog", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ReadMessageLog86(
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder message,
			int size);

		/// <summary>
		/// ReadMessageLog(StringBuilder[] message, int size)
		/// </summary>
		/// <param name="message"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "ReadMessageLog", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ReadMessageLog64(
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder message,
			int size);

		/// <summary>
		/// CheckLicenseFile(int checkCase)
		/// </summary>
		/// <param name="checkCase"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "CheckLicenseFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern int CheckLicenseFile86(int checkCase);

		/// <summary>
		/// CheckLicenseFile(int checkCase)
		/// </summary>
		/// <param name="checkCase"></param>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "CheckLicenseFile", CallingConvention = CallingConvention.Cdecl)]
		public static extern int CheckLicenseFile64(int checkCase);

		/// <summary>
		/// ClearLicenseInfo()
		/// </summary>
		/// <returns></returns>
		[DllImport(FILE_DLL86, EntryPoint = "ClearLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ClearLicenseInfo86();

		/// <summary>
		/// ClearLicenseInfo()
		/// </summary>
		/// <returns></returns>
		[DllImport(FILE_DLL64, EntryPoint = "ClearLicenseInfo", CallingConvention = CallingConvention.Cdecl)]
		public static extern int ClearLicenseInfo64();
		#endregion

		/// <summary>
		/// Œؤ‚سڈo‚·DLL“à‚جٹضگ”‚ًژىڈWپB
		/// </summary>
		public DevDllWrap()
		{
			// The process bitness picks which native library is bound. A 64-bit process binds the
			// x64 exports and a 32-bit process binds the x86 ones. The DLL itself is loaded lazily
			// on the first call, so a missing file surfaces as DllNotFoundException at that call,
			// not here.
			if ( IntPtr.Size == 8 )
			{
				// Every delegate is assigned in both branches, and all of them are readonly.
				// Adding an import without adding it to both branches leaves a null delegate,
				// which throws NullReferenceException when its wrapper is called.
				LicenseInfoLength = GetLicenseInfoLen64;
				LicenseInfo = GetLicenseInfo64;
				ActivationInfoFromFileLength = GetActivationInfoFromFileLen64;
				ActivationInfoFromFile = GetActivationInfoFromFile64;
				ActivationInfoPlusFromFileLength = GetActivationInfoPlusFromFileLen64;
				ActivationInfoPlusFromFile = GetActivationInfoPlusFromFile64;
				SetupLicenseFile = SetupLicenseWithFile64;
				ActivationInfoFromCodeLength = GetActivationInfoFromCodeLen64;
				ActivationInfoFromCode = GetActivationInfoFromCode64;
				SetupLicenseCode = SetupLicenseWithCode64;
				ReadMessageLength = ReadMessageLogLen64;
				ReadMessage = ReadMessageLog64;
				CheckLicense = CheckLicenseFile64;
				ClearLicenseInfoFunc = ClearLicenseInfo64;
			}
			else
			{
				LicenseInfoLength = GetLicenseInfoLen86;
				LicenseInfo = GetLicenseInfo86;
				ActivationInfoFromFileLength = GetActivationInfoFromFileLen86;
				ActivationInfoFromFile = GetActivationInfoFromFile86;
				ActivationInfoPlusFromFileLength = GetActivationInfoPlusFromFileLen86;
				ActivationInfoPlusFromFile = GetActivationInfoPlusFromFile86;
				SetupLicenseFile = SetupLicenseWithFile86;
				ActivationInfoFromCodeLength = GetActivationInfoFromCodeLen86;
				ActivationInfoFromCode = GetActivationInfoFromCode86;
				SetupLicenseCode = SetupLicenseWithCode86;
				ReadMessageLength = ReadMessageLogLen86;
				ReadMessage = ReadMessageLog86;
				CheckLicense = CheckLicenseFile86;
				// ClearLicenseInfoFunc is bound here, but no public wrapper in this class calls
				// it.
				ClearLicenseInfoFunc = ClearLicenseInfo86;
			}
		}

		/// <summary>
		/// GetLicenseInfoLenپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public int getLicenseInfoLength(string input, int size)
		{
			// The *Len calls pair with the call of the same name, which fills a caller-sized
			// StringBuilder. The value returned here is meant to size the outputSize argument of
			// that later call.
			return LicenseInfoLength(input, size);
		}

		/// <summary>
		/// GetLicenseInfoپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <param name="output"></param>
		/// <param name="outputSize"></param>
		/// <returns></returns>
		public int getLicenseInfo(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize)
		{
			// The output is marshalled as UTF-8. outputSize is passed through unchanged, so it
			// must not exceed the builder's capacity, or the native side may write past the
			// buffer.
			return LicenseInfo(input, size, output, outputSize);
		}

		/// <summary>
		/// GetActivationInfoFromFileLenپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public int getActivationInfoFromFileLength(string input, int size)
		{
			return ActivationInfoFromFileLength(input, size);
		}

		/// <summary>
		/// GetActivationInfoFromFileپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <param name="output"></param>
		/// <param name="outputSize"></param>
		/// <returns></returns>
		public int getActivationInfoFromFile(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize)
		{
			return ActivationInfoFromFile(input, size, output, outputSize);
		}

		/// <summary>
		/// GetActivationInfoPlusFromFileLenپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public int getActivationInfoPlusFromFileLength(string input, int size)
		{
			return ActivationInfoPlusFromFileLength(input, size);
		}

		/// <summary>
		/// GetActivationInfoPlusFromFileپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <param name="output"></param>
		/// <param name="outputSize"></param>
		/// <returns></returns>
		public int getActivationInfoPlusFromFile(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize)
		{
			return ActivationInfoPlusFromFile(input, size, output, outputSize);
		}

		/// <summary>
		/// SetLicenseWithFileپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="path"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public int setLicenseWithFile(string path, int size)
		{
			return SetupLicenseFile(path, size);
		}

		/// <summary>
		/// GetActivationInfoFromCodeLenپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public int getActivationInfoFromCodeLength(string input, int size)
		{
			return ActivationInfoFromCodeLength(input, size);
		}

		/// <summary>
		/// GetActivationInfoFromCodeپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <param name="output"></param>
		/// <param name="outputSize"></param>
		/// <returns></returns>
		public int getActivationInfoFromCode(
			string input,
			int size,
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder output,
			int outputSize)
		{
			return ActivationInfoFromCode(input, size, output, outputSize);
		}

		/// <summary>
		/// SetupLicenseWithCodeپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="input"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public int setLicenseWithCode(string input, int size)
		{
			return SetupLicenseCode(input, size);
		}

		/// <summary>
		/// ReadMessageLogLenپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <returns></returns>
		public int readMessageLogLength()
		{
			return ReadMessageLength();
		}

		/// <summary>
		/// ReadMessageLogپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="message"></param>
		/// <param name="size"></param>
		/// <returns></returns>
		public int readMessageLog(
			[MarshalAs(UnmanagedType.LPUTF8Str)] StringBuilder message,
			int size)
		{
			// size is passed straight through to the native code as the message buffer limit. The
			// builder must have at least that capacity.
			return ReadMessage(message, size);
		}

		/// <summary>
		/// CheckLicenseFileپiƒ‰ƒbƒp[ٹضگ”کj
		/// </summary>
		/// <param name="checkCase"></param>
		/// <returns></returns>
		public int checkLicenseFile(int checkCase)
		{
			return CheckLicense(checkCase);
		}
	}
}
