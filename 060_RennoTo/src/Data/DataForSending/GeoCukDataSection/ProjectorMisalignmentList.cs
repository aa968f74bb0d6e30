/*
 * Collects projector-misalignment entries for sending and returns them filtered. Enumeration
 * leaves out each entry whose IsInvalidObject returns true, while Count still counts every stored
 * entry. The constructor's list and Add feed one backing list, which the enumerator walks in
 * insertion order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
    /// <summary>
    /// プロジェクタずれ補正情報リストクラス
    /// </summary>
    [Serializable]
    public sealed class ProjectorMisalignmentList : DataForSendBase<ProjectorMisalignmentList>, IEnumerable<ProjectorMisalignmentInfo>
    {
        /// <summary>
        /// プロジェクタずれ補正
        /// </summary>
        private readonly List<ProjectorMisalignmentInfo> _projectorMisalignments = new List<ProjectorMisalignmentInfo>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ProjectorMisalignmentList()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="projectorMisalignments"></param>
        public ProjectorMisalignmentList(List<ProjectorMisalignmentInfo> projectorMisalignments)
        {
            // Stores the caller's list by reference, so entries added here also appear in the
            // caller's list, and the reverse.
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
        public void Add(ProjectorMisalignmentInfo projectorMisalignment)
        {
            _projectorMisalignments.Add(projectorMisalignment);
        }

        /// <summary>
        /// オーバーライドメソッド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool EqualsCore(ProjectorMisalignmentList other)
        {
            // This list is compared raw while other passes through its filtering enumerator. If
            // both hold [A, invalid B], this side yields A, B and the other yields only A, so the
            // result is false. Items are matched in order with the default equality comparer.
            return _projectorMisalignments.SequenceEqual(other);
        }
        /// <summary>
        /// プロジェクタずれ補正取得
        /// </summary>
        /// <returns></returns>
        public new IEnumerator<ProjectorMisalignmentInfo> GetEnumerator()
        {
            foreach (var projectorMisalignment in _projectorMisalignments)
            {
                // Evaluated lazily for each item as iteration proceeds.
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
