/*
 * Builds the small icon bitmaps shown in the status cells of a DataGridView: a projector status
 * strip, a camera icon and a LAN preview icon, each one icon high. GetProjectorStatusImage picks
 * icons from the projector's info status, power, AV mute and error state. For the error part it
 * calls GetErrorStatusImage, which packs a six-character error status into four slots and draws
 * one icon per non-blank slot. The icons come from two ImageLists that must be filled before any
 * drawing method runs. Each method returns a new Bitmap for the caller to place in a cell.
 */
using BRIROREN.Properties;
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace BRIROREN.Controls
{
    /// <summary>
    /// 最終保管データ画面用のDataGridViewクラス。
    /// </summary>
    public class LastMemoryDataGridView : DataGridView
    {
        /// <summary>
        /// ステータス画像の横のサイズ
        /// </summary>
        private const int STATUS_IMAGE_WIDTH = 24;

        /// <summary>
        /// ステータス画像の横の最大値
        /// </summary>
        private const int STATUS_IMAGE_WIDTH_MAX = 168;

        /// <summary>
        /// エラー画像の横の最大値
        /// </summary>
        private const int ERROR_IMAGE_WIDTH_MAX = 96;

        /// <summary>
        /// エラーステータスの桁数
        /// </summary>
        private const int ERROR_STATUS_LENGTH = 6;

        /// <summary>
        /// 表示するエラー情報の桁数
        /// </summary>
        private const int ERROR_INFO_LENGTH = 4;

        /// <summary>
        /// 警告画像のインデックス
        /// </summary>
        private const int WARNING_INDEX = 4;

        /// <summary>
        /// PCTのデータコントロール
        /// </summary>
        protected ClsBRIRORENDataControl _brirorenDataControl = ClsBRIRORENDataControl.GetInstance();

        /// <summary>
        /// ステータス画像を保持するImageList
        /// </summary>
        private ImageList _projStatusImageList = new ImageList();

        /// <summary>
        /// エラーステータス画像を保持するImageList
        /// </summary>
        private ImageList _errStatusImageList = new ImageList();

        /// <summary>
        /// ステータス画像を保持するImageList取得・設定。
        /// </summary>
        public ImageList ProjStatusImageList
        {
            // The camera and LAN preview cells read fixed indices 15 to 18 from this list, and the
            // projector cell uses indices returned by ClsBRIRORENMisc, so a replacement list must
            // keep that layout.
            get { return _projStatusImageList; }
            set { _projStatusImageList = value; }
        }

        /// <summary>
        /// エラーステータス画像を保持するImageList取得・設定。
        /// </summary>
        public ImageList ErrStatusImageList
        {
            // GetErrorStatusImage expects error icons for the four slots at indices 0 to 3, the
            // matching warning icons at 4 to 7 and a single maintenance icon at 8.
            get { return _errStatusImageList; }
            set { _errStatusImageList = value; }
        }

        /// <summary>
        /// 初期化処理
        /// </summary>
        public void Init()
        {
            // Leaves the grid with no columns, so the caller can rebuild them from scratch.
            ColumnCount = 0;
            Columns.Clear();
        }

        /// <summary>
        /// 投影状態画像を取得
        /// </summary>
        /// <param name="projInfo">プロジェクター情報</param>
        /// <param name="columnsSize">状態列のサイズ</param>
        /// <returns>投影状態画像</returns>
        protected Bitmap GetProjectorStatusImage(ClsProjectorInfo projInfo, int columnsSize)
        {
            // The bitmap spans the whole column width and is one icon (24 px) high; anything not
            // drawn on stays transparent.
            Bitmap image = new Bitmap(columnsSize, STATUS_IMAGE_WIDTH);

            using (Graphics g = Graphics.FromImage(image))
            {
                Bitmap errImage = null;
                g.SmoothingMode = SmoothingMode.HighSpeed;
                EnuInfoStatus info = projInfo.InfoStatus;

                switch (info)
                {
                    case EnuInfoStatus.OK:
                        // With no power information, the other icons are skipped and only the
                        // no-information icon is drawn.
                        if (projInfo.PowerInfo == EnmPowerInfos.NO_INFO)
                        {
                            g.DrawImage(_projStatusImageList.Images[ClsBRIRORENMisc.GetNoInformationImageIndex()], 0, 0);
                        }
                        else
                        {
                            // Power icon at x = 0, AV mute icon right after it at x = 24.
                            g.DrawImage(_projStatusImageList.Images[ClsBRIRORENMisc.GetPowerStatusImageIndex(projInfo.PowerInfo)], 0, 0);
                            g.DrawImage(_projStatusImageList.Images[ClsBRIRORENMisc.GetAVMuteStatusImageIndex(projInfo.AVMuteInfo)], STATUS_IMAGE_WIDTH, 0);

                            errImage = this.GetErrorStatusImage(projInfo.ErrorInfo, projInfo);
                            // The error strip starts at x = 52, leaving a small gap after the AV
                            // mute icon; a null strip (error status not six characters) is
                            // replaced by the no-information icon.
                            g.DrawImage(errImage != null ? errImage : _projStatusImageList.Images[ClsBRIRORENMisc.GetNoInformationImageIndex()], 52, 0);
                        }
                        break;

                    case EnuInfoStatus.NETWORK_ERROR:
                        g.DrawImage(_projStatusImageList.Images[ClsBRIRORENMisc.GetNetworkErrorImageIndex()], 0, 0);
                        break;

                    case EnuInfoStatus.MODEL_DIFFERENT:
                        g.DrawImage(_projStatusImageList.Images[ClsBRIRORENMisc.GetModelDifferentImageIndex()], 0, 0);
                        break;

                    case EnuInfoStatus.AUTHENTICATION_ERROR:
                        // Authentication errors share the network error icon.
                        g.DrawImage(_projStatusImageList.Images[ClsBRIRORENMisc.GetNetworkErrorImageIndex()], 0, 0);
                        break;

                    default:
                        g.DrawImage(_projStatusImageList.Images[ClsBRIRORENMisc.GetNoInformationImageIndex()], 0, 0);
                        break;

                }

                //早期ライセンスの場合も[早期警告]欄は表示する
                var licenseInfos = _brirorenDataControl.GetLicenseStatusInfo();
                if (licenseInfos.Count > 0)
                {
                    DateTime noDateTime = new DateTime();
                    // A default DateTime means the date is unset, so the early warning icon is
                    // possible only when the first license entry has a start or an end date.
                    if ((licenseInfos[0].StartDate != noDateTime) || (licenseInfos[0].EndDate != noDateTime))
                    {
                        //早期警告対象機種かどうか見る。EWS有効機種対応かどうかで切り替える
                        if (ClsAppConfig.EWSServerSetting && projInfo.EWSRigistSupport)
                        {
                            // Right-aligned: for a 200 px column the icon is drawn at x = 200 - 26
                            // - 1 = 173, on top of anything already drawn there.
                            g.DrawImage(_projStatusImageList.Images[ClsBRIRORENMisc.GetEWSImageIndex(projInfo.EalyWarningStatus)], columnsSize - 26 - 1, 0);
                        }
                    }
                }

                g.Dispose();
            }

            return image;
        }

        /// <summary>
        /// カメラ状態画像を取得
        /// </summary>
        /// <param name="projInfo">プロジェクター情報</param>
        /// <param name="columnsSize">カラム幅</param>
        /// <returns>カメラ状態画像</returns>
        protected Bitmap GetCameraImage(ClsProjectorInfo projInfo, int columnsSize)
        {
            Bitmap image = new Bitmap(columnsSize, STATUS_IMAGE_WIDTH);

            using (Graphics g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                if ((projInfo.NetworkCameraIP != null) && (projInfo.NetworkCameraIP != string.Empty))
                {
                    // Centered for a 24 px icon: a 100 px column gives x = 50 - 12 = 38. Index 15
                    // means a camera IP is set, 16 means none.
                    g.DrawImage(_projStatusImageList.Images[15], columnsSize / 2 - 12, 0);
                }
                else
                {
                    g.DrawImage(_projStatusImageList.Images[16], columnsSize / 2 - 12, 0);
                }

                g.Dispose();
            }

            return image;
        }

        /// <summary>
        /// LAN_プレビュー状態画像を取得
        /// </summary>
        /// <param name="_dataControl">データコントロール</param>
        /// <param name="projInfo">プロジェクター情報</param>
        /// <param name="columnsSize">カラム幅</param>
        /// <returns>LAN_プレビュー状態画像</returns>
        protected Bitmap GetLANPreviewImage(ClsBRIRORENDataControl _dataControl, ClsProjectorInfo projInfo, int columnsSize)
        {
            Bitmap image = new Bitmap(columnsSize, STATUS_IMAGE_WIDTH);

            using (Graphics g = Graphics.FromImage(image))
            {
                g.SmoothingMode = SmoothingMode.HighSpeed;
                // With a data control, the model's PreviewSupport flag decides the icon; without
                // one, it is decided by whether a preview image is already held.
                if (_dataControl != null)
                {
                    ClsBRIRORENModelInfo modelInfo = _dataControl.ModelInfo.GetModelInfo(projInfo.ModelName);
                    // A model mismatch always shows the unavailable icon (18), whatever the model
                    // lookup returned.
                    if (projInfo.InfoStatus != EnuInfoStatus.MODEL_DIFFERENT)
                    {
                        if ((modelInfo != null) && (modelInfo.PreviewSupport == 1))
                        {
                            g.DrawImage(_projStatusImageList.Images[17], columnsSize / 2 - 12, 0);
                        }
                        else
                        {
                            g.DrawImage(_projStatusImageList.Images[18], columnsSize / 2 - 12, 0);
                        }
                    }
                    else
                    {
                        g.DrawImage(_projStatusImageList.Images[18], columnsSize / 2 - 12, 0);
                    }
                }
                else
                {
                    // Index 17 is drawn only when a LAN preview image exists, otherwise 18.
                    if (projInfo.LANPreviewImage != null)
                    {
                        g.DrawImage(_projStatusImageList.Images[17], columnsSize / 2 - 12, 0);
                    }
                    else
                    {
                        g.DrawImage(_projStatusImageList.Images[18], columnsSize / 2 - 12, 0);
                    }
                }
                g.Dispose();
            }

            return image;
        }


        /// <summary>
        /// エラーステータス画像を取得
        /// </summary>
        /// <param name="errorStatus">エラーステータス</param>
        /// <param name="projInfo">プロジェクター情報</param>
        /// <returns>エラーステータス画像</returns>
        protected Bitmap GetErrorStatusImage(string errorStatus, ClsProjectorInfo projInfo)
        {
            // Four icon slots of 24 px each fill the 96 px width exactly.
            Bitmap image = new Bitmap(ERROR_IMAGE_WIDTH_MAX, STATUS_IMAGE_WIDTH);

            using (Graphics g = Graphics.FromImage(image))
            {
                int x = 0;
                // Four slots, each '0' (blank), '1' (warning), '2' (error) or '3' (maintenance);
                // they map to image slots 0 to 3 when drawn.
                string errorInfo = "0000";
                const char ERR = '2';
                const char WAN = '1';
                const char MNT = '3';
                int lampRemainTimeError = 0;
                int lampRemainTimeWarning = 0;

                // Empty settings leave the threshold at 0; a non-numeric setting makes Int32.Parse
                // throw a FormatException.
                if (!String.IsNullOrEmpty(ClsAppConfig.LampRemainTimeError))
                {
                    lampRemainTimeError = Int32.Parse(ClsAppConfig.LampRemainTimeError);
                }

                if (!String.IsNullOrEmpty(ClsAppConfig.LampRemainTimeWarning))
                {
                    lampRemainTimeWarning = Int32.Parse(ClsAppConfig.LampRemainTimeWarning);
                }

                // A null status or one of any length other than six gives a null result, which the
                // caller replaces with the no-information icon.
                if ((errorStatus != null) && (errorStatus.Length == ERROR_STATUS_LENGTH))
                {
                    for (int i = 0; i < errorStatus.Length; i++)
                    {
                        switch (i)
                        {
                            case 0:
                            case 3:
                            case 5:
                                // Characters 0, 3 and 5 all feed slot 3 with priority error over
                                // warning over maintenance, so a weaker state never overwrites a
                                // stronger one already set.
                                if (errorStatus[i] == ERR)
                                {
                                    errorInfo = errorInfo.Substring(0, 3) + ERR;
                                }
                                else if (errorStatus[i] == WAN)
                                {
                                    if (errorInfo[3] != ERR)
                                    {
                                        errorInfo = errorInfo.Substring(0, 3) + WAN;
                                    }
                                }
                                else if (errorStatus[i] == MNT)
                                {
                                    if ((errorInfo[3] != ERR) && (errorInfo[3] != WAN))
                                    {
                                        errorInfo = errorInfo.Substring(0, 3) + MNT;
                                    }
                                }
                                break;

                            case 1:
                                // Slot 0 is set from character 1 or from the lamp remaining-time
                                // check against the error threshold first, then the warning
                                // threshold; if neither holds, the slot stays as it was.
                                if ((errorStatus[i] == ERR) ||
                                    ((projInfo != null) && (ClsBRIRORENMisc.CheckLampRemainTime(lampRemainTimeError, projInfo))))
                                {
                                    errorInfo = ERR + errorInfo.Substring(1, 3);
                                }
                                else if ((errorStatus[i] == WAN) ||
                                         ((projInfo != null) && (ClsBRIRORENMisc.CheckLampRemainTime(lampRemainTimeWarning, projInfo))))
                                {
                                    errorInfo = WAN + errorInfo.Substring(1, 3);
                                }
                                break;

                            case 2:
                                // Character 2 maps to slot 2; any value other than '2' or '1'
                                // leaves it blank.
                                if (errorStatus[i] == ERR)
                                {
                                    errorInfo = errorInfo.Substring(0, 2) + ERR + errorInfo.Substring(3, 1);
                                }
                                else if (errorStatus[i] == WAN)
                                {
                                    errorInfo = errorInfo.Substring(0, 2) + WAN + errorInfo.Substring(3, 1);
                                }
                                break;

                            case 4:
                                // Character 4 maps to slot 1 in the same way.
                                if (errorStatus[i] == ERR)
                                {
                                    errorInfo = errorInfo.Substring(0, 1) + ERR + errorInfo.Substring(2, 2);
                                }
                                else if (errorStatus[i] == WAN)
                                {
                                    errorInfo = errorInfo.Substring(0, 1) + WAN + errorInfo.Substring(2, 2);
                                }
                                break;
                        }
                    }

                    // Icons are packed left with no gaps for blank slots. Example: "102013"
                    // without lamp alerts gives "0121", drawing warning image 5 at x = 0, error
                    // image 2 at x = 24 and warning image 7 at x = 48.
                    for (int i = 0; i < ERROR_INFO_LENGTH; i++)
                    {
                        // With an empty error image list the result is a blank bitmap, not null.
                        if (_errStatusImageList.Images.Count == 0)
                        {
                            break;
                        }

                        if (errorInfo[i] == ERR)
                        {
                            g.DrawImage(_errStatusImageList.Images[i], x, 0);
                            x += STATUS_IMAGE_WIDTH;
                        }
                        else if (errorInfo[i] == WAN)
                        {
                            g.DrawImage(_errStatusImageList.Images[i + WARNING_INDEX], x, 0);
                            x += STATUS_IMAGE_WIDTH;
                        }
                        else if (errorInfo[i] == MNT)
                        {
                            // Maintenance uses one shared icon at index 8, whatever the slot; only
                            // slot 3 can hold this state.
                            g.DrawImage(_errStatusImageList.Images[8], x, 0);
                            x += STATUS_IMAGE_WIDTH;
                        }
                    }
                }
                else
                {
                    // Returning null here is what sends GetProjectorStatusImage to the
                    // no-information fallback.
                    image = null;
                }
                g.Dispose();
            }

            return image;
        }
    }
}
