/*
 * Argument bundle for the path and URL lookups on SignageDataManager: a projector index, an object
 * type and an item type, all forwarded unchanged to the file manager.
 */
using System;
using SignageXml;
using ItemTypeAttribute = FlatContentXml.ItemTypeAttribute;

namespace SignageDataManager
{
    /// <summary>
    /// パス取得引数クラス
    /// </summary>
    public class GetPathArgs
    {
        private string _projector_index;                    // プロジェクタ個別番号
        private Type _object_type;                          // オブジェクトタイプ
        private ItemTypeAttribute _item_type;               // 要素名

        /// <summary>
        /// プロジェクタ個別番号
        /// </summary>
        public string ProjectorIndex
        {
            get { return _projector_index; }
            set { _projector_index = value; }
        }

        /// <summary>
        /// オブジェクトタイプ
        /// </summary>
        public Type ObjectType
        {
            get { return _object_type; }
            set { _object_type = value; }
        }

        /// <summary>
        /// 要素名
        /// </summary>
        public ItemTypeAttribute ItemType
        {
            get { return _item_type; }
            set { _item_type = value; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="index"></param>
        /// <param name="object_type"></param>
        /// <param name="item_type"></param>
        public GetPathArgs(string index, Type object_type, ItemTypeAttribute item_type)
        {
            // Stores the arguments as given; a null index or type is not rejected here.
            _projector_index = index;
            _object_type = object_type;
            _item_type = item_type;
        }
    }
}
