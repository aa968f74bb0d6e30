/*
 * Builds one comma-separated line of information for a single projector. Four fields always come
 * first: the quoted name, the quoted group path, the composite status and the microcontroller
 * versions. After them, one converter is added for each display setting, in list order, when its
 * column name is known. The converters are only evaluated when StringJoiner.Join runs over them at
 * the end.
 */
using System;
using System.Collections.Generic;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// SimpleInfo用のプロジェクター情報の文字列変換
    /// </summary>
    public class SimpleInfoOneProjectorInfoStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;
        /// <summary>
        /// Display settings in the order their values should appear; each entry's
        /// DataGridViewColumn.Name selects a converter.
        /// </summary>
        private List<ClsProjInfoDisplay> _displayInfoList;

        public SimpleInfoOneProjectorInfoStringConverter(ClsProjectorInfo projInfo, List<ClsProjInfoDisplay> displayInfoList)
        {
            _projInfo = projInfo;
            _displayInfoList = displayInfoList;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            // Converters are collected rather than strings, so every value is produced in a single
            // pass by the joiner.
            List<IStringConverter> converterList = new List<IStringConverter>();

            // 設定に関わらず必須の情報
            converterList.Add(new ProjectorNameStringConverter(_projInfo));
            // The group path comes from the projector info manager held by the shared data-control
            // instance.
            converterList.Add(new GroupNameStringConverter(ClsBRIRORENDataControl.GetInstance().ProjectorInfo, _projInfo));
            // StatusStringConverter combines power, AV mute, error or communication status into
            // one field.
            converterList.Add(new StatusStringConverter(_projInfo));
            converterList.Add(new MicomVrsionStringConverter(_projInfo));

            // A null DataGridViewColumn on any entry would make the switch in
            // createStringConverter throw.
            for (int indexOfDispInfoList = 0; indexOfDispInfoList < _displayInfoList.Count; indexOfDispInfoList++)
            {
                ClsProjInfoDisplay dispInfo = _displayInfoList[indexOfDispInfoList];
                IStringConverter converter = this.createStringConverter(_projInfo, dispInfo);
                // A null converter means the column is already among the fixed fields or has an
                // unknown name, so it is skipped rather than added as an empty field.
                if (null != converter)
                {
                    converterList.Add(converter);
                }
            }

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
            // Returns null by default, so any column name not listed in the switch adds no field.
            IStringConverter converter = null;
            // Matching is an exact, case-sensitive comparison of the grid column's Name.
            switch (dispInfo.DataGridViewColumn.Name)
            {
                // ProjectorName and Status map to null because those values are already added
                // unconditionally in Convert.
                case("ProjectorName"):
                    converter = null;
                    break;
                case ("Status"):
                    converter = null;
                    break;
                // Each remaining case wraps the same projector in the matching single-value
                // converter.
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
                    converter = new CameraSupportStringConverter(projInfo);
                    break;
                case ("PreviewSupport"):
                    // The model info is looked up by the ModelName of the stored _projInfo rather
                    // than the projInfo parameter; the two are the same object when this is called
                    // from Convert. If the lookup yields null, the preview converter prints "0".
                    converter = new PreviewSupportStringConverter(ClsBRIRORENDataControl.GetInstance().ModelInfo.GetModelInfo(_projInfo.ModelName));
                    break;
                case ("Geometory"):
                    converter = new GeometryStringConverter(projInfo);
                    break;
            }

            // Null here is filtered out by the caller.
            return converter;
        }

        #endregion
    }
}
