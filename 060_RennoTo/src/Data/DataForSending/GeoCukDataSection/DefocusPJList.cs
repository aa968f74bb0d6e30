/*
 * Gathers DefocusPJ entries for sending behind an IEnumerable<DefocusPJ>. Items enter through the
 * constructor's list or Add and leave through the enumerator. Because DefocusPJ.IsInvalidObject
 * always returns false, the enumerator yields every stored entry in order, and Count matches the
 * number enumerated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
    /// <summary>
    /// ピンぼけプロジェクタ情報リストクラス
    /// </summary>
    [Serializable]
    public sealed class DefocusPJList : DataForSendBase<DefocusPJList>, IEnumerable<DefocusPJ>
    {
        /// <summary>
        /// ピンぼけプロジェクタ情報
        /// </summary>
        private readonly List<DefocusPJ> _projectorMisalignments = new List<DefocusPJ>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DefocusPJList()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projectorMisalignments"></param>
        public DefocusPJList(List<DefocusPJ> projectorMisalignments)
        {
            // Keeps the caller's list reference rather than a copy, so Add here also appends to
            // that list.
            _projectorMisalignments = projectorMisalignments;
        }


        /// <summary>
        /// 件数取得
        /// </summary>
        public int Count => _projectorMisalignments.Count;

        /// <summary>
        /// データ追加
        /// </summary>
        /// <param name="projectorMisalignment"></param>
        public void Add(DefocusPJ projectorMisalignment)
        {
            _projectorMisalignments.Add(projectorMisalignment);
        }

        /// <summary>
        /// オーバーライドメソッド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool EqualsCore(DefocusPJList other)
        {
            // Compares element by element, in order, using the default equality comparer for
            // DefocusPJ. An extra item on either side makes the result false.
            return _projectorMisalignments.SequenceEqual(other);
        }
        /// <summary>
        /// ピンぼけプロジェクタ情報取得
        /// </summary>
        /// <returns></returns>
        public new IEnumerator<DefocusPJ> GetEnumerator()
        {
            foreach (var projectorMisalignment in _projectorMisalignments)
            {
                // With DefocusPJ as shown, this branch is never taken, since IsInvalidObject
                // returns false.
                if (projectorMisalignment.IsInvalidObject())
                {
                    continue;
                }

                yield return projectorMisalignment;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
