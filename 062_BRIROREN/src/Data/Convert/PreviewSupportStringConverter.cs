/*
 * Outputs the preview support value of a model info object as text, with "0" when no model info
 * was supplied.
 */
using System;

namespace BRIROREN.Data.Convert
{
    public class PreviewSupportStringConverter : IStringConverter
    {
        /// <summary>
        /// May be null when no model info was found for the projector's model name; Convert handles
        /// that case.
        /// </summary>
        private ClsBRIRORENModelInfo _modelInfo;

        public PreviewSupportStringConverter(ClsBRIRORENModelInfo modelInfo)
        {
            _modelInfo = modelInfo;
        }
        #region IStringConverter メンバ

        public string Convert()
        {
            string PreviewSupport = "0";
            // Without model info the default "0" is kept; otherwise PreviewSupport is converted
            // with its own ToString.
            if (_modelInfo != null) PreviewSupport = _modelInfo.PreviewSupport.ToString();

            return PreviewSupport;
        }

        #endregion
    }
}
