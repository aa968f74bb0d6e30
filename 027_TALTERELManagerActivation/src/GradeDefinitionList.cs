/*
 * A fixed lookup table from the license level letters A to H to grades. The constructor fills it,
 * and lookups match the exact letter.
 */
using System.Collections.Generic;
using TALTEREL.Activation;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// GradeDefinitionクラスのリストを扱うクラスです。
    /// </summary>
    public class GradeDefinitionList
    {
        private List<GradeDefinition> _gradeList;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GradeDefinitionList()
        {
            // Eight entries, with grades falling from Grade2048 at A to Grade2 at H. Each letter
            // appears once, so a lookup has at most one match.
            _gradeList = new List<GradeDefinition>();
            _gradeList.Add(new GradeDefinition("A", ActivationGrade.Grade2048));
            _gradeList.Add(new GradeDefinition("B", ActivationGrade.Grade512));
            _gradeList.Add(new GradeDefinition("C", ActivationGrade.Grade256));
            _gradeList.Add(new GradeDefinition("D", ActivationGrade.Grade128));
            _gradeList.Add(new GradeDefinition("E", ActivationGrade.Grade64));
            _gradeList.Add(new GradeDefinition("F", ActivationGrade.Grade32));
            _gradeList.Add(new GradeDefinition("G", ActivationGrade.Grade4));
            _gradeList.Add(new GradeDefinition("H", ActivationGrade.Grade2));
        }

        /// <summary>
        /// ライセンスランクを取得します。
        /// </summary>
        /// <param name="licenseLevel">ライセンスレベル</param>
        /// <returns></returns>
        public GradeDefinition GetGrade(string licenseLevel)
        {
            // List.Find returns the first match or null. The comparison is ordinal and
            // case-sensitive, so a lowercase letter or null finds nothing, and KeyCodeInfo turns
            // that into INVALID_REGIST_KEYCODE_4.
            return _gradeList.Find(delegate(GradeDefinition item)
            {
                return item.LicenseLevel.Equals(licenseLevel);
            }
            );
        }
    }
}
