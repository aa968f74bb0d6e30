/*
 * Outputs the projector's IP address exactly as held in IPAddressStr, read on each call with no
 * formatting or placeholder.
 */
using System;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// IPアドレス ⇒ 文字列
    /// </summary>
    public class IpAddressStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;

        public IpAddressStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

        #region IStringConverter メンバ

        public string Convert()
        {
            return _projInfo.IPAddressStr;
        }

        #endregion
    }
}
