/*
 * Turns the six-character error code of one projector into a colon-separated list of localized
 * messages. Convert passes the stored projector to convertErrorInfo, which reads each character
 * position through getErrorKind. That helper maps '2' to Error, '1' to Warning and anything else
 * to Normal. The positions are grouped into lamp, filter, temperature and other categories, and
 * the lamp result can also be raised by the configured remaining-lamp-time thresholds. Only
 * categories that are not Normal produce a message, and a code of the wrong length yields "---".
 */
using System;
using System.Collections.Generic;
using System.Text;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    public class ErrorStatusStringConverter : IStringConverter
    {
        /// <summary>
        /// Severity ladder shared by every category: Error outranks Warning, which outranks Normal.
        /// The enum member name is also used as the suffix of the resource key.
        /// </summary>
        private enum ErrorKind
        {
            Normal,
            Warning,
            Error
        }

        private ClsProjectorInfo _projInfo;
        /// <summary>
        /// Expected length of ErrorInfo, one character per position, indexes 0 through 5.
        /// </summary>
        private const int ERROR_INFO_LENGTH = 6;

        public ErrorStatusStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            return this.convertErrorInfo(_projInfo);
        }

        #endregion

        /// <summary>
        /// エラー情報を表す文字列への変換
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        /// <returns>エラー文字列</returns>
        private string convertErrorInfo(ClsProjectorInfo projInfo)
        {
            // Any other length, including an empty code, returns "---" before indexing, so
            // errorInfo[5] and the other reads below always stay in range.
            string errorInfo = projInfo.ErrorInfo;
            if (ERROR_INFO_LENGTH != errorInfo.Length)
            {
                return "---";
            }

            // Position 1 feeds the lamp, 4 the filter and 2 the temperature; positions 0, 3 and 5
            // are merged by getOtherErrorKind.
            ErrorKind lampErrorKind = getLampErrorKind(errorInfo[1], projInfo);
            ErrorKind filterErrorKind = getErrorKind(errorInfo[4]);
            ErrorKind temperatureErrorKind = getErrorKind(errorInfo[2]);
            ErrorKind otherErrorKind = getOtherErrorKind(errorInfo);

            // Messages are appended in the fixed order lamp, filter, temperature, other. Example:
            // "001020" has '1' at index 2 (temperature Warning) and '2' at index 4 (filter Error).
            // If neither lamp-time check fires, the result is the FilterError.Error text, a colon,
            // then the TemperatureError.Warning text.
            List<string> list = new List<string>();
            if (ErrorKind.Normal != lampErrorKind)
            {
                // The resource key is the category prefix plus the enum name, for example
                // "LampError.Warning".
                string str = ClsZendaRa.GetString(string.Format("LampError.{0}", lampErrorKind));
                list.Add(str);
            }

            if (ErrorKind.Normal != filterErrorKind)
            {
                string str = ClsZendaRa.GetString(string.Format("FilterError.{0}", filterErrorKind));
                list.Add(str);
            }

            if (ErrorKind.Normal != temperatureErrorKind)
            {
                string str = ClsZendaRa.GetString(string.Format("TemperatureError.{0}", temperatureErrorKind));
                list.Add(str);
            }

            if (ErrorKind.Normal != otherErrorKind)
            {
                string str = ClsZendaRa.GetString(string.Format("OtherError.{0}", otherErrorKind));
                list.Add(str);
            }

            if (0 != list.Count)
            {
                return string.Join(":", list.ToArray());
            }

            // Reached when every category is Normal, for example "000000" with no lamp-time alarm,
            // so the caller gets an empty string rather than "---".
            return string.Empty;
        }

        /// <summary>
        /// エラー文字から、該当のエラー度（Error/Warning/Normal）を取り出す
        /// </summary>
        /// <param name="error">エラーを表す文字一文字</param>
        /// <returns>該当するエラー度（Error/Warning/Normal）</returns>
        private ErrorKind getErrorKind(char error)
        {
            // Only these two characters carry a severity; '0', '3', letters and any other
            // character fall through to Normal.
            const char ERROR_CHARACTOR = '2';
            const char WARNING_CHARACTOR = '1';

            ErrorKind errorKind = ErrorKind.Normal;

            if (ERROR_CHARACTOR == error)
            {
               errorKind = ErrorKind.Error;
            }
            else if (WARNING_CHARACTOR == error)
            {
                errorKind = ErrorKind.Warning;
            }

            return errorKind;
        }

        /// <summary>
        /// ランプエラー文字から、該当のエラー度（Error/Warning/Normal）を取り出す
        /// </summary>
        /// <param name="error">エラーを表す文字一文字</param>
        /// <param name="projInfo">プロジェクタ情報</param>
        /// <returns>該当するエラー度（Error/Warning/Normal）</returns>
        private ErrorKind getLampErrorKind(char error, ClsProjectorInfo projInfo)
        {
            // Starts from the severity encoded in the code character; the remaining-time checks
            // below can only raise it.
            ErrorKind errorKind = this.getErrorKind(error);

            // ランプ時間チェック（エラー）
            int errorTime = 0;
            // The threshold is read from application configuration. When it is unset, empty or not
            // an integer, the time check is skipped and counts as false.
            bool isCheckError = !string.IsNullOrEmpty(ClsAppConfig.LampRemainTimeError) && Int32.TryParse(ClsAppConfig.LampRemainTimeError, out errorTime);

            int warningTime = 0;
            bool isCheckWarning = !string.IsNullOrEmpty(ClsAppConfig.LampRemainTimeWarning) && Int32.TryParse(ClsAppConfig.LampRemainTimeWarning, out warningTime);

            // CheckLampRemainTime is called once for each usable threshold, with that threshold
            // and the projector.
            var isLampRemainTimeError = isCheckError ? ClsBRIRORENMisc.CheckLampRemainTime(errorTime, projInfo) : false;
            var isLampRemainTimeWarning = isCheckWarning ? ClsBRIRORENMisc.CheckLampRemainTime(warningTime, projInfo) : false;

            ErrorKind returnKind = ErrorKind.Normal;
            // Error is chosen if either the code or the error-time check says so; only otherwise
            // can the code or the warning-time check give Warning. The non-short-circuit | just
            // combines two already computed booleans. Example: code '1' with the error-time check
            // true yields Error.
            if (ErrorKind.Error == errorKind | isLampRemainTimeError)
            {
                returnKind = ErrorKind.Error;
            }
            else if (ErrorKind.Warning == errorKind | isLampRemainTimeWarning)
            {
                returnKind = ErrorKind.Warning;
            }
            return returnKind;
        }

        /// <summary>
        /// その他エラー文字から、該当のエラー度（Error/Warning/Normal）を取り出す
        /// </summary>
        /// <param name="errorStr">エラー情報文字列</param>
        /// <returns>該当するエラー度（Error/Warning/Normal）</returns>
        private ErrorKind getOtherErrorKind(string errorStr)
        {
            // Takes the worst of the three positions: any Error gives Error, otherwise any Warning
            // gives Warning. Example: '1' at index 0 and '2' at index 5 gives Error.
            ErrorKind fan = this.getErrorKind(errorStr[0]);
            ErrorKind temperatureSensor = this.getErrorKind(errorStr[3]);
            ErrorKind defectiveFeedback = this.getErrorKind(errorStr[5]);

            ErrorKind errorKind = ErrorKind.Normal;
            if (ErrorKind.Error == fan || ErrorKind.Error == temperatureSensor || ErrorKind.Error == defectiveFeedback)
            {
                errorKind = ErrorKind.Error;
            }
            else if (ErrorKind.Warning == fan || ErrorKind.Warning == temperatureSensor || ErrorKind.Warning == defectiveFeedback)
            {
                errorKind = ErrorKind.Warning;
            }

            return errorKind;
        }
    }
}
