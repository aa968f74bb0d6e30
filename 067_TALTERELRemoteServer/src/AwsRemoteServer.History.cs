/*
 * Bridges remote-interface calls to the AdvanceWarningInterface singleton and converts its
 * internal data into the remote data types. It hands out the pending command schedule update once
 * and then clears it, reloads activation data, and reads or sets the administrator password. It
 * also builds a remote tree filtered by client type, merges edited mail address lists into the
 * configuration, and maps maintenance, fan and temperature part data. History export writes a
 * notification mail's body and log into a zip, or writes system history as CSV, either zipped or
 * left as a plain file when full device information is asked for.
 */
using System;
using TALTEREL.Controller;
using System.Collections.Generic;
using System.Text;

using System.Globalization;

using System.IO;
using System.ServiceModel;

using TALTEREL.Activation;
using TALTEREL.RemoteInterface;
using TALTEREL.RemoteInterface.Data;



using TALTEREL.Resource;

using TALTEREL.UserList;


using TALTEREL.ProjectorInformation;

using Ionic.Zip;

namespace TALTEREL.RemoteServer
{
    public partial class AwsRemoteServer : AwsRemoteInterface
    {
        #region Command Schedule Interface

        /// <summary>Get updated information of Ixritec command call schedule.</summary>
        /// <param name="session_id">ID which was set when login</param>
        /// <param name="schedule_info">Information of Ixritec command call schedule</param>
        /// <returns>If Get Ixritec command list schedule, returns No Error. </returns>
        public ErrorId GetUpdateIxritecCommandScheduleInfo(Guid session_id, out int action, out List<CommandListScheduleInfo> schedule_info)
        {
            // The out parameters are set before any early return, so a caller sees action None and
            // an empty list when no update is pending.
            ErrorId ret = ErrorId.NoError;
            action = (int)ScheduleListAction.None;
            schedule_info = new List<CommandListScheduleInfo>();

            IxritecScheduleUpdateInformation update_info = IxritecScheduleUpdateInformation.Instance;

            // If no valid update is pending, the method returns here, before the try block, so the
            // reset in the finally block is not run on this path.
            if (!update_info.IsValid)
            {
                return ErrorId.ErrorMmccScheduleInformationNone;
            }

            action = update_info.Action;

            try
            {
                foreach (IxritecScheduleInfo masterInfo in update_info.ScheduleUpdateInfoList)
                {
                    CommandListScheduleInfo new_info = new CommandListScheduleInfo();

                    // Each schedule is copied field by field into a new remote object. Its command
                    // list is then rebuilt item by item, because the source and target
                    // CommandListInfo are different types in different namespaces.
                    Utility.CopyProperty(new_info, masterInfo);

                    foreach (TALTEREL.ProjectorInformation.CommandListInfo info in masterInfo.CommandList)
                    {
                        TALTEREL.RemoteInterface.Data.CommandListInfo new_commandinfo = new TALTEREL.RemoteInterface.Data.CommandListInfo();

                        Utility.CopyProperty(new_commandinfo, info);

                        new_info.CommandList.Add(new_commandinfo);
                    }

                    schedule_info.Add(new_info);
                }
            }
            catch
            {
                // After a failure, schedule_info may still hold the entries that were converted
                // before the exception.
                ret = ErrorId.OperationFailed;
            }
            finally
            {
                // The shared update information is reset on both success and failure, so each
                // pending update is handed out by only one call.
                update_info.ResetIxritecScheduleUpdateInformation();
            }

            return ret;
        }

        /// <summary>Notice the Ixritec command call schedule setting</summary>
        /// <param name="session_id">ID which was set when login</param>
        /// <returns>If Notice the Ixritec command list schedule, returns No Error. </returns>
        public ErrorId NotifySetCommandScheduleToIxritecScheduler(Guid session_id)
        {
            return AdvanceWarningInterface.Instance.NotifySetCommandScheduleToIxritecScheduler();
        }

        #endregion

        #region Interface of PJAW server

        /// <summary>Notice the action of Activation Information Update</summary>
        public ErrorId NotifyUpdateActivationInfo()
        {
            // The worker is started only when the activation data loads without error; otherwise
            // the load error is returned unchanged.
            ErrorId ret = AdvanceWarningInterface.Instance.LoadActivationInfo();
            if (ret == ErrorId.NoError)
            {
                ret = AdvanceWarningInterface.Instance.StartWorker();
            }

            return ret;
        }
        #endregion

        public ErrorId SetAdministratorPassword(string password)
        {
            // The administrator entry is changed through the same user-change call as other users,
            // using the fixed administrator name and Administrator authority.
            return AdvanceWarningInterface.Instance.ChangeUser(UserListManager.ADMINISTRATOR_NAME,
                password,
                UserAuth.Administrator);
        }

        public string GetAdministratorPassword()
        {
            List<RegistUserInfo> list;

            // The list is asked for under the administrator name and authority, and is then
            // searched for an exact user-name match.
            ErrorId ret = AdvanceWarningInterface.Instance.GetUserList(UserListManager.ADMINISTRATOR_NAME,
                UserAuth.Administrator,
                out list);

            if (ret == ErrorId.NoError)
            {
                RegistUserInfo info = list.Find(item => { return UserListManager.ADMINISTRATOR_NAME == item.UserName; });
                if (info != null)
                {
                    return info.Password;
                }
            }

            // An empty string is returned both when the list query fails and when no administrator
            // entry is found, so callers cannot tell these two cases apart.
            return string.Empty;
        }

        #region AdvanceWarningInterface Event

        private void addEventHandler()
        {
            AdvanceWarningInterface.Instance.ActivationExpired +=
                new ActivationExpiredEventHandler(AwsIf_ActivationExpired);
        }

        private void removeEventHandler()
        {
            // Removal works with a new delegate instance because delegates compare equal when they
            // have the same target and method, so this undoes the subscription made in
            // addEventHandler.
            AdvanceWarningInterface.Instance.ActivationExpired -=
                new ActivationExpiredEventHandler(AwsIf_ActivationExpired);
        }

        void AwsIf_ActivationExpired(object sender, ActivationEventArgs e)
        {
        }

        #endregion

        private void setTreeNode(ClientSoftwareType type, RemoteTreeNode parrent, TreeNodeBase tree)
        {
            // Walks the source tree depth first and mirrors each accepted node as a RemoteTreeNode
            // under parrent, with its icon set from getNodeImage.
            foreach (TreeNodeBase node in tree.SubNodes)
            {
                // Nodes that are not devices, such as group nodes, are always kept. A device is
                // kept only when its ClientType flags contain every bit of type; for example, a
                // ClientType of Analysis plus another flag passes a type of Analysis. When a
                // device is rejected, its whole subtree is skipped too, because the recursion
                // happens only inside this branch.
                if (!(node is DeviceInfoBase) || (type == (((DeviceInfoBase)node).ClientType & type)))
                {
                    RemoteTreeNode subNode = new RemoteTreeNode(node);

                    subNode.IconId = getNodeImage(node);
                    parrent.Sub_node.Add(subNode);

                    this.setTreeNode(type, subNode, node);
                }
            }
        }

        /// <summary>
        /// Three-way merge of one value: if the client changed it (changed differs from before),
        /// the client's value wins; otherwise the current config value is kept. For example, before
        /// "a", changed "a" and config "b" gives "b", which keeps an edit made elsewhere.
        /// </summary>
        private Type checkChengedValue<Type>(Type before, Type changed, Type original)
        {
            if (before.Equals(changed) == false)
            {
                return changed;
            }
            else
            {
                return original;
            }
        }

        private void setAddressList(List<TALTEREL.Configuration.MailConfig.MailAddress> config, List<MailAddress> before, List<MailAddress> changed)
        {
            List<TALTEREL.Configuration.MailConfig.MailAddress> list = new List<TALTEREL.Configuration.MailConfig.MailAddress>();

            // The result always has changed.Count entries, so addresses the client removed from
            // the end of the list are dropped from the configuration.
            for (int i = 0; i < changed.Count; i++)
            {
                TALTEREL.Configuration.MailConfig.MailAddress item = new TALTEREL.Configuration.MailConfig.MailAddress();

                // Positions that are new on the client, or that are missing from before or config,
                // have nothing to merge against, so the client's values are taken as they are.
                if (i >= before.Count || i >= config.Count)
                {
                    item.Address = changed[i].Address;
                    item.UseAddress = changed[i].UseAddress;
                }
                else
                {
                    item.Address = this.checkChengedValue(before[i].Address, changed[i].Address, config[i].Address);
                    item.UseAddress = this.checkChengedValue(before[i].UseAddress, changed[i].UseAddress, config[i].UseAddress);
                }

                list.Add(item);
            }

            // The caller's list is emptied and refilled in place rather than replaced, so every
            // holder of this configuration list sees the merged addresses.
            config.RemoveAll(item => true);

            foreach (TALTEREL.Configuration.MailConfig.MailAddress node in list)
            {
                config.Add(node);
            }
        }
        private void setMentenancePartsList(List<PreWarningPartsData> src_list, List<PartsTimeInfo> dst_list, uint notifyThresholdDays)
        {
            foreach (PreWarningPartsData parts in src_list)
            {
                PartsTimeInfo new_info = new PartsTimeInfo();

                new_info.PartsID = parts.PartsDefId;
                new_info.PartsType = parts.Type;
                new_info.PartsName = ResourceManager.Instance.GetPartsName(parts.PartsId);
                new_info.UsedTime = parts.ResetTotalUseHour;
                // A negative Threshold means the part has no limit, so NotifyTime is set to -1
                // instead of being calculated.
                new_info.NotifyTime = parts.Threshold < 0 ? -1 : this.calcNotifyTime(parts.Threshold, parts.AverageHourPerDate, notifyThresholdDays);
                new_info.Threshold = parts.Threshold;
                new_info.RemainTime = (double)parts.RemainingDate;
                new_info.UseReset = parts.UseReset;

                dst_list.Add(new_info);
            }
        }

        /// <summary>
        /// The notification point is moved earlier by the expected use over the notice period. For
        /// example, a threshold of 10000 hours, an average of 8 hours a day and 30 days gives 10000
        /// - 240 = 9760.
        /// </summary>
        private double calcNotifyTime(double threshold, double ave_hour, uint notifyThresholdDays)
        {
            return threshold - ave_hour * notifyThresholdDays;
        }

        private ErrorId getNotificationMailContentList(TreeNodeBase node, out List<NotificationMailContent> mail_list)
        {
            // Only device nodes have notification mails; any other node gives a null list and
            // InvalidParameter.
            if (node is DeviceInfoBase)
            {
                return AdvanceWarningInterface.Instance.GetNotificationMailList(node as DeviceInfoBase, out mail_list);
            }
            else
            {
                mail_list = null;
                return ErrorId.InvalidParameter;
            }
        }

        private string getHistoryFileName(NotificationMailContent mail)
        {
            if (mail != null)
            {
                // An empty serial number is replaced by "---" so the name still has a second part.
                // The timestamp is 14 digits (year, month, day, hour, minute, second), followed by
                // an underscore and the serial.
                string sn = string.IsNullOrEmpty(mail.ProjectorInfo.SerialNumber) ? "---" : mail.ProjectorInfo.SerialNumber;

                return string.Format("{0:yyyyMMddHHmmss}_{1}", mail.DetectionDateTime, sn);
            }

            return "";
        }

        private ErrorId createHistoryFile(NotificationMailContent mail, string file_path, string file_name, out string out_file)
        {
            // The three names share the same base name. The zip is the result, and the txt and log
            // files are temporary files that are packed and then deleted.
            string zip_name = file_name + ".zip";
            string log_name = file_name + ".log";
            string txt_name = file_name + ".txt";

            string zip_file = Path.Combine(file_path, zip_name);
            string log_file = Path.Combine(file_path, log_name);
            string txt_file = Path.Combine(file_path, txt_name);

            // If a zip for this mail already exists, its name is returned and nothing is rebuilt.
            // The check is on file existence only.
            if (File.Exists(zip_file))
            {
                out_file = zip_name;
                return ErrorId.NoError;
            }

            try
            {
                ErrorId ret = ErrorId.NoError;

                if (!Directory.Exists(file_path))
                {
                    Directory.CreateDirectory(file_path);
                }

                // The mail body is written with the system default encoding and overwrites any
                // leftover temporary text file.
                using (StreamWriter sw = new StreamWriter(txt_file, false, Encoding.Default))
                {
                    sw.WriteLine(mail.BodyString);
                }

                if (string.IsNullOrEmpty(mail.SystemLogFileFullPath) == false)
                {
                    // The copied log keeps the source log's own extension instead of ".log".
                    // log_file is updated here, so the cleanup in the catch block deletes the file
                    // that was actually written.
                    log_name = file_name + Path.GetExtension(mail.SystemLogFileFullPath);
                    log_file = Path.Combine(file_path, log_name);

                    // ログファイルにアクセス中は待つ
                    var lockobj = Lock.Instance[mail.SystemLogFileFullPath];

                    try
                    {
                        // The per-path lock object comes from a shared table. HasSystemLogFile is
                        // checked inside the lock, so the copy happens only while no other holder
                        // of that path's lock is using it.
                        lock (lockobj)
                        {
                            if (mail.HasSystemLogFile)
                            {
                                File.Copy(mail.SystemLogFileFullPath, log_file, true);
                            }
                        }
                    }
                    finally
                    {
                        // The lock entry for this path is removed from the shared table even when
                        // the copy throws.
                        Lock.Instance.Remove(mail.SystemLogFileFullPath);
                    }
                }

                using (ZipFile zip = new ZipFile())
                {
                    // Entries are added with an empty directory path, so both files sit at the
                    // root of the zip.
                    zip.AddFile(txt_file, "");
                    if (mail.HasSystemLogFile)
                    {
                        zip.AddFile(log_file, "");
                    }
                    zip.Save(zip_file);
                }

                File.Delete(txt_file);
                if (mail.HasSystemLogFile)
                {
                    File.Delete(log_file);
                }

                // out_file is the zip's file name, not its full path; callers combine it with
                // file_path themselves.
                out_file = zip_name;
                return ret;
            }
            catch (Exception ex)
            {
                out_file = string.Empty;

                Logger.Instance.WriteTrace(ex);

                // Any partial zip and any temporary files are deleted, so the next call is not
                // short-circuited by a broken zip that the existence check above would otherwise
                // return.
                Utility.DeleteFile(zip_file);
                Utility.DeleteFile(log_file);
                Utility.DeleteFile(txt_file);

                return ErrorId.HistoryFileCreateFailed;
            }
        }

        private string getSystemHistoryFileName()
        {
            // The name is the current local time as 14 digits with no extension;
            // createSystemHistoryFile adds the extension.
            return string.Format("{0:yyyyMMddHHmmss}", DateTime.Now);
        }

        private ErrorId createSystemHistoryFile(List<SystemHistoryInfo> list, string file_path, string file_name, out string out_file, bool needAllInfo)
        {
            string zip_name = file_name + ".zip";
            // In full-information mode the CSV always gets the fixed name "SystemHistory.csv", and
            // file_name is used only for the zip name, which is not created in that mode.
            string csv_name = (needAllInfo ? "SystemHistory" : file_name) + ".csv";

            string csv_file = Path.Combine(file_path, csv_name);
            string zip_file = Path.Combine(file_path, zip_name);

            try
            {
                if (!Directory.Exists(file_path))
                {
                    Directory.CreateDirectory(file_path);
                }

                using (StreamWriter sw = new StreamWriter(csv_file, false, Encoding.Default))
                {
                    if (needAllInfo)
                    {
                        TreeNodeBase root = AdvanceWarningInterface.Instance.GetProjectorTree();

                        // The device list covers the devices the tree gives for the Analysis
                        // client type. Each is looked up by ID so writeSystemHistory can add
                        // runtime columns, matched to history rows by IP address.
                        DeviceIdListCreator creator = new DeviceIdListCreator(ClientSoftwareType.Analysis, root);
                        creator.CreateInfo();

                        List<DeviceInfoBase> dev_base_list = new List<DeviceInfoBase>();

                        foreach (TALTEREL.RemoteInterface.Data.Data_API.DeviceIdInfo dev_info in creator.List)
                        {
                            TreeNodeBase node = AdvanceWarningInterface.Instance.GetNode(dev_info.DeviceId);

                            // A node that is not a DeviceInfoBase is added as null, because the as
                            // cast yields null for it.
                            dev_base_list.Add(node as DeviceInfoBase);
                        }

                        this.writeSystemHistory(sw, list, dev_base_list);

                    }
                    else
                    {
                        this.writeSystemHistory(sw, list);

                    }

                }

                // Only the plain export is zipped and has its CSV removed. The full-information
                // export is returned as the bare CSV file.
                if (needAllInfo == false)
                {
                    using (ZipFile zip = new ZipFile())
                    {
                        zip.AddFile(csv_file, "");
                        zip.Save(zip_file);
                    }

                    File.Delete(csv_file);
                }

                // The returned name always matches the file that is left on disk: the CSV in
                // full-information mode, the zip otherwise.
                out_file = needAllInfo ? csv_name : zip_name;

                return ErrorId.NoError;
            }
            catch (Exception ex)
            {
                out_file = string.Empty;

                Logger.Instance.WriteTrace(ex);

                // Both possible outputs are deleted on failure, so no partial CSV or zip is left
                // behind.
                Utility.DeleteFile(csv_file);
                Utility.DeleteFile(zip_file);

                return ErrorId.SystemHistoryCreateFailed;
            }
        }

        private void writeSystemHistory(StreamWriter sw, List<SystemHistoryInfo> list)
        {
            // The file starts with three "title,value" lines (application name, version, save
            // time) and a blank line, followed by the column header row.
            sw.WriteLine("{0},{1}", Resource.ResourceManager.Instance.GetString("SystemHistory.ApplicationNameTitle"),
                Resource.ResourceManager.Instance.GetString("SystemHistory.ApplicationName"));
            sw.WriteLine("{0},{1}", Resource.ResourceManager.Instance.GetString("SystemHistory.VersionInfo"),
                ApplicationInfo.GetVersionString());
            sw.WriteLine("{0},{1}", Resource.ResourceManager.Instance.GetString("SystemHistory.SaveDateTime"),
                DateTime.Now);

            sw.WriteLine();

            sw.Write("{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.CheckDateTime"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.GroupName"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.ProjectorName"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.IpAddress"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.ModelName"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.SerialNumber"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.Status"));
            sw.WriteLine(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.Detail"));

            // Each history entry gives one row per sub-error, and the main columns are repeated on
            // every row; for example, three sub-errors give three rows. An entry with no
            // sub-errors gives a single row with an empty last column.
            for (int i = 0; i < list.Count; i++)
            {
                this.writeSystemHistoryMsg(sw, list[i]);

                for (int j = 0; j < list[i].SubErrorLog.Count; j++)
                {
                    // The first sub-error shares the row already started above, so the main
                    // columns are written again only from the second sub-error on.
                    if (j != 0)
                    {
                        this.writeSystemHistoryMsg(sw, list[i]);
                    }
                    sw.Write(",\"{0}\"", list[i].SubErrorLog[j].Detail);
                    sw.WriteLine();
                }

                if (list[i].SubErrorLog.Count == 0)
                {
                    // Writes the comma for the empty detail column and ends the row, so rows
                    // without sub-errors keep the same column count.
                    sw.WriteLine(",");
                }
            }
        }

        private void writeSystemHistoryMsg(StreamWriter sw, SystemHistoryInfo info)
        {
            sw.Write("{0}", info.Date);
            // Group, projector name and detail text are wrapped in double quotes, so commas inside
            // them stay within one CSV field.
            sw.Write(",\"{0}\"", info.Group);
            sw.Write(",\"{0}\"", info.Projector);

            sw.Write(",{0}", info.IpAddr);
            sw.Write(",{0}", info.ModelName);
            // An empty serial number is shown as "---", the same placeholder used in history file
            // names.
            sw.Write(",{0}", string.IsNullOrEmpty(info.SerialNumber) ? "---" : info.SerialNumber);
            sw.Write(",{0}", this.getErrorTypeString(info.ErrorLog.Status));
            sw.Write(",\"{0}\"", info.ErrorLog.Detail);
        }

        private void writeSystemHistory(StreamWriter sw, List<SystemHistoryInfo> list, List<DeviceInfoBase> devInfoBaseList)
        {
            sw.WriteLine("{0},{1}", Resource.ResourceManager.Instance.GetString("SystemHistory.ApplicationNameTitle"),
                Resource.ResourceManager.Instance.GetString("SystemHistory.ApplicationName"));
            sw.WriteLine("{0},{1}", Resource.ResourceManager.Instance.GetString("SystemHistory.VersionInfo"),
                ApplicationInfo.GetVersionString());
            sw.WriteLine("{0},{1}", Resource.ResourceManager.Instance.GetString("SystemHistory.SaveDateTime"),
                DateTime.Now);

            sw.WriteLine();

            sw.Write("{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.CheckDateTime"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.GroupName"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.ProjectorName"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.IpAddress"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.ModelName"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.SerialNumber"));

            // Set runtime and average time per day are placed between serial number and status,
            // matching the order used by the three-argument writeSystemHistoryMsg.
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.SetRuntime"));
            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.OneDayAveTime"));

            sw.Write(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.Status"));
            sw.WriteLine(",{0}", Resource.ResourceManager.Instance.GetString("SystemHistory.Detail"));

            for (int i = 0; i < list.Count; i++)
            {
                this.writeSystemHistoryMsg(sw, list[i], devInfoBaseList);

                for (int j = 0; j < list[i].SubErrorLog.Count; j++)
                {
                    if (j != 0)
                    {
                        this.writeSystemHistoryMsg(sw, list[i], devInfoBaseList);
                    }
                    sw.Write(",\"{0}\"", list[i].SubErrorLog[j].Detail);
                    sw.WriteLine();
                }

                if (list[i].SubErrorLog.Count == 0)
                {
                    sw.WriteLine(",");
                }
            }
        }

        private void writeSystemHistoryMsg(StreamWriter sw, SystemHistoryInfo info, List<DeviceInfoBase> devInfoBaseList)
        {
            sw.Write("{0}", info.Date);
            sw.Write(",\"{0}\"", info.Group);
            sw.Write(",\"{0}\"", info.Projector);

            sw.Write(",{0}", info.IpAddr);
            sw.Write(",{0}", info.ModelName);
            sw.Write(",{0}", string.IsNullOrEmpty(info.SerialNumber) ? "---" : info.SerialNumber);

            // The device is matched by exact string equality of its IP address, and the first
            // match is used.
            var projector = devInfoBaseList.Find(
                item => { return item.IpAddress.Equals(info.IpAddr); });

            if (projector != null)
            {
                // A device without set runtime data gets 0 in that column rather than an empty
                // field.
                if (projector.SetRunTimeData == null)
                    sw.Write(",{0}", 0);
                else
                    sw.Write(",{0}", projector.SetRunTimeData.ToIntValue());

                // The average runtime per day is passed to getRemovedStringDecimalPoint with 2 as
                // the digit count.
                sw.Write(",{0}", this.getRemovedStringDecimalPoint(projector.AverageRuntimePerDayString, 2));
            }
            else
            {
                // With no matching device, two empty fields are written so the status and detail
                // columns stay aligned with the header.
                sw.Write(",,");
            }

            sw.Write(",{0}", this.getErrorTypeString(info.ErrorLog.Status));
            sw.Write(",\"{0}\"", info.ErrorLog.Detail);
        }

        private string getErrorTypeString(ErrorType type)
        {
            string ret = string.Empty;

            // Flags are checked in priority order Error, Warning, Notice, so a status with both
            // Error and Warning bits shows as Error. A status with none of the three bits gives an
            // empty string.
            if (0 != (ErrorType.Error & type))
            {
                ret = Resource.ResourceManager.Instance.GetString("SystemHistory.Error");
            }
            else if (0 != (ErrorType.Warning & type))
            {
                ret = Resource.ResourceManager.Instance.GetString("SystemHistory.Warning");
            }
            else if (0 != (ErrorType.Notice & type))
            {
                ret = Resource.ResourceManager.Instance.GetString("SystemHistory.Information");
            }
            else
            {
                ret = string.Empty;
            }

            return ret;
        }

        private string getStatusErrorTypeString(PreWarningPartsData preParts, List<PartsTimeInfo> mtInfo)
        {
            string ret = string.Empty;

            // The part is matched by PartsID against PartsDefId, the same ID that
            // setMentenancePartsList copies into PartsID.
            var info = mtInfo.Find(
                item => { return item.PartsID.CompareTo(preParts.PartsDefId) == 0; });

            // A negative threshold means the part has no limit, so no status text is produced.
            if (info.Threshold >= 0)
            {
                // Used time at or above 100% of the threshold reports Warning. For example, with a
                // threshold of 10000 and a NotifyTime of 9760, a used time of 10000 gives Warning,
                // 9800 gives Normal and 9000 gives Good.
                if ((info.UsedTime / info.Threshold) * 100d >= 100d)
                {
                    ret = Resource.ResourceManager.Instance.GetString("MonthlyReport.Warning");
                }
                else
                {
                    if (info.UsedTime >= info.NotifyTime)
                    {
                        ret = Resource.ResourceManager.Instance.GetString("MonthlyReport.Normal");
                    }
                    else
                    {
                        ret = Resource.ResourceManager.Instance.GetString("MonthlyReport.Good");
                    }
                }
            }
            else
            {
                ret = string.Empty;
            }

            return ret;
        }

        private string getShutter(DeviceInfoBase pj)
        {
            // The resource key is built from the enum value's name. When the lookup gives an empty
            // string, "---" is shown instead.
            string ret = Resource.ResourceManager.Instance.GetString(
                string.Format("ProjectorAvMuteStatus.{0}", pj.AvMuteStatus.ToString()));

            return ("" != ret) ? ret : "---";
        }

        private string getPowerStatus(DeviceInfoBase pj)
        {
            string ret = Resource.ResourceManager.Instance.GetString(
                string.Format("ProjectorPowerStatus.{0}", pj.PowerStatus.ToString()));

            return ("" != ret) ? ret : "---";
        }

        private string getLampSelect(DeviceInfoBase pj)
        {
            // LampMode itself is used as the resource key, with the same "---" fallback when the
            // lookup is empty.
            string ret = Resource.ResourceManager.Instance.GetString(pj.LampMode);

            return ("" != ret) ? ret : "---";
        }

        private void setFanParts(List<FanParts> FanPartsList, DeviceInfoBase pj)
        {
            // Three kinds of fan data are mapped into one FanParts shape, and FanPartsType records
            // which kind each entry came from. Entries of any other type are skipped.
            foreach (var fanData in pj.GetFanPartsData())
            {
                if (fanData is FanPartsData)
                {
                    FanPartsData fanPartsData = fanData as FanPartsData;

                    FanParts fanParts = new FanParts();
                    fanParts.PartsId = fanPartsData.PartsId;
                    fanParts.Name = ResourceManager.Instance.GetPartsName(fanPartsData.PartsId);

                    fanParts.Voltage = fanPartsData.DoubleValueStr;

                    fanParts.Threshold.Warning = fanPartsData.Threshold;
                    // For this kind the error threshold is not stored on the part; it is the scale
                    // maximum chosen by getVoltageMaxValue from the warning threshold.
                    fanParts.Threshold.Error = getVoltageMaxValue(fanPartsData.Threshold);

                    fanParts.Status = convertFanStatus(fanPartsData.Status);

                    fanParts.Rpm = fanPartsData.Rpm;
                    fanParts.FanPartsType = FanParts.FanPartsDataType.FanPartsData;

                    fanParts.TargetRpm = fanPartsData.TargetRpm;

                    FanPartsList.Add(fanParts);
                }
                else if (fanData is SimpleFanPartsData)
                {
                    SimpleFanPartsData fanPartsData = fanData as SimpleFanPartsData;

                    FanParts fanParts = new FanParts();
                    fanParts.PartsId = fanPartsData.PartsId;
                    fanParts.Name = ResourceManager.Instance.GetPartsName(fanPartsData.PartsId);

                    fanParts.Voltage = fanPartsData.DoubleValueStr;

                    fanParts.Threshold.Warning = fanPartsData.WarningRpm;
                    fanParts.Threshold.Error = fanPartsData.RatedRpm;

                    fanParts.Status = convertFanStatus(fanPartsData.Status);

                    // This kind has no rpm reading, so Rpm and TargetRpm are set to -1.
                    fanParts.Rpm = -1d;
                    fanParts.FanPartsType = FanParts.FanPartsDataType.SimpleFanPartsData;

                    fanParts.TargetRpm = -1d;

                    FanPartsList.Add(fanParts);
                }
                else if (fanData is SelfBitFanPartsData)
                {
                    SelfBitFanPartsData fanPartsData = fanData as SelfBitFanPartsData;

                    FanParts fanParts = new FanParts();
                    fanParts.PartsId = fanPartsData.PartsId;
                    fanParts.Name = ResourceManager.Instance.GetPartsName(fanPartsData.PartsId);

                    //Rpm
                    fanParts.Voltage = fanPartsData.Rpm.ToString(new CultureInfo("ja-JP"));

                    // Both thresholds are set to the rated rpm, because this kind has no separate
                    // warning level.
                    fanParts.Threshold.Warning = fanPartsData.RatedRpm;
                    fanParts.Threshold.Error = fanPartsData.RatedRpm;

                    fanParts.Status = convertFanStatus(fanPartsData.Status);

                    fanParts.Rpm = fanPartsData.Rpm;
                    fanParts.FanPartsType = FanParts.FanPartsDataType.SelfBitFanPartsData;

                    fanParts.TargetRpm = fanPartsData.TargetRpm;

                    FanPartsList.Add(fanParts);
                }
            }
        }

        private double getVoltageMaxValue(double threshold)
        {
            // A threshold above _FUN_DUTY_MODEL_THRESHOLD selects the duty scale maximum; any
            // other threshold selects the voltage scale maximum.
            if (_FUN_DUTY_MODEL_THRESHOLD < threshold)
            {
                return _FUN_DUTY_MAX;
            }

            return _VOLTAGE_MAX;
        }

        private FanParts.FanStatus convertFanStatus(ProjectorInternalData.ErrorStatus status)
        {
            switch (status)
            {
                case ProjectorInternalData.ErrorStatus.None: return FanParts.FanStatus.None;
                case ProjectorInternalData.ErrorStatus.Faulty: return FanParts.FanStatus.Faulty;
                case ProjectorInternalData.ErrorStatus.Warning: return FanParts.FanStatus.Warning;
            }

            // Any status other than the three mapped above is reported as Warning.
            return FanParts.FanStatus.Warning;
        }

        private void setTemperature(List<TemperatureParts> temperatureList, DeviceInfoBase device)
        {
            foreach (TemperaturePartsData partsData in device.TemperaturePartsList)
            {
                TemperatureParts temperature;

                // The choice depends only on IsValueValid, and each part adds exactly one entry to
                // the list.
                if (partsData.IsValueValid)
                {
                    temperature = getValidTemperature(partsData);
                }
                else
                {
                    temperature = getInvalidTemperature(partsData);
                }

                temperatureList.Add(temperature);
            }
        }

        private TemperatureParts getInvalidTemperature(TemperaturePartsData partsData)
        {
            return new TemperatureParts
            {
                PartsId = partsData.PartsId,
                Name = ResourceManager.Instance.GetPartsName(partsData.PartsId),
                TemperatureC = "---",
                TemperatureF = "---",
                Threshold = { Warning = 100d, Error = 100d }
            };
        }

        private TemperatureParts getValidTemperature(TemperaturePartsData partsData)
        {
            return new TemperatureParts
            {
                PartsId = partsData.PartsId,
                Name = ResourceManager.Instance.GetPartsName(partsData.PartsId),
                TemperatureC = Utility.GetIntString(partsData.CurrentTemperature.DegC),
                TemperatureF = Utility.GetIntString(partsData.CurrentTemperature.DegF),
                Threshold = { Warning = partsData.WarningTemperature.DegC, Error = partsData.ShutdownTemperature.DegC }
            };
        }
    }
}
