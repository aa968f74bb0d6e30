/*
 * A fixed table of the key-code model numbers that are accepted, each with its stock-number model
 * number and its license kind.
 */
using System.Collections.Generic;
using TALTEREL.Activation;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// LicenseDefinitionクラスのリストを扱うクラスです。
    /// </summary>
    public class LicenseDefinitionList
    {
        private List<LicenseDefinition> _licenseList;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LicenseDefinitionList()
        {
            _licenseList = new List<LicenseDefinition>();
            // Only 0100 and 0105 are accepted: 0100 is Permanent and 0105 is Licensed. Each has
            // the same digits without the leading zero for stock numbers.
            _licenseList.Add(new LicenseDefinition("0100", "100", ActivationLicense.Permanent));
            _licenseList.Add(new LicenseDefinition("0105", "105", ActivationLicense.Licensed));
        }

        /// <summary>
        /// ライセンス情報を取得します。
        /// </summary>
        /// <param name="modelnum">機種コード（キーコード ライセンス判定用）</param>
        /// <returns></returns>
        public LicenseDefinition GetLicense(string modelnum)
        {
            // Returns null for any other number, including null, because the comparison is ordinal
            // and exact.
            return _licenseList.Find(delegate(LicenseDefinition item)
            {
                return item.ModelNumberForKeyCode.Equals(modelnum);
            }
            );
        }
    }
}
