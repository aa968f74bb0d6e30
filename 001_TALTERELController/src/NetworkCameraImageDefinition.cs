/*
 * Builds the file-system paths for per-camera image and detection result files. Every path starts
 * at ApplicationInfo.DataFolderPath and the Camera folder. It then continues with a subfolder
 * named by the camera's GUID, or the fixed demo folder, and ends with one of the fixed file names
 * declared here. Each Guid method composes its result through GetFolderPath(Guid), and each
 * NetworkCameraInfo overload only forwards its Id, so changing the layout in GetFolderPath(Guid)
 * moves every file. Paths are recomputed on each call, and nothing here creates folders or checks
 * that files exist.
 */
using System;
using System.IO;

namespace TALTEREL.Controller
{
    /// <summary>
    /// ネットワークカメライメージ定義クラス
    /// </summary>
    public static class NetworkCameraImageDefinition
    {
        /// <summary>
        /// カメラフォルダ名
        /// </summary>
        public static readonly string FOLDER_NAME_CAMERA = "Camera";
        
        /// <summary>
        /// デモフォルダ名
        /// </summary>
        private static readonly string DEMO_FOLDER_NAME = "demo";

        /// <summary>
        /// 比較画像ファイル名（動体検知）
        /// </summary>
        public static readonly string IMAGE_FILE_NAME_DIO_IMAGE = "Dio.jpg";

        /// <summary>
        /// エラー画像ファイル名
        /// </summary>
        public static readonly string IMAGE_FILE_NAME_ERROR_IMAGE = "Error.jpg";

        /// <summary>
        /// 最新画像ファイル名
        /// </summary>
        public static readonly string IMAGE_FILE_NAME_NOW_IMAGE = "Now.jpg";

        /// <summary>
        /// 動体検知結果ファイル名
        /// </summary>
        public static readonly string FILE_NAME_DIO_RESULT = "DioResult.xml";

        /// <summary>
        /// ポップアップ動体検知結果ファイル名
        /// </summary>
        public static readonly string FILE_NAME_DIO_POPUP_RESULT = "DioPopDetResult.xml";

        /// <summary>
        /// ポップアップ動体検知画像ファイル名
        /// </summary>
        public static readonly string IMAGE_FILE_NAME_ERROR_POPUP_IMAGE = "ErrorPopup.jpg";

        /// <summary>
        /// フォルダパスの取得
        /// </summary>
        /// <param name="networkCamera">カメラ情報</param>
        /// <returns>フォルダパス</returns>
        public static string GetFolderPath(TALTEREL.ProjectorInformation.NetworkCameraInfo networkCamera)
        {
            // Dereferences networkCamera, so a null argument throws NullReferenceException instead
            // of returning a path; every NetworkCameraInfo overload below behaves the same way.
            return GetFolderPath(networkCamera.Id);
        }

        /// <summary>
        /// 画像フォルダパスの取得
        /// </summary>
        /// <param name="networkCameraId">カメラGUID</param>
        /// <returns>画像フォルダパス</returns>
        public static string GetFolderPath(Guid networkCameraId)
        {
            // Guid.ToString() gives the default hyphenated form, so the result looks like
            // DataFolderPath\Camera\{Id}. Reading DataFolderPath on every call means a changed
            // data folder takes effect on the next call without any reset.
            return Path.Combine(Path.Combine(ApplicationInfo.DataFolderPath, FOLDER_NAME_CAMERA), networkCameraId.ToString());
        }

        /// <summary>
        /// デモフォルダパスの取得
        /// </summary>
        /// <returns>デモフォルダパス</returns>
        public static string GetDemoFolderPath()
        {
            // The demo folder sits beside the per-camera folders under Camera; a GUID string holds
            // only hex digits and hyphens, so it can never collide with the name demo.
            return Path.Combine(Path.Combine(ApplicationInfo.DataFolderPath, FOLDER_NAME_CAMERA), DEMO_FOLDER_NAME);
        }

        /// <summary>
        /// 最新画像ファイルパスの取得
        /// </summary>
        /// <param name="networkCameraId">カメラGUID</param>
        /// <returns>最新画像ファイルパス</returns>
        public static string GetNowImageFilePath(Guid networkCameraId)
        {
            // Each file getter appends one fixed name to the per-camera folder, so all files for a
            // camera live together, e.g. DataFolderPath\Camera\{Id}\Now.jpg next to Dio.jpg and
            // Error.jpg.
            return Path.Combine(GetFolderPath(networkCameraId), IMAGE_FILE_NAME_NOW_IMAGE);
        }

        /// <summary>
        /// 最新画像ファイルパスの取得
        /// </summary>
        /// <param name="networkCamera">カメラ情報</param>
        /// <returns>最新画像ファイルパス</returns>
        public static string GetNowImageFilePath(TALTEREL.ProjectorInformation.NetworkCameraInfo networkCamera)
        {
            return GetNowImageFilePath(networkCamera.Id);
        }

        /// <summary>
        /// 比較画像ファイルパスの取得
        /// </summary>
        /// <param name="networkCameraId">カメラGUID</param>
        /// <returns>比較画像ファイルパス</returns>
        public static string GetDioImageFilePath(Guid networkCameraId)
        {
            return Path.Combine(GetFolderPath(networkCameraId), IMAGE_FILE_NAME_DIO_IMAGE);
        }

        /// <summary>
        /// 比較画像ファイルパスの取得
        /// </summary>
        /// <param name="networkCamera">カメラ情報</param>
        /// <returns>比較画像ファイルパス</returns>
        public static string GetDioImageFilePath(TALTEREL.ProjectorInformation.NetworkCameraInfo networkCamera)
        {
            return GetDioImageFilePath(networkCamera.Id);
        }

        /// <summary>
        /// エラー画像ファイルパスの取得
        /// </summary>
        /// <param name="networkCameraId">カメラGUID</param>
        /// <returns>エラー画像ファイルパス</returns>
        public static string GetErrorImageFilePath(Guid networkCameraId)
        {
            return Path.Combine(GetFolderPath(networkCameraId), IMAGE_FILE_NAME_ERROR_IMAGE);
        }

        /// <summary>
        /// エラー画像ファイルパスの取得
        /// </summary>
        /// <param name="networkCamera">カメラ情報</param>
        /// <returns>エラー画像ファイルパス</returns>
        public static string GetErrorImageFilePath(TALTEREL.ProjectorInformation.NetworkCameraInfo networkCamera)
        {
            return GetErrorImageFilePath(networkCamera.Id);
        }

        /// <summary>
        /// 動体検知結果ファイルパスの取得
        /// </summary>
        /// <param name="networkCameraId">カメラGUID</param>
        /// <returns>動体検知結果ファイルパス</returns>
        public static string GetDioResultFilePath(Guid networkCameraId)
        {
            return Path.Combine(GetFolderPath(networkCameraId), FILE_NAME_DIO_RESULT);
        }

        /// <summary>
        /// 動体検知結果ファイルパスの取得
        /// </summary>
        /// <param name="networkCamera">カメラ情報</param>
        /// <returns>動体検知結果ファイルパス</returns>
        public static string GetDioResultFilePath(TALTEREL.ProjectorInformation.NetworkCameraInfo networkCamera)
        {
            return GetDioResultFilePath(networkCamera.Id);
        }

        /// <summary>
        /// ポップアップエラー画像ファイルパスの取得
        /// </summary>
        /// <param name="networkCameraId">カメラGUID</param>
        /// <returns>ポップアップエラー画像ファイルパス</returns>
        public static string GetErrorPopupImageFilePath(Guid networkCameraId)
        {
            // The popup error image and the popup result XML have names distinct from Error.jpg
            // and DioResult.xml, so both kinds of detection output can coexist in the same camera
            // folder.
            return Path.Combine(GetFolderPath(networkCameraId), IMAGE_FILE_NAME_ERROR_POPUP_IMAGE);
        }

        /// <summary>
        /// ポップアップエラー画像ファイルパスの取得
        /// </summary>
        /// <param name="networkCamera">カメラ情報</param>
        /// <returns>ポップアップエラー画像ファイルパス</returns>
        public static string GetErrorPopupImageFilePath(TALTEREL.ProjectorInformation.NetworkCameraInfo networkCamera)
        {
            return GetErrorPopupImageFilePath(networkCamera.Id);
        }

        /// <summary>
        /// ポップアップ動体検知結果ファイルパスの取得
        /// </summary>
        /// <param name="networkCameraId">カメラGUID</param>
        /// <returns>ポップアップ動体検知結果ファイルパス</returns>
        public static string GetDioPopupResultFilePath(Guid networkCameraId)
        {
            return Path.Combine(GetFolderPath(networkCameraId), FILE_NAME_DIO_POPUP_RESULT);
        }

        /// <summary>
        /// ポップアップ動体検知結果ファイルパスの取得
        /// </summary>
        /// <param name="networkCamera">カメラ情報</param>
        /// <returns>ポップアップ動体検知結果ファイルパス</returns>
        public static string GetDioPopupResultFilePath(TALTEREL.ProjectorInformation.NetworkCameraInfo networkCamera)
        {
            return GetDioPopupResultFilePath(networkCamera.Id);
        }
    }
}
