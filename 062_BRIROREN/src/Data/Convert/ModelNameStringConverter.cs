/*
 * Outputs the projector's model name exactly as stored, read on each call.
 */
using System;
using BRIROREN.Resource;

namespace BRIROREN.Data.Convert
{
    /// <summary>
    /// モデル名　⇒　文字列
    /// </summary>
    public class ModelNameStringConverter : IStringConverter
    {
        private ClsProjectorInfo _projInfo;
        #region IStringConverter メンバ

        public string Convert()
        {
            return _projInfo.ModelName;
        }

        #endregion

 
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projInfo">プロジェクタ情報</param>
        public ModelNameStringConverter(ClsProjectorInfo projInfo)
        {
            _projInfo = projInfo;
        }

    }
}
