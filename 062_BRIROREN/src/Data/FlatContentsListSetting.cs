/*
 * Keeps a serializable list of FPContentsFileInfo entries. SetContentsList appends to it, and both
 * FPSettingList and GetContentsList hand out that same list object, so changes a caller makes to
 * the returned list change the stored one.
 */
using System;
using System.Collections.Generic;

namespace BRIROREN.Data
{
    /// <summary>
    /// 演出コンテンツ一覧設定保存・取得クラス
    /// </summary>
    [Serializable]
    public class FlatContentsListSetting
    {
        private List<FPContentsFileInfo> _flatSettingList = new List<FPContentsFileInfo>();

        /// <summary>
        /// 演出コンテンツ一覧
        /// </summary>
        public List<FPContentsFileInfo> FPSettingList
        {
            set
            {
                // Swaps in the caller's list object itself, so lists obtained earlier keep
                // pointing at the old one.
                _flatSettingList = value;
            }
            get
            {
                return _flatSettingList;
            }
        }

        
        /// <summary>
        /// 演出コンテンツ情報一覧の保存処理
        /// </summary>
        public void SetContentsList(FPContentsFileInfo fileInfo)
        {
            _flatSettingList.Add(fileInfo);
        }

        /// <summary>
        /// 演出コンテンツ情報一覧の取得
        /// </summary>
        public List<FPContentsFileInfo> GetContentsList()
        {
            return _flatSettingList;
        }
    }
}
