/*
 * Wraps the native BsLib library. The constructor picks the 32-bit or 64-bit entry points by
 * pointer size, stores them in delegate fields, and asks the library for an instance handle that
 * every later call passes back. ExecuteDio sends an image path, a threshold level and four cutout
 * corners to BsMain and maps its integer status onto DioLibraryResult. ExecutePopDet does the same
 * through BsPopDet but returns the raw status, Release frees the handle through BsDelete, and
 * DioLibraryCheck reports whether InitCheck can be called. Strings cross as ANSI copies in
 * unmanaged memory that each method frees after the call, and exceptions are logged and turned
 * into a failure value instead of being thrown.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using TALTEREL;
using ProjectorInformation = TALTEREL.ProjectorInformation;

namespace DioLibrary
{
    /// <summary>
    /// Outcome of ExecuteDio; convertDioLibraryResult produces only the first four members, with
    /// Reset standing for any native status other than 0, 1 or 2.
    /// </summary>
    public enum DioLibraryResult
    {
        Preparation,
        Animation,
        Still,
        Reset,
        // Names the controller (001 DioOperation) uses: the same preparation result, and the
        // request to build the library again, which this wrapper never returns.
        Preparing = Preparation,
        DriverReCreate
    }

    public class DioLibraryWrapper
    {
        /// <summary>
        /// Entry points chosen in the constructor for the process bitness; calls go through these
        /// fields so the rest of the class never branches on x86 versus x64.
        /// </summary>
        private readonly BsMainFunc BsMain;
        private readonly NewBsMainFunc NewBsMain;
        private readonly BsDeleteFunc BsDelete;
        private readonly InitCheckFunc InitCheck;
        private readonly BsPopDetFunc BsPopDet;

        /// <summary>
        /// Threshold levels sent to BsMain as iThrLev; Level1 through Level7 map to the same number
        /// and any other DioLevel maps to 0.
        /// </summary>
        private const int DIO_LEVEL_UNDEFINED = 0;
        private const int DIO_LEVEL_7 = 7;
        private const int DIO_LEVEL_6 = 6;
        private const int DIO_LEVEL_5 = 5;
        private const int DIO_LEVEL_4 = 4;
        private const int DIO_LEVEL_3 = 3;
        private const int DIO_LEVEL_2 = 2;
        private const int DIO_LEVEL_1 = 1;

        /// <summary>
        /// Status codes from BsMain and BsPopDet; RESULT_UNKNOWN is also set locally whenever a
        /// native call throws.
        /// </summary>
        private const int RESULT_UNKNOWN = -1;
        private const int RESULT_ANIMATION = 0;
        private const int RESULT_STILL = 1;
        private const int RESULT_PREPARATION = 2;

        /// <summary>
        /// Each entry point is declared once per bitness folder; P/Invoke loads a DLL only on the
        /// first call into it, so the set that does not match the process is never loaded.
        /// </summary>
        [DllImport(@"BsLib\x86\BsLib.dll", EntryPoint = "BsMain")]
        private static extern unsafe int BsMain86(IntPtr point, sbyte* input_ptr, int iThrLev, int point_x_1, int point_y_1, int point_x_2, int point_y_2, int point_x_3, int point_y_3, int point_x_4, int point_y_4, bool IsPersonDetMask, sbyte* pFileName);

        [DllImport(@"BsLib\x64\BsLib.dll", EntryPoint = "BsMain")]
        private static extern unsafe int BsMain64(IntPtr point, sbyte* input_ptr, int iThrLev, int point_x_1, int point_y_1, int point_x_2, int point_y_2, int point_x_3, int point_y_3, int point_x_4, int point_y_4, bool IsPersonDetMask, sbyte* pFileName);

        [DllImport(@"BsLib\x86\BsLib.dll", EntryPoint = "NewBsMain")]
        private static extern IntPtr NewBsMain86();

        [DllImport(@"BsLib\x64\BsLib.dll", EntryPoint = "NewBsMain")]
        private static extern IntPtr NewBsMain64();

        [DllImport(@"BsLib\x86\BsLib.dll", EntryPoint = "BsDelete")]
        private static extern int BsDelete86(IntPtr point);

        [DllImport(@"BsLib\x64\BsLib.dll", EntryPoint = "BsDelete")]
        private static extern int BsDelete64(IntPtr point);

        [DllImport(@"BsLib\x86\BsLib.dll", EntryPoint = "InitCheck")]
        private static extern void InitCheck86();

        [DllImport(@"BsLib\x64\BsLib.dll", EntryPoint = "InitCheck")]
        private static extern void InitCheck64();

        /// <summary>
        /// BsPopDet is declared with the Cdecl calling convention, unlike the other imports, which
        /// use the platform default.
        /// </summary>
        [DllImport(@"BsLib\x64\BsLib.dll", EntryPoint = "BsPopDet", CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BsPopDet64(IntPtr point, sbyte* input_ptr, int point_x_1, int point_y_1, int point_x_2, int point_y_2, int point_x_3, int point_y_3, int point_x_4, int point_y_4, double th, sbyte* pFileName);

        /// <summary>
        /// Native instance handle from NewBsMain, set in the constructor and passed as the first
        /// argument to BsMain, BsPopDet and BsDelete.
        /// </summary>
        private IntPtr _point = IntPtr.Zero;

        public unsafe DioLibraryWrapper()
        {
            // IntPtr.Size is 8 in a 64-bit process and 4 in a 32-bit one; any other size has no
            // matching library folder and is rejected.
            if (8 == IntPtr.Size)
            {
                BsMain = new BsMainFunc(BsMain64);
                NewBsMain = new NewBsMainFunc(NewBsMain64);
                BsDelete = new BsDeleteFunc(BsDelete64);
                InitCheck = new InitCheckFunc(InitCheck64);
                BsPopDet = new BsPopDetFunc(BsPopDet64);
            }
            else if (4 == IntPtr.Size)
            {
                BsMain = new BsMainFunc(BsMain86);
                NewBsMain = new NewBsMainFunc(NewBsMain86);
                BsDelete = new BsDeleteFunc(BsDelete86);
                InitCheck = new InitCheckFunc(InitCheck86);
            }
            else
            {
                throw new BadImageFormatException();
            }

            // ポインタ取得
            _point = NewBsMain.Invoke();
        }

        /// <summary>
        /// Returns Reset for any native status other than 0, 1 or 2 and for any exception,
        /// including one from CutoutList holding fewer than four points, since that indexing
        /// happens inside the try block.
        /// </summary>
        public unsafe DioLibraryResult ExecuteDio(string imageFilePath, Size imageSize, ProjectorInformation.DioSetting dioSetting, string exePath)
        {
            // Both paths are copied to unmanaged ANSI buffers because the native signature takes
            // raw char pointers; they are freed after the try/catch, so they are released whether
            // or not the call threw.
            IntPtr input_ptr = Marshal.StringToHGlobalAnsi(imageFilePath);
            IntPtr pFileName = Marshal.StringToHGlobalAnsi(exePath);

            int iThrLev = 0;
            // Example: DioLevel.Level5 gives iThrLev 5; a level outside Level1 to Level7 gives 0.
            switch (dioSetting.Level)
            {
                case ProjectorInformation.DioLevel.Level7:
                    iThrLev = DIO_LEVEL_7;
                    break;
                case ProjectorInformation.DioLevel.Level6:
                    iThrLev = DIO_LEVEL_6;
                    break;
                case ProjectorInformation.DioLevel.Level5:
                    iThrLev = DIO_LEVEL_5;
                    break;
                case ProjectorInformation.DioLevel.Level4:
                    iThrLev = DIO_LEVEL_4;
                    break;
                case ProjectorInformation.DioLevel.Level3:
                    iThrLev = DIO_LEVEL_3;
                    break;
                case ProjectorInformation.DioLevel.Level2:
                    iThrLev = DIO_LEVEL_2;
                    break;
                case ProjectorInformation.DioLevel.Level1:
                    iThrLev = DIO_LEVEL_1;
                    break;
                default:
                    iThrLev = DIO_LEVEL_UNDEFINED;
                    break;
            }

            var retStatus = RESULT_UNKNOWN;
            try
            {
                // Corners go out in list order 0, 1, 3, 2, so the library's third point is
                // CutoutList[3] and its fourth is CutoutList[2].
                retStatus = BsMain(_point, (sbyte*)input_ptr, iThrLev
                                        , dioSetting.CutoutList[0].X
                                        , dioSetting.CutoutList[0].Y
                                        , dioSetting.CutoutList[1].X
                                        , dioSetting.CutoutList[1].Y
                                        , dioSetting.CutoutList[3].X
                                        , dioSetting.CutoutList[3].Y
                                        , dioSetting.CutoutList[2].X
                                        , dioSetting.CutoutList[2].Y
                                        , dioSetting.PersonDetMask
                                        , (sbyte*)pFileName);
            }
            catch (Exception ex)
            {
                // A native fault or a bad cutout index is logged and reduced to RESULT_UNKNOWN,
                // which convertDioLibraryResult turns into Reset.
                Logger.Instance.WriteTrace(ex);
                retStatus = RESULT_UNKNOWN;
            }
            Marshal.FreeHGlobal(input_ptr);
            Marshal.FreeHGlobal(pFileName);

            return convertDioLibraryResult(retStatus);
        }

        /// <summary>
        /// Same call pattern as ExecuteDio against BsPopDet, with a fixed threshold of 0.5 and no
        /// level or mask; it returns the native integer unchanged, or -1 if the call throws.
        /// </summary>
        public unsafe int ExecutePopDet(string imageFilePath, Size imageSize, ProjectorInformation.DioSetting dioSetting, string exePath)
        {
            // AWS側の環境変数PATHの設定
            string strPath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Process) ?? string.Empty;
            string machinePath = Environment.GetEnvironmentVariable("PATH", EnvironmentVariableTarget.Machine) ?? string.Empty;
            // The folder is added only when both the machine and process PATH are non-empty and
            // neither already contains BsLib; the new process PATH is built from the machine PATH,
            // so entries found only in the old process PATH are dropped from it.
            if (!string.IsNullOrEmpty(machinePath) && machinePath.IndexOf("BsLib") < 0 && !string.IsNullOrEmpty(strPath) && strPath.IndexOf("BsLib") < 0)
            {
                if (!string.IsNullOrEmpty(machinePath) && !machinePath.EndsWith(";"))
                {
                    machinePath += ";";
                }

                // Example: a machine PATH ending in bin becomes bin; followed by exePath and
                // \BsLib\x64, so the Windows loader also searches the x64 library folder for this
                // process.
                machinePath += exePath + @"\BsLib\x64";
                Environment.SetEnvironmentVariable("PATH", machinePath, EnvironmentVariableTarget.Process);
            }

            IntPtr input_ptr = Marshal.StringToHGlobalAnsi(imageFilePath);
            IntPtr pFileName = Marshal.StringToHGlobalAnsi(exePath);

            var retStatus = RESULT_UNKNOWN;
            try
            {
                // Corner order matches ExecuteDio: list indices 0, 1, 3, 2.
                retStatus = BsPopDet(_point, (sbyte*)input_ptr
                                        , dioSetting.CutoutList[0].X
                                        , dioSetting.CutoutList[0].Y
                                        , dioSetting.CutoutList[1].X
                                        , dioSetting.CutoutList[1].Y
                                        , dioSetting.CutoutList[3].X
                                        , dioSetting.CutoutList[3].Y
                                        , dioSetting.CutoutList[2].X
                                        , dioSetting.CutoutList[2].Y
                                        , 0.5
                                        , (sbyte*)pFileName);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                retStatus = RESULT_UNKNOWN;
            }
            Marshal.FreeHGlobal(input_ptr);
            Marshal.FreeHGlobal(pFileName);

            return retStatus;
        }

        /// <summary>
        /// Frees the native instance through BsDelete and returns its status, or -1 if the call
        /// throws; _point is not cleared, so it still holds the released handle.
        /// </summary>
        public int Release()
        {
            int result = RESULT_UNKNOWN;
            try
            {
                result = BsDelete(_point);
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                result = RESULT_UNKNOWN;
            }

            return result;
        }

        /// <summary>
        /// True only if InitCheck returns without throwing; a missing or unloadable DLL surfaces as
        /// an exception on this first call and yields false after being logged.
        /// </summary>
        public bool DioLibraryCheck()
        {
            bool checkRes = false;
            try
            {
                InitCheck();
                checkRes = true;
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
                checkRes = false;
            }
            return checkRes;
        }
        
        /// <summary>
        /// Maps 0 to Animation, 1 to Still and 2 to Preparation; every other value, including -1
        /// from a failed call, falls to Reset.
        /// </summary>
        private DioLibraryResult convertDioLibraryResult(int result)
        {
            DioLibraryResult retStatus = DioLibraryResult.Reset;

            switch (result)
            {
                case RESULT_ANIMATION:
                    retStatus = DioLibraryResult.Animation;
                    break;
                case RESULT_STILL:
                    retStatus = DioLibraryResult.Still;
                    break;
                case RESULT_PREPARATION:
                    retStatus = DioLibraryResult.Preparation;
                    break;
                default:
                    retStatus = DioLibraryResult.Reset;
                    break;
            }

            return retStatus;
        }

        /// <summary>
        /// Delegate types matching the extern signatures, so the constructor can store either
        /// bitness's function in the same field.
        /// </summary>
        private delegate int BsDeleteFunc(IntPtr point);

        private unsafe delegate int BsMainFunc(IntPtr point, sbyte* input_ptr, int iThrLev, int point_x_1, int point_y_1, int point_x_2, int point_y_2, int point_x_3, int point_y_3, int point_x_4, int point_y_4, bool IsPersonDetMask, sbyte* pFileName);

        private unsafe delegate int BsPopDetFunc(IntPtr point, sbyte* input_ptr, int point_x_1, int point_y_1, int point_x_2, int point_y_2, int point_x_3, int point_y_3, int point_x_4, int point_y_4, double th, sbyte* pFileName);

        private delegate void InitCheckFunc();

        private delegate IntPtr NewBsMainFunc();
    }
}
