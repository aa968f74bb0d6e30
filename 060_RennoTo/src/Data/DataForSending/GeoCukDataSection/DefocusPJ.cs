/*
 * Carries one projector name reported as out of focus. Equality and hashing both use only
 * Equipment, so two instances with the same name count as equal and hash alike.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
    /// <summary>
    /// ピンぼけプロジェクタ情報クラス
    /// </summary>
    [Serializable]
    public sealed class DefocusPJ : DataForSendBase<DefocusPJ>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DefocusPJ(string equipment)
        {
            Equipment = equipment;
        }

        /// <summary>
        /// プロジェクタ名
        /// </summary>
        [JsonPropertyName("Equipment")]
        public string Equipment { get; }

        /// <summary>
        /// オーバーライドメソッド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool EqualsCore(DefocusPJ other)
        {
            return Equipment == other.Equipment;
        }

        internal bool IsInvalidObject()
        {
            // Always false, so DefocusPJList's filtering enumerator yields every entry.
            return false;
        }

        public override int GetHashCode()
        {
            // Needs a non-null Equipment; with null, this call throws NullReferenceException.
            return this.Equipment.GetHashCode();
        }

    }
}
