/*
 * Builds arrays of IStringConverter objects, each of which gives one line of comma-separated
 * export text. WiredManagerInfoStringConverterListCreator frames projector rows between a
 * "START,<version>" line and an "END" line. One overload matches a file's projectors against each
 * group's current projectors. The other looks up projectors by index string.
 * SimpleInfoStringConverterListCreator writes a title, version and save-time header, a blank line,
 * column names, one converter per projector, and a "[EOF]" line. WiredManagerStringConverter and
 * WirelessSettingStringConverter each turn a single setting into text.
 */
using BRIROREN.Resource;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// プロジェクタ情報StringList生成ファクトリ（手動）
    /// </summary>
    public static class WiredManagerInfoStringConverterListCreator
    {
        #region 公開メソッド
        /// <summary>
		/// 文字列生成インターフェースの配列生成
		/// </summary>

        public static IStringConverter[] Create(ClsBRIRORENDataControl clsDataControl, List<ClsGroupInfo> groupList, List<ClsProjectorInfo> projInfoList)
        {
            // Empty or null input gives null, not an empty array, so callers must check for null.
            if (groupList == null || groupList.Count == 0)
            {
                return null;
            }

            if (projInfoList == null || projInfoList.Count == 0)
            {
                return null;
            }

            List<IStringConverter> converterList = new List<IStringConverter>();
            converterList.AddRange(StringConverterCreator.Create(createHeader()));

            // For each group, it keeps the group's current projectors whose Index also appears in
            // projInfoList, in projInfoList order. It adds the system's copy rather than the
            // file's copy.
            foreach (ClsGroupInfo groupInfo in groupList)
            {
                List<ClsProjectorInfo> projectorInfoList = clsDataControl.ProjectorInfo.GetProjListByGroup(groupInfo.Index);

                List<ClsProjectorInfo> exportTargetProjectorList = new List<ClsProjectorInfo>();

                foreach (ClsProjectorInfo fileProjectorInfo in projInfoList)
                {
                    foreach (ClsProjectorInfo systemProjectorInfo in projectorInfoList)
                    {
                        if (fileProjectorInfo.Index == systemProjectorInfo.Index)
                        {
                            exportTargetProjectorList.Add(systemProjectorInfo);
                            // The break stops at the first match for each file entry, but the same
                            // Index listed twice in projInfoList still exports twice.
                            break;
                        }
                    }
                }

                // Numbering restarts at 1 for each group. If a group holds 3, 5 and 7 and the list
                // gives 7 then 3, projector 7 is No. 1 and projector 3 is No. 2.
                for (int i = 0; i < exportTargetProjectorList.Count; i++)
                {
                    converterList.Add(new WiredManagerInfoOneProjectorInfoStringConverter(groupInfo, exportTargetProjectorList[i], i + 1));
                }
            }

            // The END line is added once, after all groups.
            converterList.AddRange(StringConverterCreator.Create(createEnd()));

            return converterList.ToArray();
        }

        /// <summary>
        /// 文字列生成インターフェースの配列生成
        /// </summary>
        public static IStringConverter[] Create(List<string> projectorIndexList, ClsBRIRORENMainControl BRIRORENMainControl)
        {
            // Only an empty list returns null here. Unlike the other overload, this one writes
            // version 1.0 in its header.
            if (projectorIndexList.Count == 0)
            {
                return null;
            }

            List<IStringConverter> converterList = new List<IStringConverter>();
            converterList.AddRange(StringConverterCreator.Create(createHeader("1.0")));

            foreach (string projectorIndex in projectorIndexList)
            {
                // Each projector becomes one fixed text row built by createInfo.
                converterList.Add(StringConverterCreator.Create(createInfo(projectorIndex, BRIRORENMainControl)));
            }

            converterList.AddRange(StringConverterCreator.Create(createEnd()));

            return converterList.ToArray();
        }

        /// <summary>
        /// The fields are, in order: group name, model, name, IP address, user, password, PJLink
        /// password, and the command port from the app config. They are joined with commas as they
        /// are, without quoting.
        /// </summary>
        private static string createInfo(string projectorIndex, ClsBRIRORENMainControl BRIRORENMainControl)
        {
            ClsProjectorInfo info = BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetProjInfo(projectorIndex);

            string groupName = BRIRORENMainControl.BRIRORENDataControl.ProjectorInfo.GetParentGroupName(projectorIndex);

            List<string> information = new List<string>();

            information.Add(groupName);
            information.Add(info.ModelName);
            information.Add(info.Name);
            information.Add(info.IPAddressStr);
            information.Add(info.User);
            information.Add(info.Password);
            information.Add(info.PJLinkPassword);
            information.Add(ClsAppConfig.CommandPortNo);

            return string.Join(",", information);
        }

        #endregion

        #region 非公開メソッド

        private static string[] createHeader(string versionNumber)
        {
            List<string> ret = new List<string>();

            // For example, "1.0" gives the single line "START,1.0".
            string header = "START," + versionNumber;
            ret.Add(header);

            return ret.ToArray();
        }
        private static string[] createHeader()
        {
            List<string> header = new List<string> { "START,1.1" };

            return header.ToArray();
        }

        private static string[] createEnd()
        {
            List<string> end = new List<string> { "END" };

            return end.ToArray();
        }

        /// <summary>
        /// Produces the line "No,Group,Name,IPAddress,UserName,Password,Model".
        /// </summary>
        private static string createColumnNames()
        {
            List<string> columnNames = new List<string>();
            columnNames.Add("No");
            columnNames.Add("Group");
            columnNames.Add("Name");
            columnNames.Add("IPAddress");
            columnNames.Add("UserName");
            columnNames.Add("Password");
            columnNames.Add("Model");

            return string.Join(",", columnNames.ToArray());
        }

        #endregion
    }

    public class WiredManagerStringConverter : IStringConverter
    {
        #region メンバ変数

        /// <summary>
        /// 画面転送サポート
        /// </summary>
        private ClsBRIRORENModelInfo _modelInfo = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WiredManagerStringConverter(ClsBRIRORENModelInfo modelInfo)
        {
            _modelInfo = modelInfo;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 変換を実行し、文字列を返す
        /// </summary>
        /// <returns>変換された文字列</returns>
        public string Convert()
        {
            // Without model info the result is "0". Otherwise it is the text of
            // ScreenTransferSupport.
            string ret = "0";

            if (_modelInfo != null)
            {
                ret = _modelInfo.ScreenTransferSupport.ToString();
            }

            return ret;
        }

        #endregion
    }

    public class WirelessSettingStringConverter : IStringConverter
    {
        #region メンバ変数

        private ClsProjectorInfo _projInfo = null;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WirelessSettingStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 変換を実行し、文字列を返す
        /// </summary>
        /// <returns>変換された文字列</returns>
        public string Convert()
        {
            // The text comes entirely from ClsBRIRORENMisc.GetStr applied to the projector's
            // WirelessSetting.
            return ClsBRIRORENMisc.GetStr(_projInfo.WirelessSetting);
        }

        #endregion
    }

    /// <summary>
    /// プロジェクタ情報StringList生成ファクトリ（手動）
    /// </summary>
    public static class SimpleInfoStringConverterListCreator
    {
        /// <summary>
        /// 文字列生成インターフェースの配列生成
        /// </summary>
        public static IStringConverter[] Create(List<ClsProjectorInfo> projInfoList, List<ClsProjInfoDisplay> displayInfoList)
        {
            // A null or empty projector list gives null. displayInfoList is not checked here.
            if (projInfoList == null || projInfoList.Count == 0)
            {
                return null;
            }

            List<IStringConverter> converterList = new List<IStringConverter>();
            converterList.AddRange(StringConverterCreator.Create(createHeader()));
            // An empty line separates the header block from the column-name line.
            converterList.Add(StringConverterCreator.Create(string.Empty));
            converterList.Add(StringConverterCreator.Create(createColumnNames(displayInfoList)));

            for (int i = 0; i < projInfoList.Count; i++)
            {
                // Every row converter gets the same displayInfoList that builds the column names.
                converterList.Add(new SimpleInfoOneProjectorInfoStringConverter(projInfoList[i], displayInfoList));
            }

            // "[EOF]" closes the list, in place of the END line used by the other creator.
            converterList.Add(StringConverterCreator.Create("[EOF]"));

            return converterList.ToArray();
        }

        #region 非公開メソッド

        private static string[] createHeader()
        {
            // The header has three lines: the title, a version label followed by ",V" and the
            // version, and a save-time label followed by the local time in yyyy/MM/dd HH:mm:ss
            // form.
            List<string> header = new List<string>
                                      {
                                          BRIROREN.Resource.ClsZendaRa.GetString("Msg.Title"),
                                          string.Format("{0},V{1}", BRIROREN.Resource.ClsZendaRa.GetString("SimpleInfoStringListCreator.VersionInfo"), ClsBRIRORENMisc.GetVersionString()),
                                          string.Format("{0},{1:yyyy/MM/dd HH:mm:ss}", BRIROREN.Resource.ClsZendaRa.GetString("SimpleInfoStringListCreator.SaveDateTime"), DateTime.Now)
                                      };

            return header.ToArray();
        }

        private static string createColumnNames(List<ClsProjInfoDisplay> displayInfoList)
        {
            List<string> columnNames = new List<string>();
            // Six fixed columns always come first: name, group, status, and three firmware
            // versions.
            columnNames.Add(BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_ProjectorName"));
            columnNames.Add(BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_GroupName"));
            columnNames.Add(BRIROREN.Resource.ClsZendaRa.GetString("FrmBRIRORENMain.Column_Status"));
            columnNames.Add(BRIROREN.Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.DetailInfo_Main_Micom_Version"));
            columnNames.Add(BRIROREN.Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.DetailInfo_Sub_Micom_Version"));
            columnNames.Add(BRIROREN.Resource.ClsZendaRa.GetString("ClsBRIRORENDataControl.DetailInfo_Network_Micom_Version"));

            for (int i = 0; i < displayInfoList.Count; i++)
            {
                ClsProjInfoDisplay displayInfo = displayInfoList[i];

                // ProjectorName and Status are skipped because the fixed columns above already
                // hold their headers. Every other display column adds its header text in list
                // order.
                if (displayInfo.DataGridViewColumn.Name == "ProjectorName" || displayInfo.DataGridViewColumn.Name == "Status")
                {
                    continue;
                }

                columnNames.Add(displayInfo.DataGridViewColumn.HeaderText);
            }

            return string.Join(",", columnNames.ToArray());
        }

        #endregion
    }
}
