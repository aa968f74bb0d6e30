/*
 * Collects camera-misalignment entries for sending and hands them out filtered. Enumeration skips
 * each entry whose IsInvalidObject returns true, while Count and the stored list still include
 * such entries. Entries come from the constructor's list or from Add, and both act on the one
 * backing list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Serialization;

namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
    /// <summary>
    /// カメラずれ補正情報リストクラス
    /// </summary>
    [Serializable]
    public sealed class CameraMisalignmentList : DataForSendBase<CameraMisalignmentList>, IEnumerable<CameraMisalignmentInfo>
    {
        /// <summary>
        /// カメラずれ補正
        /// </summary>
        private readonly List<CameraMisalignmentInfo> _cameraMisalignments = new List<CameraMisalignmentInfo>();

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CameraMisalignmentList()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="cameraMisalignments"></param>
        public CameraMisalignmentList(List<CameraMisalignmentInfo> cameraMisalignments)
        {
            // The caller's list is stored by reference, not copied, so later changes made through
            // either reference are seen by both. The initializer's empty list is replaced.
            _cameraMisalignments = cameraMisalignments;
        }


        /// <summary>
        /// 件数取得
        /// </summary>
        public int Count => _cameraMisalignments.Count;

        /// <summary>
        /// データ追加
        /// </summary>
        /// <param name="cameraMisalignment"></param>
        public void Add(CameraMisalignmentInfo cameraMisalignment)
        {
            _cameraMisalignments.Add(cameraMisalignment);
        }

        /// <summary>
        /// オーバーライドメソッド
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public override bool EqualsCore(CameraMisalignmentList other)
        {
            // SequenceEqual reads this side's raw list but reads other through its filtering
            // GetEnumerator, so entries that fail IsInvalidObject count here and are skipped
            // there. Items are compared in order with their default equality comparer.
            return _cameraMisalignments.SequenceEqual(other);
        }
        /// <summary>
        /// カメラずれ補正取得
        /// </summary>
        /// <returns></returns>
        public new IEnumerator<CameraMisalignmentInfo> GetEnumerator()
        {
            foreach (var cameraMisalignment in _cameraMisalignments)
            {
                // The check runs lazily for each item as iteration proceeds, and calling Add while
                // an enumeration is in progress makes the List enumerator throw.
                if (cameraMisalignment.IsInvalidObject())
                {
                    continue;
                }

                yield return cameraMisalignment;
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
