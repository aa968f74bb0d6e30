/*
 * Builds file paths for remote preview data without creating any folder or file. Everything sits
 * under DataFolderPath\RemotePreview, in one folder per id named by the Guid's string form, plus a
 * sibling demo folder. The projector image Now.jpg and the network camera files Dio.jpg, Error.jpg
 * and DioResult.xml all use that per-id folder scheme, and each overload taking an object only
 * forwards its Id to the Guid version.
 */
using System;
using System.IO;
using TALTEREL.ProjectorInformation;
using TALTEREL.DataAccesser;
using System.Xml.Serialization;

namespace TALTEREL.Controller
{
    /// <summary>
    /// リモートプレビュー画像情報ファイルアクセスクラス
    /// </summary>
    public static class RemotePreviewImageDefinition
    {
        /// <summary>
        /// リモートプレビュー画像格納フォルダ名
        /// </summary>
        public static readonly string FOLDER_NAME_PREVIEW = "RemotePreview";
        /// <summary>
        /// デモモードフォルダ名
        /// </summary>
        private static readonly string DEMO_FOLDER_NAME = "demo";
        /// <summary>
        /// DIO画像ファイル名
        /// </summary>
        public static readonly string IMAGE_FILE_NAME_DIO_IMAGE = "Dio.jpg";
        /// <summary>
        /// AverageBrightness失敗画像ファイル名
        /// </summary>
        public static readonly string IMAGE_FILE_NAME_ERROR_IMAGE = "Error.jpg";
        /// <summary>
        /// 現在画像ファイル名
        /// </summary>
        public static readonly string IMAGE_FILE_NAME_NOW_IMAGE = "Now.jpg";
        /// <summary>
        /// 結果ファイル名
        /// </summary>
        public static readonly string FILE_NAME_DIO_RESULT = "DioResult.xml";

        /// <summary>
        /// リモートプレビュー画像経路を取得
        /// </summary>
        public static string GetFolderPath( DeviceInfoBase device )
        {
            // A null device throws NullReferenceException when Id is read; the same holds for
            // every object overload below.
            return GetFolderPath( device.Id );
        }
        /// <summary>
        /// リモートプレビュー画像経路を取得
        /// </summary>
        public static string GetFolderPath( Guid deviceId )
        {
            // Guid.ToString() gives the 36-character hyphenated form, so each id maps to one
            // folder of that name under RemotePreview.
            return Path.Combine( Path.Combine( ApplicationInfo.DataFolderPath, FOLDER_NAME_PREVIEW ), deviceId.ToString() );
        }
        /// <summary>
        /// デモフォルダ経路を取得
        /// </summary>
        public static string GetDemoFolderPath()
        {
            // The demo folder sits beside the per-id folders under the same RemotePreview parent.
            return Path.Combine( Path.Combine( ApplicationInfo.DataFolderPath, FOLDER_NAME_PREVIEW ), DEMO_FOLDER_NAME );
        }
        /// <summary>
        /// 現在画像経路を取得
        /// </summary>
        public static string GetNowImageFilePath( Guid deviceId )
        {
            return Path.Combine( GetFolderPath( deviceId ), IMAGE_FILE_NAME_NOW_IMAGE );
        }
        /// <summary>
        /// 現在画像経路を取得
        /// </summary>
        public static string GetNowImageFilePath( DeviceInfoBase device )
        {
            return GetNowImageFilePath( device.Id );
        }


        /// <summary>
        /// DIO画像経路を取得
        /// </summary>
        public static string GetDioImageFilePath( Guid networkCameraId )
        {
            // Camera ids go through the same GetFolderPath as device ids, so a camera's DIO image,
            // error image and result file share one folder.
            return Path.Combine( GetFolderPath( networkCameraId ), IMAGE_FILE_NAME_DIO_IMAGE );
        }
        /// <summary>
        /// DIO画像経路を取得
        /// </summary>
        public static string GetDioImageFilePath( NetworkCameraInfo networkCamera )
        {
            return GetDioImageFilePath( networkCamera.Id );
        }

        /// <summary>
        /// エラー画像経路を取得
        /// </summary>
        public static string GetErrorImageFilePath( Guid networkCameraId )
        {
            return Path.Combine( GetFolderPath( networkCameraId ), IMAGE_FILE_NAME_ERROR_IMAGE );
        }
        /// <summary>
        /// エラー画像経路を取得
        /// </summary>
        public static string GetErrorImageFilePath( NetworkCameraInfo networkCamera )
        {
            return GetErrorImageFilePath( networkCamera.Id );
        }

        /// <summary>
        /// DIO結果ファイル経路を取得
        /// </summary>
        public static string GetDioResultFilePath( Guid networkCameraId )
        {
            return Path.Combine( GetFolderPath( networkCameraId ), FILE_NAME_DIO_RESULT );
        }
        /// <summary>
        /// DIO結果ファイル経路を取得
        /// </summary>
        public static string GetDioResultFilePath( NetworkCameraInfo networkCamera )
        {
            return GetDioResultFilePath( networkCamera.Id );
        }
    }
}
