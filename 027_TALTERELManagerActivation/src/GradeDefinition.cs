/*
 * Pairs the one-letter license level found in a key code with an ActivationGrade. The grade's
 * numeric value is reported as the number of devices that may be registered.
 */
using System;
using TALTEREL.Activation;

namespace TALTEREL.Manager.Activation
{
    /// <summary>
    /// キーコードのランクレベルを取得するためのクラスです。
    /// このクラスはxmlにシリアル化できます。
    /// </summary>
    [Serializable]
    public class GradeDefinition
    {
        /// <summary>
        /// GradeDefinitionList compares this with string.Equals, and ActivationInfomation compares
        /// it with the tail of a stock number.
        /// </summary>
        private string _licenseLevel;       // ライセンスレベル
        private ActivationGrade _grade;       // ランクレベル


        /// <summary>
        /// ライセンスレベルを取得又は設定します。
        /// </summary>
        public string LicenseLevel
        {
            get { return _licenseLevel; }
            set { _licenseLevel = value; }
        }

        /// <summary>
        /// ライセンスランクを取得又は設定します。
        /// </summary>
        public ActivationGrade Grade
        {
            get { return _grade; }
            set { _grade = value; }
        }

        /// <summary>
        /// 登録可能機器台数を取得します。
        /// </summary>
        public int RegisterableDeviceNum
        {
            // The limit is the integer value of the enum member, so it follows any change to the
            // enum's values.
            get { return (int)_grade; }
        }


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public GradeDefinition()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="licenseLevel">ライセンスレベル</param>
        /// <param name="grade">ライセンスランク</param>
        public GradeDefinition(string licenseLevel, ActivationGrade grade)
        {
            _licenseLevel = licenseLevel;
            _grade = grade;
        }
    }
}
