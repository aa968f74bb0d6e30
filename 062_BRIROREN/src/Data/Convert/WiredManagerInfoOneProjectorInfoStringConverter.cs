/*
 * Builds one comma-separated line for a projector in a group for this mode. The line has a fixed
 * set of seven fields: group name, projector name, IP address, user, PJLink password, model name,
 * and a number derived from the group index. None of the fields are quoted, and the converters are
 * evaluated only when StringJoiner.Join runs.
 */
using System;
using System.Collections.Generic;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// 有線LAN構成無しMode用のプロジェクター情報の文字列変換
    /// </summary>
    public class WiredManagerInfoOneProjectorInfoStringConverter : IStringConverter
    {
       /// <summary>
        /// グループ情報
        /// </summary>
        private ClsGroupInfo _groupInfo;
        /// <summary>
        /// The projector whose name, address, credentials and model fill most of the fields.
        /// </summary>
        private ClsProjectorInfo _projInfo;
        private int _iNo;

        public WiredManagerInfoOneProjectorInfoStringConverter(ClsGroupInfo gInfo, ClsProjectorInfo projInfo, int iNo)
        {
            _groupInfo = gInfo;
            _projInfo = projInfo;
            _iNo = iNo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            // Field order is fixed here and does not depend on display settings.
            List<IStringConverter> converterList = new List<IStringConverter>();

            // 設定に関わらず必須の情報
            converterList.Add(new GroupNameWMStringConverter(ClsBRIRORENDataControl.GetInstance().ProjectorInfo, _groupInfo, _projInfo));
            // Group and projector names are taken from the WM converters, which do not add quotes.
            converterList.Add(new ProjectorNameWMStringConverter(_projInfo));
            converterList.Add(new IpAddressStringConverter(_projInfo));
            converterList.Add(new UserNameStringConverter(_projInfo));
            converterList.Add(new PJLinkPasswordStringConverter(_projInfo));
            converterList.Add(new ModelNameStringConverter(_projInfo));
            // The last field is the group Index parsed as an integer minus 20000, e.g. Index
            // "20003" gives "3". An Index that is not an integer makes int.Parse throw, and so
            // does a null _groupInfo; neither case is caught here.
            converterList.Add(new StringToStringConverter((int.Parse(_groupInfo.Index) - 20000).ToString()));

            return StringJoiner.Join(converterList.ToArray(), ",");
        }

        /// <summary>
        /// プロジェクタ情報表示設定に対応したstring convertを作成する
        /// </summary>
        /// <param name="projInfo">アクセス先プロジェクタ情報</param>
        /// <param name="dispInfo">プロジェクタ情報表示設定</param>
        /// <returns></returns>
        private IStringConverter createStringConverter(ClsProjectorInfo projInfo, ClsProjInfoDisplay dispInfo)
        {
            IStringConverter converter = null;
            switch (dispInfo.DataGridViewColumn.Name)
            {
                case ("ProjectorName"):
                    converter = null;
                    break;
                case ("Status"):
                    converter = null;
                    break;
                case ("IPAddress"):
                    converter = new IpAddressStringConverter(projInfo);
                    break;
                case ("Lamp1Runtime"):
                    converter = new Lamp1UsedTimeStringConverter(projInfo);
                    break;
                case ("ClosedCaption"):
                    converter = new ClosedCaptionStringConverter(projInfo);
                    break;
                case ("Input"):
                    converter = new InputStringConverter(projInfo);
                    break;
                case ("SourceSignal"):
                    converter = new SourceSignalStringConverter(projInfo);
                    break;
                case ("ModelName"):
                    converter = new ModelNameStringConverter(projInfo);
                    break;
                case ("SerialNumber"):
                    converter = new SerialNumberStringConverter(projInfo);
                    break;
                case ("EcoLevel"):
                    converter = new EcoSettingStringConverter(projInfo);
                    break;
                case ("ImageDist"):
                    converter = new ImageDistStringConverter(projInfo);
                    break;
                case ("WirelessSetting"):
                    converter = new WirelessSettingStringConverter(projInfo);
                    break;
                case ("SignageSetting"):
                    converter = new SignageSupportStringConverter(projInfo);
                    break;
                case ("FanTargetRotation"):
                    converter = new FanTargetStringConverter(projInfo);
                    break;
                case ("FanRegularRotation"):
                    converter = new FanRegularStringConverter(projInfo);
                    break;
                case ("BoardTemperature"):
                    converter = new BoardTempStringConverter(projInfo);
                    break;
                case ("ExhaustTemperature"):
                    converter = new ExhaustTempStringConverter(projInfo);
                    break;
                case ("IntakeTemperature"):
                    converter = new IntakeTempStringConverter(projInfo);
                    break;
                case ("PanelTemperature"):
                    converter = new PanelTempStringConverter(projInfo);
                    break;
                case ("IntakeAirTemperature"):
                    converter = new IntakeAirTempStringConverter(projInfo);
                    break;
                case ("OpticsModuleTemperature"):
                    converter = new OpticsModuleTempStringConverter(projInfo);
                    break;
                case ("AroundAirTemperature"):
                    converter = new AroundAirTempStringConverter(projInfo);
                    break;
                case ("OSDSetting"):
                    converter = new OSDSettingStringConverter(projInfo);
                    break;
                case ("ACVoltage"):
                    converter = new ACVoltageStringConverter(projInfo);
                    break;
                case ("CameraSupport"):
                    converter = null;
                    break;
                case ("PreviewSupport"):
                    converter = null;
                    break;
            }

            return converter;
        }

        #endregion
    }
}
