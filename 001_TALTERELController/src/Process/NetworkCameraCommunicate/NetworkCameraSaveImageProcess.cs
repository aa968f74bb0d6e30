/*
 * Fetches one still image from a network camera and writes it to a file, optionally letterboxed
 * into DioManager.IMAGE_SIZE. The image comes from NetworkCameraGetImageOperation with the fixed
 * TIME_OUT, and a null image counts as a failure. When resizing, the picture is scaled to fit
 * while keeping its aspect ratio, centered on a black canvas of the target size, and saved through
 * ImageFileAccess. The finally block disposes the fetched image and optionally stamps
 * LastUpdateDate. On any error it asks ImageFileAccess to delete the data at the save path.
 */
using System;
using System.Drawing;
using TALTEREL.Controller.Process.NetworkCameraCommunicate.Operation;
using TALTEREL.DataAccesser;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller.Process.NetworkCameraCommunicate
{
    /// <summary>
    /// ネットワークカメラ画像取得通信処理クラス
    /// </summary>
    internal class NetworkCameraSaveImageProcess : NetworkCameraCommunicateProcessBase
    {
        #region メンバ変数

        /// <summary>
        /// When true, LastUpdateDate is stamped in the finally block even if the fetch or save
        /// failed.
        /// </summary>
        protected bool _updateLastUpdateDate;

        /// <summary>
        /// Chooses between letterboxing to DioManager.IMAGE_SIZE and saving the image at its
        /// original size.
        /// </summary>
        protected bool _resize;

        /// <summary>
        /// Target for saving, and also for deletion when the process ends with an error.
        /// </summary>
        protected String _saveFilePath = String.Empty;

        #endregion

        #region 定数

        /// <summary>
        /// 通信時のタイムアウト時間
        /// </summary>
        public static readonly int TIME_OUT = 2000;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="networkCamera">ネットワークカメラ</param>
        /// <param name="saveFilePath">画像保存ファイルパス</param>
        /// <param name="updateLastUpdateDate">最終更新日を更新する場合はtrue</param>
        /// <param name="resize">リサイズフラグ</param>
        /// <param name="type">ネットワークカメラ通信処理の種類</param>
        public NetworkCameraSaveImageProcess(NetworkCameraInfo networkCamera,
                                          String saveFilePath,
                                          bool updateLastUpdateDate,
                                          bool resize,
                                          NetworkCameraCommProcessType type) :
            base(networkCamera, type)
        {
            _saveFilePath = saveFilePath;

            _updateLastUpdateDate = updateLastUpdateDate;

            _resize = resize;
        }
        #endregion

        #region メソッド(protected)

        /// <summary>
        /// ネットワークカメラ画像取得通信
        /// </summary>
        protected override void OnExecute()
        {
            // Declared outside try so the finally block can dispose whatever image was obtained.
            Image originalImage = null;

            //通信処理
            try
            {

                //** 画像取得

                #region ネットワークカメラに画像取得指示
                NetworkCameraGetImageOperation operation = new NetworkCameraGetImageOperation(_networkCamera, TIME_OUT);
                // Start catches its own exceptions and returns an error code; on a failed camera
                // request it has already disposed any image and set this to null.
                _result = operation.Start(out originalImage);
                if (_result != ErrorId.NoError)
                {
                    // Returning inside try still runs finally, so this error also triggers the
                    // file deletion there.
                    return;
                }

                // 取得した画像が null は不正なので終了
                if (originalImage == null)
                {
                    _result = ErrorId.NetworkCameraObtainImageFail;
                    return;
                }
                #endregion

                //** リサイズ処理
                if (_resize)
                {
                    // リサイズする場合

                    #region リサイズして画像を保存
                    double width  = (double)DioManager.IMAGE_SIZE.Width;
                    double height = (double)DioManager.IMAGE_SIZE.Height;
                    double cam_w  = (double)originalImage.Width;
                    double cam_h  = (double)originalImage.Height;

                    //保存画像の持ち味([保存画像を横基準とした場合の見た目高さ], [保存画像を縦基準とした場合の見た目の横幅])
                    int setWidth  = 0;
                    int setHeight = 0;

                    //表示領域が縦長ならば
                    if (width / height > cam_w / cam_h)
                    {
                        // The target is relatively wider than the camera image, so height is the
                        // limit: for a 320x240 target and a 480x480 image, setWidth = 240 * 480 /
                        // 480 = 240 and setHeight = 240, drawn at x = (320 - 240) / 2 = 40.
                        setWidth  = (int)(height * cam_w / cam_h);
                        setHeight = (int)height;
                    }
                    //サムネイル領域に収まらなければ(サムネイルが横長ならば) ※カメラの画像が正方形以外なのでオリジナルが現在は常に横長
                    else
                    {
                        // Otherwise width is the limit, and equal ratios also land here: for a
                        // 320x240 target and a 1920x1080 image, setWidth = 320 and setHeight = 320
                        // * 1080 / 1920 = 180, drawn at y = (240 - 180) / 2 = 30.
                        setWidth  = (int)width;
                        setHeight = (int)(width * cam_h / cam_w);
                    }

                    //リサイズした画像を作り保存する
                    using (Bitmap resizeImage = new Bitmap(DioManager.IMAGE_SIZE.Width, DioManager.IMAGE_SIZE.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
                    {
                        using (Graphics resizeGraphic = Graphics.FromImage(resizeImage))
                        {
                            // 画像を画面サイズに描画
                            resizeGraphic.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                            // The black fill becomes the bars on the sides the scaled image does
                            // not cover.
                            resizeGraphic.FillRectangle(Brushes.Black, new Rectangle(new Point(0, 0), DioManager.IMAGE_SIZE));
                            // The offsets center the scaled image; integer division puts an odd
                            // leftover pixel on the right or bottom edge.
                            resizeGraphic.DrawImage(originalImage, (DioManager.IMAGE_SIZE.Width - setWidth) / 2, (DioManager.IMAGE_SIZE.Height - setHeight) / 2, setWidth, setHeight);

                            // 画像を保持する
                            using (ImageFileAccess imageAccess = new ImageFileAccess(_saveFilePath, false, false))
                            {
                                // The bitmap is written while still inside its using block, before
                                // it is disposed.
                                imageAccess.SetData(resizeImage);
                            }
                        }
                    }
                    #endregion
                }
                else
                {
                    // リサイズしない場合
                    #region 画像をそのまま保存

                    using (ImageFileAccess imageAccess = new ImageFileAccess(_saveFilePath, false, false))
                    {
                        imageAccess.SetData(originalImage);
                    }
                    #endregion
                }
            }
            //例外
            catch (Exception ex)
            {
                // Exceptions from resizing or saving are traced and reported as
                // NetworkCameraSaveImageFail.
                Logger.Instance.WriteTrace(ex);
                _result = ErrorId.NetworkCameraSaveImageFail;
            }
            //後処理
            finally
            {
                // Runs on every path, including the early returns, so the fetched image is always
                // released.
                if (originalImage != null)
                {
                    // 取得した画像を破棄する
                    originalImage.Dispose();
                    originalImage = null;
                }

                // Stamped whether or not the image was fetched and saved.
                if (_updateLastUpdateDate)
                {
                    _networkCamera.LastUpdateDate = DateTime.Now;
                }

                // 画像取得に失敗したらファイル適用しない様に元画像を削除
                if (_result != ErrorId.NoError)
                {
                    // Any non-NoError result, whether from the fetch, a null image or an
                    // exception, leads to DeleteData on the save path.
                    using (ImageFileAccess imageAccess = new ImageFileAccess(_saveFilePath, false, false))
                    {
                        imageAccess.DeleteData();
                    }
                }
            }

        }

        #endregion
    }
}
