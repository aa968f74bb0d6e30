/*
 * Produces the serial number text by passing the projector's SerialNumber to the shared
 * GetSerialNumberStr helper.
 */
using System;

namespace BRIROREN.Data.Convert
{
    public class SerialNumberStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public SerialNumberStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            return ClsBRIRORENMisc.GetSerialNumberStr(_projInfo.SerialNumber);
        }

        #endregion
    }
}
