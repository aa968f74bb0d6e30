/*
 * Converts between the server's internal device, history and configuration objects and the data
 * shapes exchanged over the remote interface. The read side builds client views: daily used time
 * from cumulative history, filter and lamp status, nested error details, tree icon names, mail
 * server settings and transmission prohibition schedules. The write side merges a client's edits
 * back into stored configuration. It passes each field's before value, its edited value and the
 * stored value to checkChengedValue, and rebuilds schedule lists wholesale when their entries
 * differ. The remaining helpers map camera and switcher settings, copy images, and build file
 * paths under the web temp folder.
 */
using TALTEREL.Condition;
using TALTEREL.Configuration;
using TALTEREL.Controller;
using TALTEREL.Controller.AdvanceWarning.Calculator;
using TALTEREL.DataAccesser;
using TALTEREL.ModelInformation;
using TALTEREL.ProjectorInformation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;
using TALTEREL.RemoteServer.Command;
using TALTEREL.RemoteServer.TransactionManager;
using TALTEREL.Resource;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.ServiceModel;
using System.Linq;


namespace TALTEREL.RemoteServer
{
    public partial class AwsRemoteServer : AwsRemoteInterface
    {
        /// <summary>
        /// Appends one DayUsedTime per day to DayUsedTimeList. Each value is the day's cumulative
        /// reading minus a baseline: the DailyStart value for that date if one exists, otherwise
        /// the previous reading. Example with max=2 and readings 100, 110, 130 and no DailyStart:
        /// max becomes 3 and st=0, so the entries are 100 (capped to 24), 10 and 20. The first is
        /// then removed, leaving 10 and 20. Nothing is added when there is no history for the
        /// device or no entry for the run-time part.
        /// </summary>
        private void setDayUsed(List<DayUsedTime> DayUsedTimeList, int max, DeviceInfoBase pj)
        {
            UsedTimeHistoryList historyed = UsedTimeHistoryManager.Instance.GetHistoryForLog(pj.Id);
            if (historyed != null)
            {
                UsedTimeHistory used = historyed.History[PreWarningPartsData.SetRunTimePartsDefId];
                if (used != null)
                {
                    Dictionary<DateTime, double> dict = used.Data.ToDictionary();
                    int st = 0;
                    int count = 0;
                    double base_time = 0.0;
                    // Sorting by date puts each reading directly after the previous day's reading,
                    // which is what the subtraction below relies on.
                    dict = dict.OrderBy(item => item.Key).ToDictionary(item => item.Key, item => item.Value);
                    //計測日分は余分に(一年計測しているならば366取る)
                    max++;
                    // Skips the oldest readings so that only the newest max readings are used.
                    // Example: 400 readings and max 365 become max 366 and st 34.
                    if (dict.Count > max)
                    {
                        st = dict.Count - max;
                    }
                    foreach (var data_time in dict.Keys)
                    {
                        // Readings before st are not emitted but still pass through the base_time
                        // update below. This gives the first emitted day a real predecessor as its
                        // baseline.
                        if (st <= count)
                        {
                            var daytime = new DayUsedTime();
                            daytime.Day = string.Format("{0:D4}/{1:D2}/{2:D2}", data_time.Year, data_time.Month, data_time.Day);
                            if (used.DailyStart != null)//ここに未定義の可能性がある
                            {
                                foreach (var item in used.DailyStart)
                                {
                                    // Matches only when the reading's key equals the midnight
                                    // value of the DailyStart entry's date.
                                    if (data_time == item.Key.Date)
                                    {
                                        base_time = item.Value;
                                        break;
                                    }
                                }
                            }
                            // When DailyStart has no entry for this date, the base_time carried
                            // from the previous reading is used as the baseline.
                            daytime.UsedTime = dict[data_time] - base_time;
                            // Only an upper bound is applied, so a value above 24 becomes 24.
                            daytime.UsedTime = daytime.UsedTime > 24 ? 24 : daytime.UsedTime;
                            DayUsedTimeList.Add(daytime);
                        }
                        // Updated for every reading, including skipped ones, so the next day
                        // subtracts this reading unless DailyStart overrides it.
                        base_time = dict[data_time];
                        count++;
                    }
                    //一つ前に読んでいるので最初一つを削除して、要求のcountに
                    if (DayUsedTimeList.Count > 0)
                    {
                        // The first entry added used an extra reading only as its baseline.
                        // Removing it leaves at most the originally requested max entries.
                        DayUsedTimeList.Remove(DayUsedTimeList[0]);
                    }
                }
            }
        }

        /// <summary>
        /// Runs AcfCalculator for the device, with false as the second argument, then copies its
        /// results into the filter passed in and returns that same object. Both the Warning and
        /// Error thresholds get the single RemainTimeThreshold value.
        /// </summary>
        private FilterStatus setFilterInfo(FilterStatus filter, DeviceInfoBase pj)
        {
            AcfCalculator acfCalc = new AcfCalculator();
            acfCalc.Calculate(pj, false);

            filter.IsExist = acfCalc.IsExist;
            filter.UsageRate.IsEffective = acfCalc.IsUsageRateEffective;
            filter.UsageRate.Percentage = acfCalc.UsageRate;
            filter.RemainigTime.Time = acfCalc.RemainTime;
            filter.RemainigTime.Threshold.Warning = acfCalc.RemainTimeThreshold;
            filter.RemainigTime.Threshold.Error = acfCalc.RemainTimeThreshold;

            return filter;
        }


        /// <summary>
        /// Returns the projector held by the session's finished AsyncTestConnection command, but
        /// only when that command tested projector_id. It returns null if there is no such command
        /// or the id differs.
        /// </summary>
        private DeviceInfoBase getProjectorInfoFromTestConnectionCommand(Guid session_id, Guid projector_id)
        {
            var founds = TransactionManager.AwsTransactionManager.Instance.GetFinishedCommand(session_id, typeof(AsyncTestConnection));
            if (founds != null && founds is AsyncTestConnection)
            {
                var cond = founds as AsyncTestConnection;
                if (projector_id == cond.ProjectorId)
                {
                    return cond.Projector;
                }
            }
            return null;
        }

        /// <summary>
        /// ノード・イメージ文字列を取得
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        private string getNodeImage(TreeNodeBase node)
        {
            // Tests DeviceInfoBase first, and RootGroup before GroupInfo, so a root group always
            // maps to "Group". A GroupInfo flagged as a camera maps to "Camera2", and any other
            // node type yields an empty string.
            if (node is DeviceInfoBase)
            {
                return getProjectorNodeImage(node as DeviceInfoBase);
            }
            else if (node is RootGroup)
            {
                return "Group";
            }
            else if (node is GroupInfo)
            {
                if ((node as GroupInfo).IsCamera) { return "Camera2"; }
                return "Group";
            }

            return "";
        }

        private string getProjectorNodeImage(DeviceInfoBase prjInfo)
        {
            // Connection errors and model mismatches get fixed icon names. Every other status
            // builds a name from an icon base and a category number.
            switch (prjInfo.ConnectStatus)
            {
                //接続エラー(FDだとエラー発生回数の初期値が3以上になっていても「接続」と表示していしている為含めない
                case ProjectorConnectStatus.ERROR:
                    return "NetworkError";

                //機種不一致
                case ProjectorConnectStatus.DIFFERENT_PROJECTOR:
                    return "DifferentProjector";
                default:
                    try
                    {
                        // Starts from the projector base and number 1. A category that is neither
                        // a projector nor a flat panel therefore yields ICON_BASENAME[1] followed
                        // by "1".
                        string result = ICON_BASENAME[1];
                        const int defaultNumber = 1;
                        int number = defaultNumber;

                        //プロジェクタの場合の対象機種番号(無ければ、デフォルトの番号「1」)
                        //(モデルなし(PJLinkの機種)では、カテゴリ番号は0となっているのでダウンロードしたリストから取得して設定する)
                        var categoryNumber = prjInfo.ModelType == ModelDefinitionType.PJLink ? AdvanceWarningInterface.Instance.GetPjLinkCategoryNumber() : prjInfo.ModelInformation.Category.Number;
                        
                        //Projector
                        if (Category.IsProjectorNumber(categoryNumber))
                        {
                            result = ICON_BASENAME[1];
                            number = categoryNumber;
                        }
                        else if (Category.IsFlatPanelNumber(categoryNumber))
                        {
                            result = ICON_BASENAME[1001];
                            // Flat panel numbers are offset by 1000 for the icon suffix. Example:
                            // category 1003 gives ICON_BASENAME[1001] followed by "3".
                            number = categoryNumber-1000;
                        }
                        return $"{result}{number}";
                    }
                    catch
                    {
                    }
                    // Reached only when an exception is swallowed above, for example a missing
                    // ICON_BASENAME key or a null ModelInformation. Control then falls through to
                    // the default icon name.
                    break;
            }

            //通常プロジェクタ
            return DEFAULT_ICON_NAME;
        }

        /// <summary>
        /// Maps each combination of trap kind (error, warning, advance warning) and version (v1,
        /// v2) to one SnmpTrapType. Any other combination throws ArgumentException, so callers must
        /// pass only those six.
        /// </summary>
        private SnmpTrapType getTrapType(TrapSetting setting)
        {
            if (setting.Kind == TrapKind.ByError)
            {
                if (setting.Type == TrapType.v1)
                {
                    return SnmpTrapType.v1;
                }
                else if (TrapType.v2.Equals(setting.Type))
                {
                    return SnmpTrapType.v2;
                }
            }
            else if (TrapKind.ByWarning.Equals(setting.Kind))
            {
                if (setting.Type == TrapType.v1)
                {
                    return SnmpTrapType.WarningV1;
                }
                else if (TrapType.v2.Equals(setting.Type))
                {
                    return SnmpTrapType.WarningV2;
                }
            }
            else if (TrapKind.ByAdvanceWarning.Equals(setting.Kind))
            {
                if (setting.Type == TrapType.v1)
                {
                    return SnmpTrapType.AdvanceWarningV1;
                }
                else if (TrapType.v2.Equals(setting.Type))
                {
                    return SnmpTrapType.AdvanceWarningV2;
                }
            }
            throw new ArgumentException();
        }

        /// <summary>
        /// Flattens the three SMTP authentication shapes into one MailServerSetting. With no
        /// config, the top-level user name and password are used with PLAIN. With
        /// SmtpAuthenticationConfig, its mechanism and credentials are used. With
        /// PopBeforeSmtpConfig, the POP server's credentials, name and port are used. Any other
        /// config type leaves those fields at their MailServerSetting defaults.
        /// </summary>
        private MailServerSetting getMailServerSetting(SmtpServerConfig input)
        {
            MailServerSetting output = new MailServerSetting();

            output.MailAuthType = input.AuthenticationType;

            if (input.AuthenticationConfig == null)
            {
                output.SmtpAuthType = SmtpAuthenticationMechanism.PLAIN;
                output.User = input.UserName;
                output.Password = input.Password;
                output.PopName = "";
                // Without POP-before-SMTP there is no POP server, so the name is empty and the
                // port falls back to 110, the standard POP3 port.
                output.PopPort = 110;
            }
            else if (input.AuthenticationConfig is SmtpAuthenticationConfig)
            {
                SmtpAuthenticationConfig smtp = input.AuthenticationConfig as SmtpAuthenticationConfig;
                output.SmtpAuthType = smtp.Mechanism;
                output.User = smtp.UserName;
                output.Password = smtp.Password;
                output.PopName = "";
                output.PopPort = 110;
            }
            else if (input.AuthenticationConfig is PopBeforeSmtpConfig)
            {
                PopBeforeSmtpConfig smtp = input.AuthenticationConfig as PopBeforeSmtpConfig;
                output.SmtpAuthType = SmtpAuthenticationMechanism.PLAIN;
                output.User = smtp.PopServer.UserName;
                output.Password = smtp.PopServer.Password;
                output.PopName = smtp.PopServer.ServerName;
                output.PopPort = smtp.PopServer.PortNumber;
            }

            return output;
        }

        private TransmissionProhibitionSetting getProhibitionSetting(NotConnectWarningConditionConfig config)
        {
            TransmissionProhibitionSetting output = new TransmissionProhibitionSetting();


            // Only the first date-time condition is read. With none, the result is disabled and
            // ProhibitionDate keeps whatever TransmissionProhibitionSetting starts with.
            if (0 < config.DateTimeConditions.Count)
            {
                output.IsEnable = config.DateTimeConditions[0].Enabled;
                output.ProhibitionDate = getProhibitionDateInfoList(config.DateTimeConditions[0]);

                //不定義のデータは追加する
                foreach (int dayOfWeek in Enum.GetValues(typeof(DayOfWeek)))
                {
                    //設定された期間リストの中にプロジェクタの値がなければ
                    if (!output.ProhibitionDate.Exists(item => dayOfWeek == item.DayOfWeek))
                    {
                        // Pads the list so that every day of the week has an entry. Missing days
                        // get a disabled entry starting at 00:00 and lasting one hour. Padded
                        // entries are added after the configured ones, so the list is not ordered
                        // by day.
                        output.ProhibitionDate.Add(new ProhibitionDateInfo()
                        {
                            IsEnable = false,
                            StartTime = new TimeInfo { Hour = 0, Minutes = 0 },
                            Type = IntervalSettingType.DayOfWeekSpan,
                            Date = ProhibitionDateInfo.DEFAULT_DATE,
                            DayOfWeek = dayOfWeek,
                            DurationHour = 1,//default:1hour
                        });
                    }
                }
            }
            else
            {
                output.IsEnable = false;
            }

            return output;
        }

        private TransmissionProhibitionSetting getProhibitionSetting(SendConditionConfig config)
        {
            TransmissionProhibitionSetting output = new TransmissionProhibitionSetting();

            // Same conversion as the not-connect overload, but without padding missing weekdays.
            if (0 < config.DateTimeConditions.Count)
            {
                output.IsEnable = config.DateTimeConditions[0].Enabled;
                output.ProhibitionDate = getProhibitionDateInfoList(config.DateTimeConditions[0]);
            }
            else
            {
                output.IsEnable = false;
            }

            return output;
        }

        /// <summary>
        /// Flattens nested MultiConditionalSettings recursively in order. Only
        /// DayOfWeekSpanCondition leaves are kept, and other condition types are dropped.
        /// </summary>
        private List<ProhibitionDateInfo> getProhibitionDateInfoList(MultiConditionalSettings<DateTime> config)
        {
            List<ProhibitionDateInfo> list = new List<ProhibitionDateInfo>();

            foreach (ConditionalSettingBase<DateTime> item in config.Conditions)
            {
                if (item is MultiConditionalSettings<DateTime>)
                {
                    list.AddRange(getProhibitionDateInfoList(item as MultiConditionalSettings<DateTime>));
                }
                else if (item is DayOfWeekSpanCondition)
                {
                    list.Add(getProhibitionDateInfo(item as DayOfWeekSpanCondition));
                }
            }
            return list;
        }

        private ProhibitionDateInfo getProhibitionDateInfo(DayOfWeekSpanCondition config)
        {
            // StartTime = { ... } is a nested object initializer. It sets Hour and Minutes on the
            // StartTime instance the new object already holds rather than creating a new one.
            ProhibitionDateInfo prohibition = new ProhibitionDateInfo()
            {
                IsEnable = config.Enabled,
                Type = IntervalSettingType.DayOfWeekSpan,
                Date = ProhibitionDateInfo.DEFAULT_DATE,
                DayOfWeek = (int)config.StartDayOfWeek,
                StartTime = { Hour = config.Start.Hour, Minutes = config.Start.Minute },
                DurationHour = (int)Math.Floor(config.Duration.TotalHours),
            };

            return prohibition;
        }

        /// <summary>
        /// If the resolved authentication type equals the stored one, fields are merged one by one.
        /// Otherwise every field is overwritten with the edited values.
        /// </summary>
        private void setMailServerSetting(MailServerSetting before, MailServerSetting changed, ref SmtpServerConfig output)
        {
            SmtpAuthenticationType auth_type = checkChengedValue<SmtpAuthenticationType>(before.MailAuthType, changed.MailAuthType, output.AuthenticationType);
            if (output.AuthenticationType == auth_type)
            {
                changeMailServerSetting(before, changed, ref output);
            }
            else
            {
                createMailServerSetting(auth_type, changed, ref output);
            }
        }

        /// <summary>
        /// Chooses which fields to merge by the type of AuthenticationConfig already held in
        /// output. The POP server name and port are touched only for POP-before-SMTP.
        /// </summary>
        private void changeMailServerSetting(MailServerSetting before, MailServerSetting changed, ref SmtpServerConfig output)
        {
            if (output.AuthenticationConfig == null)
            {
                output.UserName = checkChengedValue<string>(before.User, changed.User, output.UserName);
                output.Password = checkChengedValue<string>(before.Password, changed.Password, output.Password);
            }
            else if (output.AuthenticationConfig is SmtpAuthenticationConfig)
            {
                SmtpAuthenticationConfig smtpAuth = output.AuthenticationConfig as SmtpAuthenticationConfig;
                smtpAuth.Mechanism = checkChengedValue<SmtpAuthenticationMechanism>(before.SmtpAuthType, changed.SmtpAuthType, smtpAuth.Mechanism);
                smtpAuth.UserName = checkChengedValue<string>(before.User, changed.User, smtpAuth.UserName);
                smtpAuth.Password = checkChengedValue<string>(before.Password, changed.Password, smtpAuth.Password);
            }
            else if (output.AuthenticationConfig is PopBeforeSmtpConfig)
            {
                PopBeforeSmtpConfig popBeforeSmtp = output.AuthenticationConfig as PopBeforeSmtpConfig;
                popBeforeSmtp.PopServer.UserName = checkChengedValue<string>(before.User, changed.User, popBeforeSmtp.PopServer.UserName);
                popBeforeSmtp.PopServer.Password = checkChengedValue<string>(before.Password, changed.Password, popBeforeSmtp.PopServer.Password);
                popBeforeSmtp.PopServer.ServerName = checkChengedValue<string>(before.PopName, changed.PopName, popBeforeSmtp.PopServer.ServerName);
                popBeforeSmtp.PopServer.PortNumber = checkChengedValue<int>(before.PopPort, changed.PopPort, popBeforeSmtp.PopServer.PortNumber);
            }
        }

        /// <summary>
        /// Sets the new authentication type but keeps the existing AuthenticationConfig object,
        /// writing the edited values into whichever of the three shapes output already holds.
        /// </summary>
        private void createMailServerSetting(SmtpAuthenticationType auth_type, MailServerSetting changed, ref SmtpServerConfig output)
        {
            output.AuthenticationType = auth_type;
            if (output.AuthenticationConfig == null)
            {
                output.UserName = changed.User;
                output.Password = changed.Password;
            }
            else if (output.AuthenticationConfig is SmtpAuthenticationConfig)
            {
                SmtpAuthenticationConfig smtpAuth = output.AuthenticationConfig as SmtpAuthenticationConfig;
                smtpAuth.Mechanism = changed.SmtpAuthType;
                smtpAuth.UserName = changed.User;
                smtpAuth.Password = changed.Password;
            }
            else if (output.AuthenticationConfig is PopBeforeSmtpConfig)
            {
                PopBeforeSmtpConfig popBeforeSmtp = output.AuthenticationConfig as PopBeforeSmtpConfig;
                popBeforeSmtp.PopServer.UserName = changed.User;
                popBeforeSmtp.PopServer.Password = changed.Password;
                popBeforeSmtp.PopServer.ServerName = changed.PopName;
                popBeforeSmtp.PopServer.PortNumber = changed.PopPort;
            }
        }

        private void setNotConnectWarnConditions(ref NotConnectWarningConditionConfig config, TransmissionProhibitionSetting before, TransmissionProhibitionSetting after)
        {
            // Edits only the first date-time condition, the same one getProhibitionSetting reads.
            setNewConditions<WarnConditionList<DateTime>>(config.DateTimeConditions[0], before, after);
        }

        private void setSendConditions(ref MailConfig config, TransmissionProhibitionSetting before, TransmissionProhibitionSetting after)
        {
            setNewConditions<SendConditionList<DateTime>>(config.SendConditions.DateTimeConditions[0], before, after);
        }

        /// <summary>
        /// Replaces the first send condition's schedule with newSetting outright, with no
        /// before/after comparison.
        /// </summary>
        private void createNewConditions(ref MailConfig config, TransmissionProhibitionSetting newSetting)
        {
            setDayOfWeekSpanConditionList(config.SendConditions.DateTimeConditions[0], newSetting);
        }

        private void setNewConditions<T>(T condition, TransmissionProhibitionSetting before, TransmissionProhibitionSetting after) 
            where T : MultiConditionalSettings<DateTime>
        {
            condition.Enabled = checkChengedValue<bool>(before.IsEnable, after.IsEnable, condition.Enabled);
            // Entries are matched with Equals. An entry counts as added or removed when no equal
            // entry exists on the other side.
            List<ProhibitionDateInfo> addDate = after.ProhibitionDate.FindAll(a => !before.ProhibitionDate.Exists(b => b.Equals(a)));        //beforeに含まれないもの
            List<ProhibitionDateInfo> removeDate = before.ProhibitionDate.FindAll(b => !after.ProhibitionDate.Exists(a => a.Equals(b)));    //afterに含まれないもの
            // Any difference rebuilds the whole schedule from after. When nothing differs, the
            // existing conditions are left untouched.
            if ((0 < addDate.Count) || (0 < removeDate.Count))
            {
                // Expects the first child condition to be a nested MultiConditionalSettings
                // holding the day-of-week spans; the cast throws if it is not.
                setDayOfWeekSpanConditionList((MultiConditionalSettings<DateTime>)condition.Conditions[0], after);
            }
        }

        private void setDayOfWeekSpanConditionList(MultiConditionalSettings<DateTime> condition, TransmissionProhibitionSetting setting)
        {
            // Clears before adding, so the result mirrors setting exactly and in its order, with
            // no stale entries left over.
            condition.Conditions.Clear();
            createCondition(setting).ForEach(item =>
            {
                condition.Conditions.Add(item);
            });
        }

        private List<DayOfWeekSpanCondition> createCondition(TransmissionProhibitionSetting setting)
        {
            List<DayOfWeekSpanCondition> list = new List<DayOfWeekSpanCondition>();

            foreach (ProhibitionDateInfo date in setting.ProhibitionDate)
            {
                // Only DayOfWeekSpan entries become conditions. Seconds are always 0, and the
                // duration is passed in whole hours.
                if (date.Type == IntervalSettingType.DayOfWeekSpan)
                {
                    DayOfWeekSpanCondition item = new DayOfWeekSpanCondition((DayOfWeek)date.DayOfWeek, date.StartTime.Hour, date.StartTime.Minutes, 0, date.DurationHour);
                    item.Enabled = date.IsEnable;
                    list.Add(item);
                }
            }

            return list;
        }

        /// <summary>
        /// エラー情報を取得
        /// </summary>
        /// <param name="err_status"></param>
        /// <param name="info"></param>
        private void setErrorDetailInfo(ErrorStatus err_status, ref ProjectorErrorDetailInfo info)
        {
            info.Status = err_status.Type;
            info.Detail = ResourceManager.Instance.GetDetailMessage(err_status.DetailMessageId, err_status.Value);
            info.DetailMessageId = err_status.DetailMessageId;

            //エラー対処方法は改行が入っているため分割して保存する
            //右寄せの場合、先頭に空間が入ってくるので削除して追加する(AWS8.2で対応)
            foreach (string id in err_status.ProcedureMessageId)
            {
                //文字列初期化
                var temp = string.Empty;

                //procedure message取得
                string procedure_message = ResourceManager.Instance.GetProcedureMessage(id, err_status.Value);

                //改行で分割して順に格納
                var splitProcedureMessage = procedure_message.Split(new string[] { "\\n" }, StringSplitOptions.None);
                for (int i = 0; i < splitProcedureMessage.Length; i++)
                {
                    //空行の場合は保存対象外
                    if (splitProcedureMessage[i] == string.Empty)
                    {
                        continue;
                    }

                    //分割された文字列から先頭の空白文字を削除(TrimStart)して再格納(右寄せの場合、空間が入るので削除する)
                    temp += splitProcedureMessage[i].TrimStart();
                    //改行文字列の追加
                    temp += Environment.NewLine;
                }

                //procedure messageを保存
                info.ProcedureMessage.Add(temp);
            }
            info.ProcedureMessageId = err_status.ProcedureMessageId;

            foreach (var sub_status in err_status.SubStatusList)
            {
                var sub_info = new ProjectorErrorDetailInfo();

                // Each sub-status gets a fresh ProjectorErrorDetailInfo that is filled recursively
                // before being attached.
                setErrorDetailInfo(sub_status, ref sub_info);

                info.SubMessage.Add(sub_info);
            }
        }

        /// <summary>
        /// Fixed-number wrappers around getLampInfo for lamps 1 to 4.
        /// </summary>
        private LampStatus getLamp1Info(DeviceInfoBase pj)
        {
            return getLampInfo(pj, 1);
        }
        private LampStatus getLamp2Info(DeviceInfoBase pj)
        {
            return getLampInfo(pj, 2);
        }
        private LampStatus getLamp3Info(DeviceInfoBase pj)
        {
            return getLampInfo(pj, 3);
        }
        private LampStatus getLamp4Info(DeviceInfoBase pj)
        {
            return getLampInfo(pj, 4);
        }

        /// <summary>
        /// ランプ情報を取得
        /// </summary>
        /// <param name="device"></param>
        /// <param name="lampNumber"></param>
        /// <returns></returns>
        private LampStatus getLampInfo(DeviceInfoBase device, int lampNumber)
        {
            bool[] isExistInfoArr = { device.IsExistLamp1, device.IsExistLamp2, device.IsExistLamp3, device.IsExistLamp4 };
            bool[] isOnArr = { device.IsLamp1On, device.IsLamp2On, device.IsLamp3On, device.IsLamp4On };
            double?[] lampWarnArr;
            double?[] lampShutArr;
			lampWarnArr = new double?[]{ device.Lamp1WarnTime, device.Lamp2WarnTime, device.Lamp3WarnTime, device.Lamp4WarnTime };
            lampShutArr = new double?[]{ device.Lamp1ShutTime, device.Lamp2ShutTime, device.Lamp3ShutTime, device.Lamp4ShutTime };

            ProjectorInternalData[] definedPartsDatas =
                {
                    device.GetDefinedPartsData(InternalDataId.LampUsedTime1),
                    device.GetDefinedPartsData(InternalDataId.LampUsedTime2),
                    device.GetDefinedPartsData(InternalDataId.LampUsedTime3),
                    device.GetDefinedPartsData(InternalDataId.LampUsedTime4),
                };
            ProjectorInternalData[] partsDatas =
                {
                    device.GetAvailablePartsData(InternalDataId.LampUsedTime1),
                    device.GetAvailablePartsData(InternalDataId.LampUsedTime2),
                    device.GetAvailablePartsData(InternalDataId.LampUsedTime3),
                    device.GetAvailablePartsData(InternalDataId.LampUsedTime4),
                };

            // lampNumber must be 1 to 4. Any other value indexes outside the four-element arrays
            // and throws IndexOutOfRangeException.
            int number = lampNumber - 1;

            LampStatus lampstatus = new LampStatus();
            lampstatus.IsExist = isExistInfoArr[number];
            lampstatus.IsOn = isOnArr[number];
            // A time of -1 means the device has no defined used-time data for this lamp.
            lampstatus.Time = definedPartsDatas[number]?.ToDoubleValue() ?? -1;

            //プロジェクタ部品アドバイザー部品データはLampUsedTimeで上記dataは使われないのでTresholdのWarning/Errorが設定されない件
            PreWarningPartsData pre_parts = partsDatas[number] as PreWarningPartsData;
            // The available parts data for the lamp counts as a pre-warning source only when it is
            // a PreWarningPartsData whose value is valid.
            var isPreWaring = pre_parts != null ? pre_parts.IsValueValid : false;

            // Thresholds are reported only for PJLink models, models that support warn and shut
            // times, or lamps with valid pre-warning data. A missing time within them becomes -1.
            // In every other case Threshold is null, so clients must check it before reading
            // Warning or Error.
            if (device.ModelInformation.IsPjLinkModel || device.ModelInformation.SupportsLampWarnShutTime || isPreWaring)
            {
                lampstatus.Threshold.Warning = lampWarnArr[number] ?? -1;
                lampstatus.Threshold.Error = lampShutArr[number] ?? -1;
            }
            else
            {
                lampstatus.Threshold = null;
            }

            return lampstatus;
        }

        /// <summary>
        /// プロジェクタ情報未登録状態時の値を返却
        /// </summary>
        /// <returns></returns>
        private RemoteProjectorInfo NotFoundProjectorValue()
        {
            // Represents a projector that is not registered: every string field is empty, and
            // PowerOnCount is null rather than a number.
            var pjInfo = new ProjectorInfo(string.Empty, string.Empty, string.Empty, string.Empty);

            var remoteInfo = new RemoteProjectorInfo(pjInfo);

            remoteInfo.PowerOnCount = null;

            return remoteInfo;
        }

        /// <summary>
        /// RemoteInterface.Data.RemoteNetworkCameraInfo から PJAW.ProjectorInformation.NetworkCameraInfo に変換する。
        /// </summary>
        /// <param name="remoteNetworkCamera"></param>
        /// <returns></returns>
        private TALTEREL.ProjectorInformation.NetworkCameraInfo convertNetworkCameraInfo(RemoteNetworkCameraInfo remoteNetworkCamera)
        {
            // Returns null both when no camera is supplied and when it is marked not in use, so
            // callers cannot tell these two cases apart.
            if (remoteNetworkCamera == null)
            {
                return null;
            }

            if (!remoteNetworkCamera.Use)
            {
                return null;
            }

            DioSetting dioSetting = null;
            // The DioSetting is copied field by field only when present. Otherwise the camera is
            // built with a null DioSetting.
            if (remoteNetworkCamera.DioSetting != null)
            {
                dioSetting = new DioSetting(
                    remoteNetworkCamera.DioSetting.Level,
                    remoteNetworkCamera.DioSetting.CutoutList,
                    remoteNetworkCamera.DioSetting.Interval,
                    remoteNetworkCamera.DioSetting.PersonDetMask,
                    remoteNetworkCamera.DioSetting.PopupDet);
            }

            TALTEREL.ProjectorInformation.NetworkCameraInfo networkCameraInfo =
                new TALTEREL.ProjectorInformation.NetworkCameraInfo(
                    remoteNetworkCamera.IpAddr,
                    remoteNetworkCamera.User,
                    remoteNetworkCamera.Password,
                    dioSetting,
                    remoteNetworkCamera.TargetId);

            return networkCameraInfo;
        }

        /// <summary>
        /// RemoteInterface.Data.RemoteDigitalLinkSwitcherInfo から PJAW.ProjectorInformation.DigitalLinkSwitcherInfo に変換する。
        /// </summary>
        /// <param name="remoteDigitalLinkSwitcher"></param>
        /// <returns></returns>
        private TALTEREL.ProjectorInformation.DigitalLinkSwitcherInfo convertDigitalLinkSwitcherInfo(RemoteDigitalLinkSwitcherInfo remoteDigitalLinkSwitcher)
        {
            // As with cameras, null is returned both for no switcher and for an unused switcher.
            if (remoteDigitalLinkSwitcher == null)
            {
                return null;
            }

            if (!remoteDigitalLinkSwitcher.Use)
            {
                return null;
            }

            TALTEREL.ProjectorInformation.DigitalLinkSwitcherInfo digitalLinkSwitcher =
                new TALTEREL.ProjectorInformation.DigitalLinkSwitcherInfo(
                    remoteDigitalLinkSwitcher.IpAddr,
                    remoteDigitalLinkSwitcher.User,
                    remoteDigitalLinkSwitcher.Password,
                    remoteDigitalLinkSwitcher.TargetId);

            return digitalLinkSwitcher;
        }

        /// <summary>
        /// 画像をコピーする。
        /// </summary>
        /// <param name="srcImagePath"></param>
        /// <param name="dstImagePath"></param>
        /// <returns></returns>
        private string copyImage(string srcImagePath, string dstImagePath)
        {
            using (ImageFileAccess access = new ImageFileAccess(dstImagePath, false, false))
            {
            }

            // Declared outside the try so that the finally block can dispose the loaded image on
            // every return path.
            Image result = null;
            try
            {
                bool isSucess = false;
                using (var access = new ImageFileAccess(srcImagePath, false, false))
                {
                    isSucess = access.GetData(out result);
                }
                // Returns an empty string when the read fails, when no image is produced, or when
                // the write fails. It returns dstImagePath only after a successful write.
                if (!isSucess)
                {
                    return string.Empty;
                }
                if (result == null)
                {
                    return string.Empty;
                }
                using (var access = new ImageFileAccess(dstImagePath, false, false))
                {
                    isSucess = access.SetData(result);
                }
                if (!isSucess)
                {
                    return string.Empty;
                }
            }
            finally
            {
                if (result != null)
                {
                    result.Dispose();
                    result = null;
                }
            }
            return dstImagePath;
        }

        /// <summary>
        /// 画像データ保存先フォルダのルートパスを返します。
        /// </summary>
        /// <returns></returns>
        private string getNetworkCameraSaveRootFolderPath()
        {
            // Camera images share one folder under the web temp path. The camera id and session id
            // in each file name keep the files apart.
            return Path.Combine(ApplicationInfo.WebTempFolderPath, NETWORK_CAMERA_FOLDER);
        }

        /// <summary>
        /// 画像データ保存用ファイルパスを生成します。(ファイル名=ネットカメラID_セッションID_ファイル名)
        /// </summary>
        /// <param name="networkCameraId"></param>
        /// <param name="sessionId"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string createNetworkCameraSaveFilePath(Guid networkCameraId, Guid sessionId, string fileName)
        {
            // Guid.ToString() uses the hyphenated 36-character form. Example: a file name of
            // "a.jpg" becomes the camera id, an underscore, the session id, another underscore,
            // then "a.jpg".
            string path = string.Format("{0}_{1}_{2}", networkCameraId.ToString(), sessionId.ToString(), fileName);
            return Path.Combine(getNetworkCameraSaveRootFolderPath(), path);
        }

        /// <summary>
        /// プレビュー画像の保存先フォルダのルートパスを返します。
        /// </summary>
        /// <returns></returns>
        private string getRemotePreviewSaveRootFolderPath()
        {
            return Path.Combine(ApplicationInfo.WebTempFolderPath, REMOTE_PREVIEW_FOLDER);
        }

        /// <summary>
        /// プレビュー画像保存用ファイルパスを生成します。(保存先=ルート\デバイスID\ファイル名)
        /// 指定した保存先にファイルが存在する場合は、数値を付加して空の保存先を作成します。
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="fileName"></param>
        /// <returns></returns>
        private string createRemotePreviewSaveFilePath(Guid deviceId, string fileName)
        {
            string path = string.Format("{0}", fileName);
            // Preview files are grouped in one subfolder per device id.
            string savePath = Path.Combine(getRemotePreviewSaveRootFolderPath(), deviceId.ToString());
            return GetNumberedFilePath(savePath, path);
        }

        /// <summary>
        /// ネットワークカメラIDが一致するファイルパス一覧を取得
        /// </summary>
        /// <param name="networkCameraId"></param>
        /// <returns></returns>
        private string[] getNetworkCameraSaveFilePathListForNetworkCameraId(Guid networkCameraId)
        {
            // Matches every file whose name starts with the camera id and an underscore, across
            // all sessions and subfolders. Directory.GetFiles throws DirectoryNotFoundException if
            // the root folder does not exist.
            return Directory.GetFiles(getNetworkCameraSaveRootFolderPath(), string.Format("{0}_*", networkCameraId.ToString()), SearchOption.AllDirectories);
        }
    }
}
