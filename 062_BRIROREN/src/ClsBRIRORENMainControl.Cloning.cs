/*
 * Gathers the delegate types and tree-image enums that the main control uses for UI updates, plus
 * helpers for clone files. The clone part has three pieces: a list of supported extensions, a
 * reader that pulls model information from a fixed 24-byte region of a clone file, and an MD5 hex
 * helper. CheckDecryptDataCloning fills a CloningDataModelInfo step by step inside one try block.
 * Because every exception is swallowed, a failure leaves the caller with whichever fields were set
 * before the error. Two small holder classes carry import/export state and device connection
 * details.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using Privatra.Windows.Forms;
using SignageDataManager;
using TelopDataManager;
using SyvaLin;
using ValroLor;
using SydaLin;
using System.Security.Cryptography;
using BRIRORENProjectorProfile;
using NamedPipe;
using System.ComponentModel;
using Ionic.Zip;
using TALTEREL.Resource;

namespace BRIROREN
{
    /// <summary>
    /// メイン画面ビジネスロジック
    /// </summary>
    public partial class ClsBRIRORENMainControl
    {
        #region delegate
        /// <summary>
        /// ステータスバー更新用
        /// </summary>
        /// <param name="labelInfo"></param>
        public delegate void SetStatusLabelInvoke(string labelInfo);

        /// <summary>
        /// プログレスバー使用可否
        /// </summary>
        /// <param name="enabled">true:使用 flase:未使用</param>
        /// <param name="projCount">プロジェクター台数</param>
        public delegate void SetStatusProgressEnableInvoke(bool enabled, int projCount);
        /// <summary>
        /// プログレスバー進捗用
        /// </summary>
        public delegate void UpdateProgressInvoke();


        /// <summary>
        /// 異常時のプロジェクタ表示アイコン設定用デリゲート
        /// </summary>
        /// <param name="index">アイコンパス</param>
        public delegate void ChangeBrightnessControlIconInvoke(string index, bool isError);


        /// <summary>
        /// Tree画像種別取得
        /// </summary>
        public enum EnuTreeImageIndex : int
        {
            /// <summary>
            /// Every member has an explicit value, running without gaps from 0 to 36. Any code that
            /// casts this enum to int gets these numbers, so inserting or renumbering a member
            /// changes the integer of every member that depends on it.
            /// </summary>
            GROUP_ROOT = 0,                                    // グループ（ルート）
            GROUP = 1,                                         // グループ（子）
            KEYWORD_ROOT = 2,                                  // キーワード（ルート）
            KEYWORD = 3,                                       // キーワード（子）
            PROJECTOR = 4,                                     // プロジェクタ 通常
            GROUP_ERROR = 5,                                   // グループ（エラー）     
            GROUP_WARNING = 6,                                 // グループ（注意）    
            PROJECTOR_ERROR = 7,                               // プロジェクタ エラー
            PROJECTOR_WARNING = 8,                             // プロジェクタ 注意  
            BRIGHTNESSCONTROL_ROOT = 9,                        // 調光リスト（ルート）                           
            BRIGHTNESSCONTROL = 10,                            // 調光リスト
            BRIGHTNESSCONTROL_ERROR = 11,                      // 調光リスト エラー
            BRIGHTNESSCONTROL_WARNING = 12,                    // 調光リスト 注意
            SCHEDULE = 13,                                     // スケジュール
            SCHEDULE_ERROR = 14,                               // スケジュール エラー
            SCHEDULE_WARNING = 15,                             // スケジュール 注意
            INFOLITE = 16,                                     // INFOLITE
            INFOLITE_ERROR = 17,                               // INFOLITE エラー
            INFOLITE_WARNING = 18,                             // INFOLITE 注意
            FLATPANEL = 19,                                    // フラットパネル
            FLATPANEL_ERROR = 20,                              // フラットパネル エラー
            FLATPANEL_WARNING = 21,                            // フラットパネル 注意
            FLATPANEL_PROJECTOR = 22,                          // フラットパネル プロジェクター
            FLATPANEL_PROJECTOR_ERROR = 23,                    // フラットパネル プロジェクター エラー
            FLATPANEL_PROJECTOR_WARNING = 24,                  // フラットパネル プロジェクター 注意
            PROJECTOR_INFORMATION = 25,                      // プロジェクター 情報
            FLATPANEL_INFORMATION = 26,                      // フラットパネル 情報
            INFOLITE_INFORMATION = 27,                      // INFOLITE 情報
            GROUP_INFORMATION = 28, // グループ　情報
            FLATPANEL_PROJECTOR_INFORMATION = 29,                  // フラットパネル プロジェクター 情報            
            CAMERA = 30,                                       // カメラ
            CAMERA_DIO = 31,                                   // カメラ DIO
            DIGITALLINK = 32,                                  // DIGITAL LINK
            CAMERA2 = 33,                                      // カメラ2
            CAMERA2_WARNING = 34,                              // カメラ2 注意
            CAMERA2_ERROR = 35,                                // カメラ2 エラー
            CAMERA2_DIO = 36,                                  // カメラ2 DIO
        }
        /// <summary>
        /// Status
        /// </summary>
        private enum EnuTreeImageInfo : int
        {
            /// <summary>
            /// Four status levels, numbered 0 to 3 with no gaps.
            /// </summary>
            NORMAL = 0,
            WARNING = 1,
            ERROR = 2,
            INFO = 3,
        }

        #region 項目更新用

        /// <summary>
        /// プロジェクター項目更新用
        /// </summary>
        /// <param name="projInfo"></param>
        public delegate void UpdateTreeImageInvoke(ClsProjectorInfo projInfo);

        /// <summary>
        /// プロジェクター項目更新用
        /// </summary>
        /// <param name="projInfo"></param>
        public delegate void UpdateBRIRORENProjNameInvoke(ClsProjectorInfo projInfo);

        /// <summary>
        /// プロジェクター項目更新用/
        /// </summary>
        /// <param name="lstProjInfo"></param>
        public delegate void UpdateTreeInfoInvoke(List<ClsProjectorInfo> lstProjInfo);
        #endregion

        #region 各種画面情報更新用デリゲート
        /// <summary>
        /// 各種画面情報更新用デリゲート
        /// </summary>
        /// <param name="errorInfo"></param>
        public delegate void AddProjErrInfoInvoke(ClsErrorProjectorInfo errorInfo);
        #endregion

        #region 画面終了時のファイナライズ用delegate
        /// <summary>
        /// 画面終了時のファイナライズ用
        /// </summary>
        public delegate void ApplicationFinalizeInvoke();
        #endregion

        /// <summary>
        ///  PCTログ更新用
        ///  
        /// </summary>
        /// <param name="projName"></param>
        /// <param name="commandName"></param>
        /// <param name="success"></param>
        /// <param name="isSupport"></param>
        /// <param name="message"></param>
        public delegate void AddBRIRORENLogInvoke(string projName, string commandName, bool success, bool isSupport , string message);

        #endregion
        #region クローン機能

        /// <summary>
        /// クローン対応ファイル拡張子一覧取得
        /// </summary>
        /// <returns></returns>
        public static string[] GetSupportCloningFileExtensionList()
        {
            // A new one-element array is built on each call, so a caller that changes the returned
            // array does not affect later callers.
            return new List<string>(){".cdf"}.ToArray();
        }      

        /// <summary>
        /// クローン対象ファイル情報取得
        /// </summary>
        /// <param name="filePath">ファイルパス一覧</param>
        /// <returns>型式情報</returns>
        public CloningDataModelInfo CheckDecryptDataCloning(List<string> filePath)
        {
            // The object is created before the try block so that it can still be returned when
            // reading or parsing throws. In that case its fields keep whatever had been assigned
            // up to the failure.
            CloningDataModelInfo dataModelInfo = new CloningDataModelInfo();

            try
            {
                // Only the first path in the list is read. An empty list throws
                // ArgumentOutOfRangeException here, the catch swallows it, and an unfilled
                // CloningDataModelInfo is returned.
                using (FileStream stream = new FileStream(filePath[0], FileMode.Open, FileAccess.Read))
                {

                    // A zero-length file returns the empty info without allocating a buffer.
                    if (stream.Length == 0)
                    {
                        stream.Close();
                        return dataModelInfo;
                    }

                    // The whole file is loaded into memory even though only 24 bytes are used
                    // below.
                    byte[] data = new byte[stream.Length];
                    stream.Read(data, 0, data.Length);
                    stream.Close();

                    // Bytes 84 through 107 are copied out. A file shorter than 108 bytes makes
                    // Array.Copy throw, which ends in the catch with no fields set.
                    byte[] modelData = new byte[24];
                    Array.Copy(data, 84, modelData, 0, 24);

                    // The 24 bytes are decoded as Shift_JIS. Multibyte characters can make the
                    // string shorter than 24 chars, and if it falls under 10 chars the Substring
                    // below throws.
                    string modelString = Encoding.GetEncoding("shift_jis").GetString(modelData);
                    string id = modelString.Substring(0, 10);
                    // Everything after the first 10 chars becomes the model name, with every NUL
                    // character removed wherever it sits, so padding at the end disappears.
                    string modelName = modelString.Substring(10, modelString.Length - 10).Replace("\0", "");

                    // Substring(0, 10) always yields exactly 10 chars, so this check does not skip
                    // anything once that call has succeeded.
                    if (id != string.Empty)
                    {
                        // The 10-char id is only used when it splits into exactly three parts. For
                        // example, "AB:C:DEFGH" gives ModelID "AB", DerivedInfo "C" and
                        // ResolutionInfo "DEFGH". Any other count of ':' separators leaves those
                        // three fields unset.
                        string[] model = id.Split(':');
                        if (model.Length == 3)
                        {
                            dataModelInfo.ModelID = model[0];
                            dataModelInfo.DerivedInfo = model[1];
                            dataModelInfo.ResolutionInfo = model[2];
                        }
                    }

                    // ModelName is assigned before the suffix check. If the name is empty, the
                    // next Substring uses index -1 and throws, so ModelName is set but
                    // BaseModelName is not.
                    dataModelInfo.ModelName = modelName;
                    //ベースモデル名求める。このままだとＮ機種のみ以外はフルモデル名と変わらないので切る判断が必要
                    string suffix = modelName.Substring(modelName.Length - 1, 1);
                    // The last character is compared by string equality against each entry of
                    // _suffixNum, and the loop stops at the first match.
                    bool isSuffixNumber = false;
                    for (int i = 0; i < _suffixNum.Length; i++)
                    {
                        if (suffix == _suffixNum[i])
                        {
                            isSuffixNumber = true;
                            break;
                        }
                    }
                    // BaseModelName defaults to the full name and is shortened by one character
                    // only when that last character matched. For a name "XY" plus a matching
                    // suffix "s", the base name becomes "XY".
                    dataModelInfo.BaseModelName = modelName;
                    if (isSuffixNumber)
                    {
                        dataModelInfo.BaseModelName = modelName.Substring(0, modelName.Length - 1);
                    }
                    
                }
            }
            catch (Exception)
            {
            }
            return dataModelInfo;
        }

        /// <summary>
        /// md5暗号化
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private string md5Encrypt(string key)
        {
            string encryptStr = String.Empty;
            // ASCII encoding turns every non-ASCII character into '?', so keys that differ only in
            // such characters produce the same hash.
            byte[] data = System.Text.Encoding.ASCII.GetBytes(key);

            using (MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider())
            {
                byte[] byt = md5.ComputeHash(data);

                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                foreach (byte b in byt)
                {
                    // "X2" writes each byte as two uppercase hex digits, so the 16-byte digest
                    // always becomes a 32-character string.
                    sb.Append(b.ToString("X2"));
                }
                encryptStr = sb.ToString();
            }
            return encryptStr;

        }
        #endregion




        /// <summary>
        /// A plain field holder that bundles a path, its progress dialog, a result flag and a
        /// message.
        /// </summary>
        public class ImportExportData
        {
            public string Path;
            public SimpleProgressForm ProgressDialog;
            public bool Result;
            public string Message;
        }

        /// <summary>
        /// Groups what is needed to reach one device. The port is kept as a string, so callers must
        /// parse it before using it as a number.
        /// </summary>
        public class DeviceInfo {
            public string IPAddress { get; set; }
            public string Name { get; set; }
            public string User { get; set; }
            public string Password { get; set; }
            public string ModelName { get; set; }
            public string Category { get; set; }
            public string PortNo { get; set; }
        }
    }
}
