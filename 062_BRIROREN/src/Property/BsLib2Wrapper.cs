/*
 * Wraps a native detection library whose x86 and x64 builds share the same entry points. The
 * constructor binds a set of delegate fields to one build based on the process pointer size, and
 * the public methods call only through those delegates. CreateBsLibPointer makes a native handle.
 * ExecuteBsLib and ExecuteAutoAreaSelectBsLib read the handle from ClsBsLib2Info.Point, together
 * with its threshold and four corner points, and run the library on an image buffer.
 * ReleasePointer frees the handle stored in Point. A zero Point skips the native call, and a
 * managed exception during the call yields -1.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace BRIROREN.Property
{
    /// <summary>
    /// Marked unsafe because the execute methods pass the addresses of local result structs
    /// straight to the native functions.
    /// </summary>
    public unsafe class BsLib2Wrapper
    {
        #region public クラス
        /// <summary>
        /// Holds the parameters for one native handle: the handle, the sensitivity threshold, the
        /// four corners of the quadrilateral examined in the image, and ten BsPrevD result slots.
        /// </summary>
        public class ClsBsLib2Info
        {
            #region インスタンス変数
            /// <summary>
            /// The wrapper methods in this class read Point, not this property, when they call the
            /// library.
            /// </summary>
            private IntPtr _ptrBsMain = IntPtr.Zero;
            public IntPtr PtrBSMain
            {
                get { return _ptrBsMain; }
                set { _ptrBsMain = value; }
            }

            /// <summary>
            /// new IntPtr() equals IntPtr.Zero, which both execute methods take as "no handle". In
            /// that case they return 0 without calling the library.
            /// </summary>
            private IntPtr _point = new IntPtr();
            public IntPtr Point
            {
                get { return _point; }
                set { _point = value; }
            }

            private Image _image = null;
            public Image Image
            {
                get { return _image; }
                set { _image = value; }
            }
            /// <summary>
            /// The default of 5 goes to the native side as iThrLev and matches THRESHOLD_LEVEL_5 in
            /// the 0 to 8 range declared below.
            /// </summary>
            private int _threshold = 5;
            public int Threshold
            {
                get { return _threshold; }
                set { _threshold = value; }
            }

            /// <summary>
            /// The corners run clockwise from the top-left. The defaults (0,0), (400,0), (400,300)
            /// and (0,300) form a 400 by 300 rectangle, and ExecuteBsLib passes them in this order
            /// as x,y pairs.
            /// </summary>
            private Point _topLeft = new Point(0, 0);
            public Point TopLeft
            {
                get { return _topLeft; }
                set { _topLeft = value; }
            }

            private Point _topRight = new Point(400, 0);
            public Point TopRight
            {
                get { return _topRight; }
                set { _topRight = value; }
            }

            private Point _bottomRight = new Point(400, 300);
            public Point BottomRight
            {
                get { return _bottomRight; }
                set { _bottomRight = value; }
            }

            private Point _bottomLeft = new Point(0, 300);
            public Point BottomLeft
            {
                get { return _bottomLeft; }
                set { _bottomLeft = value; }
            }

            /// <summary>
            /// The array has a fixed 10 slots, and each slot starts as a zeroed struct because
            /// BsPrevD is a value type.
            /// </summary>
            private BsPrevD[] _bsPrevD = new BsPrevD[10];

            /// <summary>
            /// Indexes the array directly, so a num outside 0 to 9 throws IndexOutOfRangeException.
            /// The same holds for GetBsPrevData.
            /// </summary>
            public void SetBsPrevData(int num, BsPrevD data)
            {
                _bsPrevD[num] = data;
            }

            public BsPrevD GetBsPrevData(int num)
            {
                return _bsPrevD[num];
            }

            private int _judgeCount = 0;
            public int JudgeCount
            {
                get { return _judgeCount; }
                set { _judgeCount = value; }
            }

            private int _pictureResult=0;

            public int PictureResult
            {
                get { return _pictureResult; }
                set { _pictureResult = value; }
            }
            #endregion

        }
        #endregion public クラス
        
        #region インスタンス変数

        /// <summary>
        /// Set once in the constructor to the x86 or x64 imports. After that, every public method
        /// goes through these fields, so callers never touch an architecture-specific import.
        /// </summary>
        BsMainFunc BsMain;
        NewBsMainFunc NewBsMain;
        BsPrevFunc BsPrev;
        BsAutoAreaSelectFunc BsAutoAreaSelect;
        BsDeleteFunc BsDelete;
        InitCheckFunc InitCheck;
        #endregion インスタンス変数
        #region 定数宣言

        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_UNKNOWN = 0;
        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_1 = 1;
        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_2 = 2;
        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_3 = 3;
        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_4 = 4;
        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_5 = 5;
        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_6 = 6;
        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_7 = 7;
        /// <summary>
        /// 最小敏感度の定数表現
        /// </summary>
        private const int THRESHOLD_LEVEL_8 = 8;

        /// <summary>
        /// 結果ばらばら
        /// </summary>
        private const int RESULT_UNKNOWN = -1;
        /// <summary>
        /// 結果動画
        /// </summary>
        private const int RESULT_ANIMATION = 0;
        /// <summary>
        /// 結果静止画
        /// </summary>
        private const int RESULT_STILL = 1;
        /// <summary>
        /// 結果能動的なトリガの判定が必要
        /// </summary>
        private const int RESULT_PREPARATION = 2;
        #endregion 定数宣言
        #region コンストラクタ

        public BsLib2Wrapper()
        {
            // An 8-byte IntPtr means a 64-bit process. Loading a DLL built for the other
            // architecture would fail, so the matching folder's imports are chosen here.
            if (8 == IntPtr.Size)
            {
                NewBsMain = NewBsMain64;
                BsMain = BsMain64;
                BsPrev = BsPrev64;
                BsAutoAreaSelect = BsAutoAreaSelect64;
                BsDelete = BsDelete64;
                InitCheck = InitCheck64;
            }
            else if (4 == IntPtr.Size)
            {
                NewBsMain = NewBsMain86;
                BsMain = BsMain86;
                BsPrev = BsPrev86;
                BsAutoAreaSelect = BsAutoAreaSelect86;
                BsDelete = BsDelete86;
                InitCheck = InitCheck86;
            }
            else
            {
                // Any other pointer size has no matching DLL, so construction fails at once rather
                // than on the first native call.
                throw new BadImageFormatException();
            }
        }
        #endregion コンストラクタ

        #region DLL宣言

        #region x86
        /// <summary>
        /// The DLL path is relative, and P/Invoke resolves it at the first call, not at
        /// construction. A missing file then surfaces as an exception inside the execute methods'
        /// try blocks. Cdecl must match the native export, or the stack is unbalanced after each
        /// call.
        /// </summary>
        [DllImportAttribute("BsLib\\x86\\BsLib.dll",
            EntryPoint = "BsMain",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BsMain86(IntPtr point,
                        sbyte* input_ptr, uint width, uint height,
                        int iThrLev, int point_x_1, int point_y_1,
                        int point_x_2, int point_y_2, int point_x_3, int point_y_3,
                        int point_x_4, int point_y_4, bool IsPersonDetMask,
                        sbyte* pFileName);

        [DllImport("BsLib\\x86\\BsLib.dll",
                        EntryPoint = "NewBsMain",
                        CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr NewBsMain86();

        /// <summary>
        /// Takes an image buffer and its byte size, the threshold and four corner pairs, and writes
        /// its per-frame values into the BsPrevD at bsPrev.
        /// </summary>
        [DllImportAttribute("BsLib\\x86\\BsLib.dll",
            EntryPoint = "BsPrev",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BsPrev86(IntPtr point,
                         IntPtr pImage, int data_size,
                         int iThrLev,
                         int point_x_1, int point_y_1,
                         int point_x_2, int point_y_2,
                         int point_x_3, int point_y_3,
                         int point_x_4, int point_y_4,
                         BsPrevD* bsPrev);


        /// <summary>
        /// Writes the four corners it selects into the BsAutoParam at bsAutoParam.
        /// </summary>
        [DllImportAttribute("BsLib\\x86\\BsLib.dll",
            EntryPoint = "BsAutoAreaSelect",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BsAutoAreaSelect86(IntPtr point, IntPtr pImage,int data_size,BsAutoParam* bsAutoParam);


        /// <summary>
        /// Frees a handle created by NewBsMain.
        /// </summary>
        [DllImportAttribute("BsLib\\x86\\BsLib.dll",
            EntryPoint = "BsDelete",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern int BsDelete86(IntPtr point);

        [DllImportAttribute("BsLib\\x86\\BsLib.dll",
            EntryPoint = "InitCheck",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern void InitCheck86();
        #endregion x86

        #region x64
        /// <summary>
        /// These declarations mirror the x86 block entry for entry, with only the DLL folder
        /// changed, so a single set of delegate types fits both.
        /// </summary>
        [DllImportAttribute("BsLib\\x64\\BsLib.dll",
            EntryPoint = "BsMain",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BsMain64(IntPtr point,
                        sbyte* input_ptr, uint width, uint height,
                        int iThrLev, int point_x_1, int point_y_1,
                        int point_x_2, int point_y_2, int point_x_3, int point_y_3,
                        int point_x_4, int point_y_4, bool IsPersonDetMask,
                        sbyte* pFileName);

        [DllImport("BsLib\\x64\\BsLib.dll",
                        EntryPoint = "NewBsMain",
                        CallingConvention = CallingConvention.Cdecl)]
        private static extern IntPtr NewBsMain64();

        [DllImportAttribute("BsLib\\x64\\BsLib.dll",
            EntryPoint = "BsPrev",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BsPrev64(IntPtr point,
                         IntPtr pImage, int data_size,
                         int iThrLev,
                         int point_x_1, int point_y_1,
                         int point_x_2, int point_y_2,
                         int point_x_3, int point_y_3,
                         int point_x_4, int point_y_4,
                         BsPrevD* bsPrev);


        [DllImportAttribute("BsLib\\x64\\BsLib.dll",
            EntryPoint = "BsAutoAreaSelect",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern unsafe int BsAutoAreaSelect64(IntPtr point, IntPtr pImage, int data_size, BsAutoParam* bsAutoParam);


        [DllImportAttribute("BsLib\\x64\\BsLib.dll",
            EntryPoint = "BsDelete",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern int BsDelete64(IntPtr point);

        [DllImportAttribute("BsLib\\x64\\BsLib.dll",
            EntryPoint = "InitCheck",
            CallingConvention = CallingConvention.Cdecl)]
        private static extern void InitCheck64();
        #endregion x64


        /// <summary>
        /// Structs default to sequential layout, so this float followed by an int must match the
        /// native result struct field for field. It holds only blittable fields, which lets its
        /// address be taken with &amp;.
        /// </summary>
        public struct BsPrevD
        {
            public float _TValue;
            public int _NojudgeArea;
        }

        /// <summary>
        /// The field order is x1 to x4 and then y1 to y4, unlike the interleaved x,y arguments of
        /// BsPrev. This order is the layout the native side fills in.
        /// </summary>
        public struct BsAutoParam
        {
            public int _x1;
            public int _x2;
            public int _x3;
            public int _x4;
            public int _y1;
            public int _y2;
            public int _y3;
            public int _y4;
        }

        /// <summary>
        /// Each delegate signature must match its extern exactly so the constructor can assign the
        /// import method groups to these fields.
        /// </summary>
        private unsafe delegate int BsMainFunc(IntPtr point,
                        sbyte* input_ptr, uint width, uint height,
                        int iThrLev, int point_x_1, int point_y_1,
                        int point_x_2, int point_y_2, int point_x_3, int point_y_3,
                        int point_x_4, int point_y_4, bool IsPersonDetMask,
                        sbyte* pFileName);

        private delegate IntPtr NewBsMainFunc();

        private unsafe delegate int BsPrevFunc(IntPtr point,
                         IntPtr pImage, int data_size,
                         int iThrLev,
                         int point_x_1, int point_y_1,
                         int point_x_2, int point_y_2,
                         int point_x_3, int point_y_3,
                         int point_x_4, int point_y_4,
                         BsPrevD* bsPrev);

        private unsafe delegate int BsAutoAreaSelectFunc(IntPtr point, IntPtr pImage, int data_size, BsAutoParam* bsAutoParam);

        private delegate void InitCheckFunc();
        private delegate int BsDeleteFunc(IntPtr point);

        #endregion DLL宣言

        #region public メソッド
        /// <summary>
        /// 	ポインタ
        /// </summary>
        public IntPtr CreateBsLibPointer()
        {
            // Every call allocates a new native object, which stays alive until it is passed to
            // ReleasePointer.
            return NewBsMain();
        }

        /// <summary>
        /// 開始処理 渡されているポインタを破棄する
        /// </summary>
        /// <param name="info"></param>
        public void ReleasePointer(ClsBsLib2Info info)
        {
            // Only the native object is freed. info.Point keeps its value after the call.
            BsDelete(info.Point);
        }


        /// <summary>
        /// 検出を実行する
        /// </summary>
        /// <remarks>
        /// 現在のパラメータでの検出を実行する
        /// </remarks>
        public unsafe int ExecuteBsLib(ClsBsLib2Info info, IntPtr ptrImage, int imageSize, out BsPrevD retData)
        {
            // Stays -1 (RESULT_UNKNOWN) unless the native call returns. It is returned only
            // through the catch path below.
            int iRes = RESULT_UNKNOWN;
            BsPrevD p;
            // Zero-initialized so retData is defined on every path, with _TValue 0 and
            // _NojudgeArea 0 when the library is not reached.
            p = new BsPrevD();

            try
            {
                if (info.Point != IntPtr.Zero)
                {
                    // &p is the address of a stack local. Locals do not move, so no pinning is
                    // needed while the native code writes into it.
                    iRes = BsPrev(info.Point, ptrImage, imageSize, info.Threshold,
                                 info.TopLeft.X, info.TopLeft.Y,
                                 info.TopRight.X, info.TopRight.Y,
                                 info.BottomRight.X, info.BottomRight.Y,
                                 info.BottomLeft.X, info.BottomLeft.Y,
                                 &p);
                    retData = p;
                    return iRes;
                }
                else
                {
                    retData = p;
                    // With no handle, the method reports 0 (RESULT_ANIMATION) and a zeroed retData
                    // instead of calling the library.
                    return RESULT_ANIMATION;// =0
                }
            }
            catch
            {
                // Any exception from the call, such as a missing DLL or entry point, leaves iRes
                // at -1. For example, a missing BsLib.dll gives a return value of -1 and a zeroed
                // retData.
                retData = p;
            }
            return iRes;
        }

        /// <summary>
        /// 自動範囲指定取得・・必ず動画取得して実行する。
        /// </summary>
        /// <remarks>
        /// 現在のパラメータでの検出を実行する
        /// </remarks>
        public unsafe int ExecuteAutoAreaSelectBsLib(ClsBsLib2Info info, IntPtr ptrImage, int imageSize, out BsAutoParam retData)
        {
            // Follows the same pattern as ExecuteBsLib: -1 on an exception, 0 with a zero handle,
            // and otherwise the native return value.
            int iRes = RESULT_UNKNOWN;
            BsAutoParam punto;
            punto = new BsAutoParam();

            try
            {
                if (info.Point != IntPtr.Zero)
                {
                    // Only the handle and image are passed here. The info's threshold and corners
                    // are not used, and the selected corners come back in punto.
                    iRes = BsAutoAreaSelect(info.Point, ptrImage, imageSize, &punto);
                    retData = punto;
                    return iRes;
                }
                else
                {
                    retData = punto;
                    return RESULT_ANIMATION;// =0
                }
            }
            catch
            {
                // An exception leaves iRes at -1, and retData comes back with all eight
                // coordinates set to 0.
                retData = punto;
            }
            return iRes;
        }

        #region サブメソッド
        /// <summary>
        /// Image を byte 配列にして返す
        /// </summary>
        /// <param name="targetImage"></param>
        /// <returns></returns>
        private byte[] ImageToBinary(Image targetImage)
        {
            byte[] binary = null;

            using (MemoryStream stream = new MemoryStream())
            {
                stream.Position = 0;
                // Saving as Bmp writes a complete bitmap file, headers included, so the bytes are
                // a .bmp file rather than raw pixels.
                targetImage.Save(stream, ImageFormat.Bmp);

                // stream.Length is a long, and the cast below to int limits this to images whose
                // encoded size fits in an int.
                binary = new byte[stream.Length];
                // Save leaves Position at the end of the data. Without rewinding, Read would
                // return no bytes and the array would stay all zeros.
                stream.Position = 0;
                // MemoryStream.Read copies every requested byte in one call, so a single Read
                // fills the whole array.
                stream.Read(binary, 0, (int)stream.Length);

                stream.Close();
            }
            return binary;
        }

        #endregion サブメソッド

        #endregion public メソッド
    }
}
