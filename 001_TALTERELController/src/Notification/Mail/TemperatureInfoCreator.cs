/*
 * Builds the temperature section of a notification mail, one line per entry of the device's
 * temperature parts list, each showing the part name and the reading in Celsius and Fahrenheit.
 * Unit texts, separator, prefix and postfix are read from localized resources once per instance. A
 * reading is shown as dashes when its value is marked invalid or the projector is not connected.
 */
using System;
using System.Text;
using TALTEREL.ProjectorInformation;
using TALTEREL.Resource;

namespace TALTEREL.Controller.Notification.Mail
{
    class TemperatureInfoCreator : MailContentInfoCreatorBase
    {
        private const string TEMPERATUREPARTS_FORMAT = "  {0} : {1}";
        /// <summary>
        /// The placeholders are Celsius value, Celsius unit, separator, prefix, Fahrenheit value,
        /// Fahrenheit unit and postfix. A space follows each value, and another space precedes the
        /// prefix.
        /// </summary>
        private const string TEMPERATURE_INFO_FORMAT = "{0} {1}{2} {3}{4} {5}{6}";

        private readonly string C_UNIT = ResourceManager.Instance.GetString( "NotificationMailContent.TemperatureUnitC" );
        private readonly string F_UNIT = ResourceManager.Instance.GetString( "NotificationMailContent.TemperatureUnitF" );

        private readonly string SEPERATOR = ResourceManager.Instance.GetString( "NotificationMailContent.TemperatureSeparator" );
        private readonly string PREFIX = ResourceManager.Instance.GetString( "NotificationMailContent.TemperaturePrefix" );
        private readonly string POSTFIX = ResourceManager.Instance.GetString( "NotificationMailContent.TemperaturePostfix" );
        private readonly string SPACE = " ";

        public TemperatureInfoCreator( DeviceInfoBase deviceInfo )
            : base( deviceInfo )
	    {
	    }

        public override string CreateInfo()
        {
            var sb = new StringBuilder();
            // An empty parts list gives an empty string; otherwise every part line ends with a
            // line break.
            foreach ( var partsData in _deviceInfo.TemperaturePartsList )
            {
                sb.AppendLine( createTemperaturePartsInfo( partsData ) );
            }
            return sb.ToString();
        }

        private string createTemperaturePartsInfo( TemperaturePartsData data )
        {
            var name = ResourceManager.Instance.GetPartsName( data.PartsId );

            var tempText = string.Empty;
            // Either condition alone is enough to show dashes instead of numbers, so any status
            // other than Connected hides even a valid value.
            if ( !data.IsValueValid || _deviceInfo.ConnectStatus != ProjectorConnectStatus.Connected )
            {
                tempText = createInvalidTemperatureInfo();
            }
            else
            {
                tempText = createValidTemperatureInfo( data.CurrentTemperature );
            }
            return String.Format( TEMPERATUREPARTS_FORMAT, name, tempText );
        }

        private string createValidTemperatureInfo( Temperature temperature )
        {
            //温度(C) temperatureを四捨五入し、整数で表示
            var valueC = Utility.GetIntString( temperature.DegC );

            //温度(F) temperatureを四捨五入し、整数で表示
            var valueF = Utility.GetIntString( temperature.DegF );

            return createTemperatureInfo( valueC, valueF );
        }

        private string createInvalidTemperatureInfo()
        {
            var value = "---";
            // The same dash text fills both the Celsius and the Fahrenheit slot, so units,
            // separator, prefix and postfix still appear around it.
            return createTemperatureInfo( value, value );
        }

        private string createTemperatureInfo( string valueC, string valueF )
        {
            var tmpSeperator = SEPERATOR;
            // A non-empty separator gets a leading space so it does not touch the Celsius unit. An
            // empty one adds nothing, which leaves only the format's own space before the prefix.
            if ( SEPERATOR != "" )
            {
                tmpSeperator = SPACE + tmpSeperator;
            }

            return string.Format( TEMPERATURE_INFO_FORMAT, valueC, C_UNIT, tmpSeperator, PREFIX, valueF, F_UNIT, POSTFIX );
        }
    }
}
