/*
 * Builds the subject and body text of projector notification mails and wraps them, with sender,
 * enabled recipients, log file name, detection time and memo, in a NotificationMailContent. Three
 * entry points share one pattern: a general mail driven by the projector object's own status, a
 * mail driven by a supplied DeviceErrorStatus, and a remaining-capacity mail. Each body starts
 * from a resource template whose ${Name} and $(Name) placeholders are replaced one after another
 * through replaceKeyToValue, and an empty value removes the placeholder and its line break.
 * Section builders read the projector object given to the constructor and pass a running item
 * number through out parameters. Any exception while building a subject or body is logged and
 * turns that text into an empty string.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using TALTEREL.ProjectorInformation;
using TALTEREL.ModelInformation;
using TALTEREL.RemainingCapacityInfo;
using ErrorStatusType = TALTEREL.ProjectorInformation.ErrorType;

namespace TALTEREL.Controller.Notification.Mail
{
    class NotificationMailCreator
    {
	    #region 共通定数
	    /// <summary>
	    /// Two spaces lead section header lines and the device, fan and voltage rows; four spaces
	    /// lead each numbered detail and procedure line.
	    /// </summary>
	    const string INDENT_LEVEL1		= @"  ";
	    const string INDENT_LEVEL2		= @"    ";
	    /// <summary>
	    /// The markers are already regex-escaped because replaceKeyToValue joins header, name and
	    /// footer into a regular expression pattern. This pair matches placeholders written as
	    /// ${Name}, used here for multi-line sections and the remaining-capacity values.
	    /// </summary>
	    const string KEY_HEADER_FOR_STRINGS	= @"\$\{";
	    const string KEY_FOOTER_FOR_STRINGS	= @"\}";
	    /// <summary>
	    /// This pair matches placeholders written as $(Name), used for the single values: detection
	    /// time, memo, power status and terminal name.
	    /// </summary>
	    const string KEY_HEADER_FOR_WORD	= @"\$\(";
	    const string KEY_FOOTER_FOR_WORD	= @"\)";
	    /// <summary>
	    /// Placeholder names. Matching is case-insensitive, so the template may use any casing of
	    /// these names.
	    /// </summary>
	    const string KEY_DETECTION_DATE_TIME = @"DetectionDateTime";
	    const string KEY_POWER_STATUS			= @"PowerStatus";
	    const string KEY_ERROR_STATUS			= @"ErrorStatus";
	    const string KEY_SET_AND_LAMP_INFORMATION = @"SetAndLampInformation";
	    const string KEY_FAN_INFORMATION			= @"FanInformation";
	    const string KEY_TEMPERATURE_INFORMATION	= @"TemperatureInformation";
	    const string KEY_MEMO                    = @"Memo";
        const string KEY_TERMINAL_NAME           = @"TerminalName";
	    const string KEY_REMAINING_STATUS        = @"RemainingStatus";
	    const string KEY_REMAINING_CAPACITY      = @"RemainingCapacity";
	    #endregion

	    #region フィールド
        /// <summary>プロジェクターの情報</summary>
        private DeviceInfoBase _projectorInfo;
        /// <summary>
        /// Read once when the instance is created. Every resource string and culture lookup in this
        /// class goes through this captured object.
        /// </summary>
        private CommonResourceInfo _resourceInfo = TALTEREL.Resource.ResourceManager.Instance.ResourceInfo;
	    #endregion

	    #region コンストラクタ
	    /// <summary>
	    /// コンストラクタ
	    /// </summary>
	    /// <param name="info">プロジェクターの情報</param>
	    public NotificationMailCreator(DeviceInfoBase info)
	    {
		    // The projector object is kept by reference and read again on each build call. A mail
		    // therefore reflects the object's state at the moment a Create method runs, not at
		    // construction.
		    this._projectorInfo = info;
	    }
	    #endregion

	    #region パブリックメソッド
        /// <summary>
        /// Subject flags, error list and detection time all come from deviceErrorStatus rather than
        /// from the projector's own status. Lamp, fan, temperature and power details still come
        /// from the projector object.
        /// </summary>
        public NotificationMailContent CreateDeviceInfoMailContent(string systemLogFile, TALTEREL.Configuration.MailConfig config, DeviceErrorStatus deviceErrorStatus)
        {
            return new NotificationMailContent(this._projectorInfo
                    , this.getDeviceInfoSubjectString(deviceErrorStatus), this.getDeviceInfoBodyString(deviceErrorStatus, config.Memo)
                    , systemLogFile, config.FromAddress, config.GetEnableToAddressList()
                    , deviceErrorStatus.OccurredDateTime, config.Memo);
        }

	    /// <summary>
	    /// 通知汎用メールの内容を作成する
	    /// </summary>
	    /// <param name="systemLogFile">システムログファイル名称（null可）</param>
	    /// <param name="config">通知メール情報</param>
	    /// <param name="detectionDateTime">検出日時</param>
	    /// <returns>通知汎用メールの内容</returns>
	    public NotificationMailContent CreateMailContent(string systemLogFile, TALTEREL.Configuration.MailConfig config, DateTime detectionDateTime)
	    {
		    // The subject uses the projector's IsExist flags, and the body lists every entry of
		    // the projector's own status list under the given detection time. Both texts are built
		    // before the content object is constructed, so a failure in either one yields an empty
		    // string there rather than an exception.
		    return new NotificationMailContent(this._projectorInfo 
				    , this.getSubjectString(), this.getBodyString(detectionDateTime, config.Memo) 
				    , systemLogFile, config.FromAddress, config.GetEnableToAddressList()
				    , detectionDateTime, config.Memo);
	    }

	    /// <summary>
	    /// 残量通知汎用メールの内容を作成する
	    /// </summary>
	    /// <param name="systemLogFile">システムログファイル名称（null可）</param>
	    /// <param name="config">通知メール情報</param>
	    /// <param name="detectionDateTime">検出日時</param>
	    /// <param name="remainingInfo">残量保存情報</param>
	    /// <returns>通知汎用メールの内容</returns>
	    public NotificationMailContent CreateRemainingMailContent(string systemLogFile, TALTEREL.Configuration.MailConfig config, DateTime detectionDateTime, TALTEREL.RemainingCapacityInfo.RemainingCapacityInfo remainingInfo)
	    {
		    // In this mail the $(Memo) placeholder is filled with the remaining-info save folder
		    // path, while config.Memo is still passed to the content object as its memo.
		    return new NotificationMailContent(this._projectorInfo 
				    , this.getRemainingSubjectString(), this.getRemainingBodyString(detectionDateTime, config.Memo, remainingInfo) 
				    , systemLogFile, config.FromAddress, config.GetEnableToAddressList()
				    , detectionDateTime, config.Memo);
	    }
	    #endregion

	    #region プライベートメソッド
	    /// <summary>件名を作成する</summary>
        /// <returns>作成した件名</returns>
        private string getSubjectString()
	    {
		    // Builds the label list from the three flags in the fixed order error, warning,
		    // information. For example, with error and warning set, the list grows to "E/W/", the
		    // trailing slash is cut to "E/W", it is wrapped as "(E/W)", and the result fills {0}
		    // of the subject resource.
		    string result = string.Empty;
		    try 
		    {
                string subject = this._resourceInfo.GetString("NotificationMailContent.Subject");

			    string subSubject = string.Empty;
			    if (_projectorInfo.IsExistError)
			    {
				    subSubject = string.Format("{0}{1}"
                                        , this._resourceInfo.GetString("NotificationMailContent.SubSubjectError"), "/");
			    }
			    if (_projectorInfo.IsExistWarning)
			    {
				    subSubject += string.Format("{0}{1}"
                                        , this._resourceInfo.GetString("NotificationMailContent.SubSubjectWarning"), "/");
			    }
				if (_projectorInfo.IsExistInformation)
				{
					subSubject += string.Format("{0}{1}"
                                        , this._resourceInfo.GetString("NotificationMailContent.SubSubjectInformation"), "/");
				}
				// When no flag is set, {0} is filled with an empty string, so the subject carries
				// no parenthesised part.
				if (!string.IsNullOrEmpty(subSubject))
				{
					subSubject = subSubject.Substring(0, subSubject.Length - 1);
					subSubject = string.Format("({0})", subSubject);
					result = string.Format(subject, subSubject);
				}
				else
				{
					result = string.Format(subject, string.Empty);
				}
		    }
		    catch(Exception e)
		    {
			    // A failed resource lookup or a subject resource that is not a valid format string
			    // ends up here, and the caller receives an empty subject.
			    Logger.Instance.WriteTrace(e);
                return string.Empty;
		    }
		    return result;
	    }

	    /// <summary>本文を作成する</summary>
	    /// <param name="detectionDateTime">検出日時</param>
        /// <returns>作成した本文</returns>
        private string getBodyString(DateTime detectionDateTime, string memoString)
	    {
		    // An empty template returns an empty body at once, without any logging.
		    string body = this._resourceInfo.GetNotificationMailTemplateString();
		    if (string.IsNullOrEmpty(body))
		    {
			    return string.Empty;
		    }
		    try 
		    {
                // The date text follows the resource culture's DateTimeFormat, not the thread
                // culture.
                body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD, 
							    KEY_DETECTION_DATE_TIME, KEY_FOOTER_FOR_WORD, 
							    detectionDateTime.ToString(this._resourceInfo.Culture.DateTimeFormat),
							    body);
                body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD, 
							    KEY_MEMO, KEY_FOOTER_FOR_WORD,
							    memoString, body);

			    // パワーステータス表示
			    string powerStatusString = this.getPowerStatusString();
			    // The single-value placeholders are all replaced before the macro pass that
			    // follows.
			    body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD, 
							    KEY_POWER_STATUS, KEY_FOOTER_FOR_WORD,
							    powerStatusString, body);
			    // UI用マクロ文字列置換(個別のキーに置き換わっていると処理しにくいため、まとめて置き換える)
			    MacroStringReplacer.ReplaceMacro(body, this._projectorInfo, out body);
			
			    // エラーステータス表示
			    string errorResultString = this.getErrorWarningInformationString();
				// The error, device, fan and temperature sections are substituted only after
				// ReplaceMacro, so their generated text is never passed through that macro
				// replacement.
				body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
				    KEY_ERROR_STATUS, KEY_FOOTER_FOR_STRINGS,
				    errorResultString, body);

                // 機器情報の作成
                string setAndLampInfoString = this.getSetAndLampInformationString();
				body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
				    KEY_SET_AND_LAMP_INFORMATION, KEY_FOOTER_FOR_STRINGS,
				    setAndLampInfoString, body);

                // ファン情報表示
			    string fanInfoString = this.getFanInformationString();
				body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
				    KEY_FAN_INFORMATION, KEY_FOOTER_FOR_STRINGS,
				    fanInfoString, body);

                // 温度情報表示
			    string tempInfoString = this.getTemperatureInformationString();
				body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
				    KEY_TEMPERATURE_INFORMATION, KEY_FOOTER_FOR_STRINGS,
				    tempInfoString, body);
		    }
		    catch(Exception e)
		    {
			    // Any failure drops the whole body, not only the section that failed.
			    Logger.Instance.WriteTrace(e);
			    return string.Empty;
		    }
		    return body;
	    }

        /// <summary>
        /// Mirrors getSubjectString, but takes the three flags from the given DeviceErrorStatus.
        /// For example, an information-only status gives "(I)" in the subject.
        /// </summary>
        private string getDeviceInfoSubjectString(DeviceErrorStatus deviceErrorStatus)
        {
            string result = string.Empty;
            try
            {
                string subject = this._resourceInfo.GetString("NotificationMailContent.Subject");

                string subSubject = string.Empty;
                if (deviceErrorStatus.IsExistError)
                {
                    subSubject = string.Format("{0}{1}"
                                        , this._resourceInfo.GetString("NotificationMailContent.SubSubjectError"), "/");
                }
                if (deviceErrorStatus.IsExistWarning)
                {
                    subSubject += string.Format("{0}{1}"
                                        , this._resourceInfo.GetString("NotificationMailContent.SubSubjectWarning"), "/");
                }
                if (deviceErrorStatus.IsExistInformation)
                {
                    subSubject += string.Format("{0}{1}"
                                        , this._resourceInfo.GetString("NotificationMailContent.SubSubjectInformation"), "/");
                }
                if (!string.IsNullOrEmpty(subSubject))
                {
                    subSubject = subSubject.Substring(0, subSubject.Length - 1);
                    subSubject = string.Format("({0})", subSubject);
                    result = string.Format(subject, subSubject);
                }
                else
                {
                    result = string.Format(subject, string.Empty);
                }
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                return string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Same step order as getBodyString. The differences are that the detection time is the
        /// status's OccurredDateTime and the error section is built from the status's own list.
        /// </summary>
        private string getDeviceInfoBodyString(DeviceErrorStatus deviceErrorStatus, string memoString)
        {
            string body = this._resourceInfo.GetNotificationMailTemplateString();
            if (string.IsNullOrEmpty(body))
            {
                return string.Empty;
            }
            try
            {
                body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD,
                                KEY_DETECTION_DATE_TIME, KEY_FOOTER_FOR_WORD,
                                deviceErrorStatus.OccurredDateTime.ToString(this._resourceInfo.Culture.DateTimeFormat),
                                body);
                body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD,
                                KEY_MEMO, KEY_FOOTER_FOR_WORD,
                                memoString, body);

                // パワーステータス表示
                string powerStatusString = this.getPowerStatusString();
                body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD,
                                KEY_POWER_STATUS, KEY_FOOTER_FOR_WORD,
                                powerStatusString, body);
                // UI用マクロ文字列置換(個別のキーに置き換わっていると処理しにくいため、まとめて置き換える)
                MacroStringReplacer.ReplaceMacro(body, this._projectorInfo, out body);

                // エラーステータス表示
                string errorResultString = this.getDeviceInfoErrorWarningInformationString(deviceErrorStatus.ErrorStatusList);
                body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
                    KEY_ERROR_STATUS, KEY_FOOTER_FOR_STRINGS,
                    errorResultString, body);

                // 機器情報の作成
                string setAndLampInfoString = this.getSetAndLampInformationString();
                body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
                    KEY_SET_AND_LAMP_INFORMATION, KEY_FOOTER_FOR_STRINGS,
                    setAndLampInfoString, body);

                // ファン情報表示
                string fanInfoString = this.getFanInformationString();
                body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
                    KEY_FAN_INFORMATION, KEY_FOOTER_FOR_STRINGS,
                    fanInfoString, body);

                // 温度情報表示
                string tempInfoString = this.getTemperatureInformationString();
                body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
                    KEY_TEMPERATURE_INFORMATION, KEY_FOOTER_FOR_STRINGS,
                    tempInfoString, body);
            }
            catch (Exception e)
            {
                Logger.Instance.WriteTrace(e);
                return string.Empty;
            }
            return body;
        }


        /// <summary>
        /// エラー状態、警告状態の情報を作成する
        /// </summary>
        /// <param name="errorStatusList">検出内容リスト</param>
        /// <returns>作成した文字情報</returns>
        private string getDeviceInfoErrorWarningInformationString(List<ErrorStatus> errorStatusList)
        {
            // Walks the given list and builds numbered error and warning blocks, then prefixes
            // each non-empty group with a header line. Entries that are neither error nor warning
            // are not listed here.
            StringBuilder errorBuild = new StringBuilder();
            StringBuilder warningBuild = new StringBuilder();

            int currentErrorIndex = 1;
            int currentWarningIndex = 1;

            foreach (ErrorStatus status in errorStatusList)
            {
                // Type is tested bit by bit. An entry carrying both the error and warning bits
                // goes only to the error group because of the else-if. Errors and warnings keep
                // separate counters, so each group numbers from 1.
                if (ErrorStatusType.Error == (ErrorStatusType.Error & status.Type))
                {
                    string errorGroupInfo = this.makeOneErrorGroupString(status, currentErrorIndex, out currentErrorIndex);
                    errorBuild.AppendLine(errorGroupInfo);
                }
                else if (ErrorStatusType.Warning == (ErrorStatusType.Warning & status.Type))
                {
                    string warningGroupInfo = this.makeOneErrorGroupString(status, currentWarningIndex, out currentWarningIndex);
                    warningBuild.AppendLine(warningGroupInfo);
                }
            }

            string statusKeyBase = INDENT_LEVEL1
                                + this._resourceInfo.GetString("NotificationMailContent.StatusKey");
            StringBuilder resultBuild = new StringBuilder();
            // The Trim check skips a group whose collected text is only whitespace or line breaks.
            // That includes empty strings returned for entries whose children could not be
            // rendered.
            if (0 != errorBuild.ToString().Trim().Length)
            {
                string keyErrorInfo = statusKeyBase
                                + this._resourceInfo.GetString("NotificationMailContent.StatusValueError");
                resultBuild.AppendLine(keyErrorInfo);
                resultBuild.Append(errorBuild.ToString());
            }
            if (0 != warningBuild.ToString().Trim().Length)
            {
                string keyWarningInfo = statusKeyBase
                                + this._resourceInfo.GetString("NotificationMailContent.StatusValueWarning");
                resultBuild.AppendLine(keyWarningInfo);
                resultBuild.Append(warningBuild.ToString());
            }
            // TrimEnd drops the trailing line breaks. If both groups are empty the result is
            // empty, and the ${ErrorStatus} line is then removed from the body.
            return resultBuild.ToString().TrimEnd();
        }

		#region 残量音声文言変更
        /// <summary>件名を作成する</summary>
	    /// <returns>作成した件名</returns>
	    private string getRemainingSubjectString()
	    {
		    // Uses the same subject resource as the other mails, with a fixed English label in
		    // place of the error, warning and information list.
		    string result = string.Empty;
		    try 
		    {
			    result = string.Format(this._resourceInfo.GetString("NotificationMailContent.Subject"), "(Remaining capacity)");
		    }
		    catch(Exception e)
		    {
			    Logger.Instance.WriteTrace(e);
				return string.Empty;
		    }
		    return result;
	    }
	    /// <summary>本文を作成する</summary>
	    /// <param name="detectionDateTime">検出日時</param>
		/// <param name="memoString">備考</param>
		/// <param name="remainingInfo">残量保存情報</param>
		/// <returns>作成した本文</returns>
		private string getRemainingBodyString(DateTime detectionDateTime, string memoString, TALTEREL.RemainingCapacityInfo.RemainingCapacityInfo remainingInfo)
	    {
		    // Uses a separate remaining-capacity template. An empty template returns an empty body
		    // without logging.
		    string body = this._resourceInfo.GetRemainingNotificationMailTemplateString();
		    if (string.IsNullOrEmpty(body))
		    {
			    return string.Empty;
		    }
		    try 
		    {
                body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD, 
							    KEY_DETECTION_DATE_TIME, KEY_FOOTER_FOR_WORD, 
							    detectionDateTime.ToString(this._resourceInfo.Culture.DateTimeFormat),
							    body);
                string saveFolderPath = remainingInfo.SaveFolderPath;
                body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD, 
							    KEY_MEMO, KEY_FOOTER_FOR_WORD,
							    saveFolderPath, body);

                // The local machine name fills $(TerminalName). No other mail in this class fills
                // that placeholder.
                string terminalName = System.Environment.MachineName;
                body = this.replaceKeyToValue(KEY_HEADER_FOR_WORD,
                                KEY_TERMINAL_NAME, KEY_FOOTER_FOR_WORD,
                                terminalName, body);

                // The status text is a fixed English phrase and does not depend on remainingInfo.
                string remainingStatus = String.Format("Remaining Capacity Warning");
                body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
                                KEY_REMAINING_STATUS, KEY_FOOTER_FOR_STRINGS,
                                remainingStatus, body);

                // The capacity is divided by one million and shown with exactly two decimals. For
                // example, 2500000 gives "2.50" and 1234 gives "0.00".
                string remainingCapacity = ((double)remainingInfo.RemainingCapacity / (double)1000000).ToString("0.00");
                body = this.replaceKeyToValue(KEY_HEADER_FOR_STRINGS,
                                KEY_REMAINING_CAPACITY, KEY_FOOTER_FOR_STRINGS,
                                remainingCapacity, body);
            }
		    catch(Exception e)
		    {
			    Logger.Instance.WriteTrace(e);
			    return string.Empty;
		    }
		    return body;
	    }
		#endregion
        #region 共通処理
        /// <summary>
        /// Replaces one placeholder in the template and returns the new text; the template string
        /// itself is not changed. The pattern is header + name + footer, for example \$\{Memo\} for
        /// ${Memo}, matched without regard to case.
        /// </summary>
        private string replaceKeyToValue(string keyHeader, string keyValue, string keyFooter, string value, string targetTemplate)
	    {
		    string key = string.Format("{0}{1}{2}", keyHeader, keyValue, keyFooter);
            string returnBody = string.Empty;
		    // Valueが空ならKeyを含む行ごと削除する
		    if (string.IsNullOrEmpty(value))
		    {
			    // For an empty or null value, the pattern is extended with Environment.NewLine.
			    // Splitting on it and joining the pieces again removes every occurrence of the
			    // placeholder together with the line break right after it. Any text before the
			    // placeholder on that line stays. A placeholder not followed by a line break, such
			    // as one at the very end of the template, is left untouched.
			    key = string.Format("{0}{1}", key, Environment.NewLine);
			    string[] split = Regex.Split(targetTemplate, key, RegexOptions.IgnoreCase);
			    returnBody = string.Join(string.Empty, split);
		    }
		    else
		    {
			    // 置換
			    Regex regex = new Regex(key, RegexOptions.IgnoreCase);
			    // Only the first match is replaced (count 1), so a placeholder that appears twice
			    // keeps its later copies. The value is passed to Regex.Replace as a replacement
			    // string.
			    returnBody = regex.Replace(targetTemplate, value, 1);
		    }
		    return returnBody;
	    }

        /// <summary>パワーステータスの内容を取得する</summary>
	    /// <returns>パワーステータスの内容</returns>
	    private string getPowerStatusString()
	    {
		    // Any ConnectStatus other than None shows "---". Only None shows the PowerStatus enum
		    // name.
		    if (ProjectorConnectStatus.None != this._projectorInfo.ConnectStatus)
		    {
			    return "---";
		    }
		    return this._projectorInfo.PowerStatus.ToString();
	    }

	    /// <summary>
	    /// エラー状態、警告状態の情報を作成する
	    /// </summary>
	    /// <returns>作成した文字情報</returns>
	    private string getErrorWarningInformationString()
	    {
		    // Three-category version of the error list built from the projector's own status list.
		    // Each category has its own counter and its own buffer, and the sections are written
		    // in the order error, warning, information.
		    StringBuilder errorBuild = new StringBuilder();
		    StringBuilder warningBuild = new StringBuilder();
		    StringBuilder infomationBuild = new StringBuilder();
		
		    int currentErrorIndex = 1;
		    int currentWarningIndex = 1;
		    int currentInformationIndex = 1;
		    
		    // Classification uses bit tests with else-if. An entry with several bits set is listed
		    // once, under the first matching category in the order error, warning, information.
		    foreach( ErrorStatus status in this._projectorInfo.Status.List )
		    {
			    if (ErrorStatusType.Error == (ErrorStatusType.Error & status.Type))
			    {
				    string errorGroupInfo = this.makeOneErrorGroupString(status, currentErrorIndex, out currentErrorIndex);
				    errorBuild.AppendLine(errorGroupInfo);
			    }
			    else if (ErrorStatusType.Warning == (ErrorStatusType.Warning & status.Type))
			    {
				    string warningGroupInfo = this.makeOneErrorGroupString(status, currentWarningIndex, out currentWarningIndex);
				    warningBuild.AppendLine(warningGroupInfo);
			    }
				else if (ErrorStatusType.Information == (ErrorStatusType.Information & status.Type))
				{
					string informationGroupInfo = this.makeOneErrorGroupString(status, currentInformationIndex, out currentInformationIndex);
					infomationBuild.AppendLine(informationGroupInfo);
				}
		    }
		    
		    // Every section header is the shared status key followed by the category value,
		    // indented by two spaces, and sits directly above that category's numbered blocks.
		    string statusKeyBase = INDENT_LEVEL1 
						    + this._resourceInfo.GetString("NotificationMailContent.StatusKey");
		    StringBuilder resultBuild = new StringBuilder();
		    if (0 != errorBuild.ToString().Trim().Length)
		    {
			    string keyErrorInfo = statusKeyBase
							    + this._resourceInfo.GetString("NotificationMailContent.StatusValueError");
			    resultBuild.AppendLine(keyErrorInfo);
			    resultBuild.Append(errorBuild.ToString());
		    }
		    if (0 != warningBuild.ToString().Trim().Length)
		    {
			    string keyWarningInfo = statusKeyBase
							    + this._resourceInfo.GetString("NotificationMailContent.StatusValueWarning");
			    resultBuild.AppendLine(keyWarningInfo);
			    resultBuild.Append(warningBuild.ToString());
		    }
		    // The information section appears only when at least one information entry produced
		    // non-blank text.
		    if (0 != infomationBuild.ToString().Trim().Length)
		    {
			    string keyErrorInfo = statusKeyBase
							    + this._resourceInfo.GetString("NotificationMailContent.StatusValueInformation");
			    resultBuild.AppendLine(keyErrorInfo);
			    resultBuild.Append(infomationBuild.ToString());
		    }
		    return resultBuild.ToString().TrimEnd();
	    }

        #region エラー状態と警告状態情報の編集
        /// <summary>
        /// エラー・警告情報1つ分の文字情報を作成する
        /// </summary>
        /// <param name="parentErrorStatus">グループごとのエラー情報</param>
        /// <param name="currentIndex"></param>
        /// <param name="resultIndex">indexの結果</param>
        /// <returns>作成した1グループ分の文字情報</returns>
        private string makeOneErrorGroupString(ErrorStatus parentErrorStatus, int currentIndex, out int resultIndex)
        {
            // Renders one status entry starting at currentIndex and reports the next free number
            // through resultIndex. An entry without children uses one number; an entry with
            // children uses one number per child.
            StringBuilder parentBuild = new StringBuilder();
            // The detail message is looked up with the entry's own Value, so the same message id
            // can render differently for different values.
            string parentDetailValue = TALTEREL.Resource.ResourceManager.Instance.GetDetailMessage(parentErrorStatus.DetailMessageId, parentErrorStatus.Value);

            int index = currentIndex;
            // 子供がいなかったら
            if (0 == parentErrorStatus.SubStatusList.Count)
            {
                // 対処文言の作成（改行して表示されるとき、１行目は温度センサーの設置場所を取得した行とインデントが異なるため、編集が必要）
                string procedureValue = string.Empty;
                // Each procedure message is split on the two-character sequence backslash-n (the @
                // literal is not a line break). Empty pieces are dropped, and each remaining piece
                // is left-trimmed and ended with a real line break. For example, "A\n  B" becomes
                // "A", newline, "B".
                foreach (string Id in parentErrorStatus.ProcedureMessageId)
                {
                    string getProcedureMessage = TALTEREL.Resource.ResourceManager.Instance.GetProcedureMessage(Id, parentErrorStatus.Value);
                    string[] splitMessage = getProcedureMessage.Split(new string[] { @"\n" }, StringSplitOptions.None);
                    for (int i = 0; i < splitMessage.Length; i++)
                    {
                        if (splitMessage[i] != string.Empty)
                        {
                            procedureValue += splitMessage[i].TrimStart();
                            procedureValue += System.Environment.NewLine;
                        }
                    }
                }
                // 余分な改行を削除
                procedureValue = procedureValue.TrimEnd();

                // The final trailing line break was trimmed just above, so getErrorStatusString
                // receives lines separated only by line breaks and can indent each continuation
                // line.
                string parentString = this.getErrorStatusString(parentDetailValue, procedureValue, index);
                parentBuild.AppendLine(parentString);
                index++;
            }
            else
            {
                // Children are numbered one after another, starting at the current index, and the
                // child builder's final index is carried on.
                string childString = this.getChildErrorStatusStrings(parentDetailValue, parentErrorStatus.SubStatusList, index, out index);
                parentBuild.AppendLine(childString);
            }
            resultIndex = index;
            return parentBuild.ToString();
        }


        /// <summary>
        /// 子供のエラー情報を文字情報にして返す
        /// </summary>
        /// <param name="parentDetailValue">祖先のエラー・警告の詳細メッセージ</param>
        /// <param name="childErrorStatusList">子供のエラー情報リスト</param>
        /// <param name="currentIndex"></param>
        /// <param name="resultIndex">indexの結果</param>
        /// <returns>子供のエラー情報を編集した文字列</returns>
        private string getChildErrorStatusStrings(string parentDetailValue, List<ErrorStatus> childErrorStatusList, int currentIndex, out int resultIndex)
        {
            // A blank parent detail, a null child list or an empty child list produces no text,
            // and resultIndex is set to 0 in that case.
            if (string.IsNullOrEmpty(parentDetailValue) || null == childErrorStatusList || 0 == childErrorStatusList.Count)
            {
                resultIndex = 0;
                return string.Empty;
            }

            StringBuilder childBuild = new StringBuilder();
            int index = currentIndex;
            foreach (ErrorStatus myStatus in childErrorStatusList)
            {
                // 対処文言の作成
                string childDetailValue = TALTEREL.Resource.ResourceManager.Instance.GetDetailMessage(myStatus.DetailMessageId, myStatus.Value);
                string procedureValue = string.Empty;
                // Unlike the parent path, child procedure messages are joined as returned, with no
                // split on backslash-n and no left trim.
                foreach (string Id in myStatus.ProcedureMessageId)
                {
                    procedureValue += TALTEREL.Resource.ResourceManager.Instance.GetProcedureMessage(Id, myStatus.Value);
                    procedureValue += System.Environment.NewLine;
                }
                procedureValue = procedureValue.TrimEnd();

                // Each child line reads "parent detail / child detail". For example, "Fan error"
                // and "Rear" give "Fan error / Rear".
                string sentenceBase = parentDetailValue
                                    + @" / "
                                    + childDetailValue;
                string myString = this.getErrorStatusString(sentenceBase, procedureValue, index);
                childBuild.AppendLine(myString);
                // The extra empty line separates the children's blocks. The final TrimEnd removes
                // the separator after the last child.
                childBuild.AppendLine();
                index++;
            }
            resultIndex = index;
            return childBuild.ToString().TrimEnd();
        }

        /// <summary>
        /// エラー・警告情報1つ分の文字情報を作成する
        /// </summary>
        /// <param name="detailValue">エラー・警告の詳細メッセージ</param>
        /// <param name="procedureValue">対処メッセージ</param>
        /// <param name="index">当エラー・警告のindex</param>
        /// <returns>作成情報</returns>
        private string getErrorStatusString(string detailValue, string procedureValue, int index )
        {
            // The detail and procedure keys are resource format strings whose {0} receives the
            // item number, so numbering appears inside the labels.
            string detailKey = INDENT_LEVEL2 + this._resourceInfo.GetString("NotificationMailContent.DetailKey");
            detailKey = string.Format(detailKey, index);
            string procedureKey = INDENT_LEVEL2 + this._resourceInfo.GetString("NotificationMailContent.ProcedureKey");
            procedureKey = string.Format(procedureKey, index);
            // procedureKeyの文字数分だけ改行後のProcedureValueをインデントする
            int byteCount = Encoding.Default.GetByteCount(procedureKey);
            // Every line break in the procedure text is followed by as many spaces as procedureKey
            // has bytes in Encoding.Default, so continuation lines start under the first procedure
            // line. The count is bytes, not characters, so characters encoded as more than one
            // byte widen the pad. For example, a 10-byte ASCII key gives 10 spaces.
            procedureValue = procedureValue.Replace(Environment.NewLine, Environment.NewLine + getIndentString(byteCount));
            // Produces exactly two logical lines: the detail key and value, then the procedure key
            // and the indented, possibly multi-line, procedure value.
            return string.Format("{0}{1}" + Environment.NewLine
                + "{2}{3}", detailKey, detailValue, procedureKey, procedureValue);
        }

        /// <summary>
        /// 指定数の「空白」の文字列を返す
        /// </summary>
        /// <param name="indentCount">インデント作成数</param>
        /// <returns>作成した文字列</returns>
        private string getIndentString(int indentCount)
        {
            // Returns a string of indentCount spaces; zero or a negative count gives an empty
            // string.
            string indentString = string.Empty;
            for (int i = 0; i < indentCount; i++)
            {
                indentString += " ";
            }
            return indentString;
        }
        #endregion
	    #region 機器情報の編集
	    /// <summary>
	    /// 設置時間・ランプ使用時間・ランプ寿命の文字列を取得する
	    /// </summary>
	    /// <returns>作成情報</returns>
	    private string getSetAndLampInformationString()
	    {
		    // Adds the run-time line, then the used-time lines for lamps 1 to 4, then the
		    // remaining-time lines for lamps 1 to 4. Any part whose source text is empty is
		    // omitted.
		    StringBuilder build = new StringBuilder();
		    string timeUnit = this._resourceInfo.GetString("NotificationMailContent.TimeUnit");
		
		    // set and lamp information
		    if (!string.IsNullOrEmpty(this._projectorInfo.SetRunTimeString))
		    {
			    string key = this._resourceInfo.GetString("NotificationMailContent.SetRunTime");
			    string setRunTimeString = this.getSetRunTimeString(INDENT_LEVEL1, key, this._projectorInfo.SetRunTimeString, timeUnit);
			    build.AppendLine(setRunTimeString);
		    }
		
		    // An empty result means no lamp had a used-time string, and nothing is appended for
		    // that part.
		    string lampUsedTimeString = this.getAllLampUsedTimeString(timeUnit);
		    if (!string.IsNullOrEmpty(lampUsedTimeString))
		    {
			    build.AppendLine(lampUsedTimeString);
		    }

		    string lampRemainTimeString = this.getAllLampRemainTimeString(timeUnit);
		    if (!string.IsNullOrEmpty(lampRemainTimeString))
		    {
			    build.AppendLine(lampRemainTimeString);
		    }
		    // When every part is empty the result is empty, and the ${SetAndLampInformation}
		    // placeholder and its line break are removed from the body.
		    return build.ToString().TrimEnd();
	    }

	    /// <summary>
	    /// 設置時間文言を作成する
	    /// </summary>
	    /// <param name="key">表記キー</param>
	    /// <param name="value">表記値</param>
	    /// <param name="unit">単位</param>
	    /// <returns>作成した行文言</returns>
	    private string getSetRunTimeString(string indent, string key, string value, string unit)
	    {
		    // The run time is shown only when ConnectStatus is None; otherwise "---" replaces it,
		    // but the unit is still appended.
		    if ( ProjectorConnectStatus.None != this._projectorInfo.ConnectStatus )
		    {
			    value = @"---";
		    }
		    return string.Format(@"{0}{1}{2} {3}", indent, key, value, unit);
	    }
	    /// <summary>
	    /// ランプ使用時間文言を作成する
	    /// </summary>
	    /// <param name="timeUnit">単位</param>
	    /// <returns>作成した行文言</returns>
	    private string getAllLampUsedTimeString(string timeUnit)
	    {
		    // The resource key text is a format string; {0} receives the lamp number 1 to 4 in
		    // getKeyWithIndexAndValueString.
		    string LampUsedTime = this._resourceInfo.GetString("NotificationMailContent.LampRunTime");
		    StringBuilder build = new StringBuilder();

		    // 個数分の文字列作成
		    if (!string.IsNullOrEmpty(this._projectorInfo.Lamp1UsedTimeString))
		    {
			    // Lamps are checked individually, so a gap is possible. For example, lamps 1 and 3
			    // can be listed while 2 is skipped, and each keeps its own number.
			    string tempString = this.getKeyWithIndexAndValueString(INDENT_LEVEL1, LampUsedTime, 1, 
																	    this._projectorInfo.Lamp1UsedTimeString, timeUnit);
			    build.AppendLine(tempString);
		    }
		    if (!string.IsNullOrEmpty(this._projectorInfo.Lamp2UsedTimeString))
		    {
			    string tempString = this.getKeyWithIndexAndValueString(INDENT_LEVEL1, LampUsedTime, 2,
																	    this._projectorInfo.Lamp2UsedTimeString, timeUnit);
			    build.AppendLine(tempString);
		    }
		    if (!string.IsNullOrEmpty(this._projectorInfo.Lamp3UsedTimeString))
		    {
			    string tempString = this.getKeyWithIndexAndValueString(INDENT_LEVEL1, LampUsedTime, 3, 
																	    this._projectorInfo.Lamp3UsedTimeString, timeUnit);
			    build.AppendLine(tempString);
		    }
		    if (!string.IsNullOrEmpty(this._projectorInfo.Lamp4UsedTimeString))
		    {
			    string tempString = this.getKeyWithIndexAndValueString(INDENT_LEVEL1, LampUsedTime, 4,
																	    this._projectorInfo.Lamp4UsedTimeString, timeUnit);
			    build.AppendLine(tempString);
		    }
		    return build.ToString().TrimEnd();
	    }
	    /// <summary>
	    /// ランプ寿命文言を作成する
	    /// </summary>
	    /// <param name="timeUnit">単位</param>
	    /// <returns>作成した行文言</returns>
	    private string getAllLampRemainTimeString(string timeUnit)
	    {
		    string LampRemainTime = this._resourceInfo.GetString("NotificationMailContent.LampRemainTime");
		    StringBuilder build = new StringBuilder();

		    // 個数分の文字列作成
		    if (!string.IsNullOrEmpty(this._projectorInfo.Lamp1RemainTimeString))
		    {
			    string tempString = this.getKeyWithIndexAndValueString(INDENT_LEVEL1, LampRemainTime, 1,
																	    this._projectorInfo.Lamp1RemainTimeString, timeUnit);
			    build.AppendLine(tempString);
		    }
		    if (!string.IsNullOrEmpty(this._projectorInfo.Lamp2RemainTimeString))
		    {
			    string tempString = this.getKeyWithIndexAndValueString(INDENT_LEVEL1, LampRemainTime, 2,
																	    this._projectorInfo.Lamp2RemainTimeString, timeUnit);
			    build.AppendLine(tempString);
		    }
		    if (!string.IsNullOrEmpty(this._projectorInfo.Lamp3RemainTimeString))
		    {
			    string tempString = this.getKeyWithIndexAndValueString(INDENT_LEVEL1, LampRemainTime, 3,
																	    this._projectorInfo.Lamp3RemainTimeString, timeUnit);
			    build.AppendLine(tempString);
		    }
		    if (!string.IsNullOrEmpty(this._projectorInfo.Lamp4RemainTimeString))
		    {
			    string tempString = this.getKeyWithIndexAndValueString(INDENT_LEVEL1, LampRemainTime, 4,
																	    this._projectorInfo.Lamp4RemainTimeString, timeUnit);
			    build.AppendLine(tempString);
		    }
		    return build.ToString().TrimEnd();
	    }
	
	    /// <summary>
	    /// キーの数字部分(1-4)を置き換えて、キーの行を作成する
	    /// </summary>
	    /// <param name="key">表記キー</param>
	    /// <param name="index">置き換える番号</param>
	    /// <param name="value">表記値</param>
	    /// <param name="unit">単位</param>
	    /// <returns>作成した行文言</returns>
	    private string getKeyWithIndexAndValueString(string indent, string key, int index, string value, string unit)
	    {
		    // The lamp number goes into {0} of the key. The "---" substitution applies only to the
		    // value, so the label and unit stay intact.
		    key = string.Format(key, index);
		
		    if ( ProjectorConnectStatus.None != this._projectorInfo.ConnectStatus )
		    {
			    value = @"---";
		    }
		
		    return string.Format(@"{0}{1}{2} {3}", indent, key, value, unit);
	    }

        /// <summary>
	    /// ファンの状態に異常が無い場合は空文字を返す。
	    /// </summary>
	    /// <returns>ファンの情報が記された文字列</returns>
	    private string getFanInformationString()
	    {
		    // Builds the fan and voltage blocks from the projector's voltage-warning values. The
		    // text from each block is concatenated, and an empty result removes the
		    // ${FanInformation} line from the body.
		    string result = string.Empty;
		
		    List<TALTEREL.ProjectorInformation.ErrorStatusValue> fanValueList = this._projectorInfo.VoltageWarningValueList;
            string voltageUnit = this._resourceInfo.GetString("NotificationMailContent.VoltageUnit");
            string rpmUnit = this._resourceInfo.GetString("NotificationMailContent.RpmUnit");

            List<InternalDataId> ids = new List<InternalDataId>();
		    foreach (TALTEREL.ProjectorInformation.ErrorStatusValue value in fanValueList)
		    {
			    string partsName = TALTEREL.Resource.ResourceManager.Instance.GetPartsName(value.ErrorPartsId);
			    // Finds the first internal-data definition of the model whose part-definition list
			    // contains this value's part definition id. Values with no such definition are
			    // skipped.
			    InternalDataDefinition definition = this._projectorInfo.ModelInformation.InternalDataList.List.Find(
				    delegate(InternalDataDefinition item) { return item.PartsDefIdList.Contains(value.ErrorPartsDefId); });
			
			    // The ids list keeps one block per internal-data id. When several values map to
			    // the same definition, only the first one in list order is rendered.
			    if ((null != definition) && !ids.Contains(definition.InternalDataId))
			    {
				    AssociatedDataList resultAssociate = InternalDataDefinition.AssociatedDataList[definition.InternalDataId];
				    result += this.createErrorFanInfo(partsName, value, resultAssociate, voltageUnit, rpmUnit);
				    ids.Add(definition.InternalDataId);
			    }
		    }
		    // Only the trailing line break of the last block is trimmed; the breaks between blocks
		    // stay.
		    return result.TrimEnd();
	    }
	    /// <summary>
	    /// ファンに関わる異常検出情報が出力ターゲットの情報だった場合、指定されたフォーマットで作成した文字列を返す
	    /// </summary>
	    /// <param name="partsName">パーツ名</param>
	    /// <param name="value">ファン異常出力用にとりあえず持って来た情報</param>
	    /// <param name="associateList">消費率算出用の情報</param>
	    /// <param name="voltageUnit">電圧単位</param>
	    /// <param name="rpmUnit">回転数単位</param>
	    /// <returns>作成したファン情報</returns>
	    private string createErrorFanInfo(string partsName, TALTEREL.ProjectorInformation.ErrorStatusValue value, AssociatedDataList associateList, string voltageUnit ,string rpmUnit)
	    {
		    // Without associated data there is nothing to pair with the value, so no rows are
		    // produced for it.
		    if ((null == associateList) || (0 == associateList.Count))
		    {
			    return string.Empty;
		    }

		    StringBuilder build = new StringBuilder();
		    // 電圧とファンかどうかの切り分け
		    if ((int)ManageType.Voltage == (int)value.ErrorPartsType)
		    {
			    // A voltage entry starts with a voltage row whose value is multiplied by 100
			    // before toReverseString. Its rpm rows then use label numbers 2 and 3, taken from
			    // the FanRpm and BackupFanRpmAssociate1 associated data.
			    string key = string.Format(this._resourceInfo.GetString("NotificationMailContent.Voltage"), partsName); 
			    string valueString = string.Format(@"{0}{1}{2} {3}", INDENT_LEVEL1, key, this.toReverseString(value.ProjectorStatusValue, 100d), voltageUnit);
			    build.AppendLine(valueString);

			    // Associated readings are fetched from the projector by id. A reading that returns
			    // null simply omits its row, so a block can have fewer than three rows.
			    ProjectorInternalData rpmData = this._projectorInfo.GetData(associateList[AssociatedDataType.FanRpm].Id);
                if (null != rpmData)
                {
	                build.AppendLine(this.createFanRpmRow(partsName, 2, rpmData.ToDoubleValue(), rpmUnit));
                }
                ProjectorInternalData sirocoFanRpm = this._projectorInfo.GetData(associateList[AssociatedDataType.BackupFanRpmAssociate1].Id);
				if (null != sirocoFanRpm)
				{
                    build.AppendLine(this.createFanRpmRow(partsName, 3, sirocoFanRpm.ToDoubleValue(), rpmUnit));
                }
		    }
		    // ファン
		    else if ((int)ManageType.FanPsu == (int)value.ErrorPartsType)
		    {
			    // For FanPsu, row 1 is this entry's own value, followed by BackupFanRpmAssociate2
			    // as row 2 and EnvFanRpm as row 3.
			    build.AppendLine(this.createFanRpmRow(partsName, 1, value.ProjectorStatusValue, rpmUnit));
                ProjectorInternalData sirocoFanRpm = this._projectorInfo.GetData(associateList[AssociatedDataType.BackupFanRpmAssociate2].Id);
                if (null != sirocoFanRpm)
                {
	                build.AppendLine(this.createFanRpmRow(partsName, 2, sirocoFanRpm.ToDoubleValue(), rpmUnit));
                }
                ProjectorInternalData coolBoxFanRpmData = this._projectorInfo.GetData(associateList[AssociatedDataType.EnvFanRpm].Id);
                if (null != coolBoxFanRpmData)
                {
	                build.AppendLine(this.createFanRpmRow(partsName, 3, coolBoxFanRpmData.ToDoubleValue(), rpmUnit));
                }
		    }
		    //  シロッコR
		    else if ((int)ManageType.SirocoFanR == (int)value.ErrorPartsType)
		    {
			    // For SirocoFanR, row 1 is the entry's own value, with BackupFanRpmAssociate1 as
			    // row 2 and EnvFanRpm as row 3. Any other part type yields an empty string.
			    build.AppendLine(this.createFanRpmRow(partsName, 1, value.ProjectorStatusValue, rpmUnit));
                ProjectorInternalData sirocoFanRpm = this._projectorInfo.GetData(associateList[AssociatedDataType.BackupFanRpmAssociate1].Id);
                if (null != sirocoFanRpm)
                {
	                build.AppendLine(this.createFanRpmRow(partsName, 2, sirocoFanRpm.ToDoubleValue(), rpmUnit));
                }
                ProjectorInternalData coolBoxFanRpm = this._projectorInfo.GetData(associateList[AssociatedDataType.EnvFanRpm].Id);
                if (null != coolBoxFanRpm)
                {
                    build.AppendLine(this.createFanRpmRow(partsName, 3, coolBoxFanRpm.ToDoubleValue(), rpmUnit));
				}
		    }
		    // The block keeps its trailing line break so that concatenated blocks in
		    // getFanInformationString stay on separate lines.
		    return build.ToString();
	    }
	    /// <summary>
	    /// ファン情報文言の１行を作成する
	    /// </summary>
	    /// <param name="partsName">パーツ名</param>
	    /// <param name="index">番号（1-3）</param>
	    /// <param name="value">表記値</param>
	    /// <param name="unit">単位</param>
	    /// <returns>作成した行文言</returns>
	    private string createFanRpmRow(string partsName, int index, double value, string unit)
	    {
		    // The label number selects the resource key (Information1 to Information3), and the
		    // part name fills {0} of that label.
		    string key = string.Format(
				    this._resourceInfo.GetString(
						    string.Format("NotificationMailContent.Information{0}", index))
				    , partsName); 
		    // Rpm values are not scaled (factor 1) before the floor, hex and reverse conversion.
		    string valueString = string.Format(@"{0}{1}{2} {3}", INDENT_LEVEL1, key, this.toReverseString(value, 1d), unit);
		    return valueString;
	    }
	    /// <summary>
	    /// 与えた値を指定された倍数して、
	    /// 切り捨てた値を16進数変換して、
	    /// 記号を反転した文字列を返す
	    /// 接続確認が取れていない場合はハイフン３個を返す
	    /// </summary>
	    /// <param name="value">値</param>
	    /// <param name="multiplyBy">倍数</param>
	    /// <returns>作成情報</returns>
	    private string toReverseString(double value, double multiplyBy)
	    {
		    if (ProjectorConnectStatus.None != this._projectorInfo.ConnectStatus)
		    {
			    return "---";
		    }

            // The value is multiplied, floored, cast to int, written in upper-case hex and
            // reversed character by character. For example, 12.34 × 100 = 1234, which is hex "4D2"
            // and is returned as "2D4".
            char[] array = ((int)Math.Floor(value * multiplyBy)).ToString("X").ToCharArray();
		    Array.Reverse(array);
		    return new string(array);
	    }
       
		/// <summary>
		/// 温度情報の作成を作成する
		/// </summary>
		/// <returns>作成した行文言</returns>
		private string getTemperatureInformationString()
		{
			// TrimEnd with the characters of NewLine removes any trailing run of carriage returns
			// and line feeds from the temperature text.
			return new TemperatureInfoCreator(this._projectorInfo).CreateInfo().TrimEnd(Environment.NewLine.ToCharArray());
		}
        #endregion
        #endregion
        #endregion
    }
}
