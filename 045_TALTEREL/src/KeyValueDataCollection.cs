/*
 * Stores key-value pairs in a serializable list of KeyValueData objects that works like a small
 * dictionary with linear lookups. Add rejects null items and keys and overwrites the value of an
 * existing key instead of adding a second entry, so entries added through Add keep unique keys in
 * insertion order. The indexer, ContainsKey and Add match keys with Equals on the stored key,
 * while Contains and Remove go by the entry object itself.
 */
using System.Collections.Generic;

namespace TALTEREL
{
    /// <summary>
    /// Key-ValueDataオブジェクト
    /// </summary>
    /// <typeparam name="TKey">Key 型</typeparam>
    /// <typeparam name="TValue">Value 型</typeparam>
    [System.Serializable]
    public class KeyValueData<TKey, TValue>
    {
        /// <summary>
        /// インスタンス変数Key
        /// </summary>
        public TKey Key;
        /// <summary>
        /// インスタンス変数Value
        /// </summary>
        public TValue Value;
        /// <summary>
        /// コンストラクタ
        /// </summary>
        private KeyValueData()
        {
        }
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public KeyValueData(TKey key, TValue value)
        {
            this.Key = key;
            this.Value = value;
        }
    }
    /// <summary>
    /// Key-ValueDataコレクションクラス
    /// </summary>
    /// <typeparam name="TKey">Key 型</typeparam>
    /// <typeparam name="TValue">Value 型</typeparam>
    [System.Serializable]
    public class KeyValueDataCollection<TKey, TValue> : ICollection<KeyValueData<TKey, TValue>>
    {
        /// <summary>
        /// KeyValueData型 List (set,get可)
        /// </summary>
        public List<KeyValueData<TKey, TValue>> List
        {
            // Returns the live backing list, so entries added through it bypass Add's null and
            // duplicate checks. The fallback list used when the field is null is returned but not
            // stored.
            get
            {
                return _list ?? new List<KeyValueData<TKey, TValue>>();
            }
            set
            {
                // Assigning null installs an empty list, which keeps _list non-null for the other
                // members.
                _list = value ?? new List<KeyValueData<TKey, TValue>>();
            }
        }

        List<KeyValueData<TKey, TValue>> _list = new List<KeyValueData<TKey, TValue>>();
        public TValue this[TKey key]
        {
            get
            {
                // Does a linear search for the first entry with an equal key. When none matches,
                // Find returns null and reading .Value throws NullReferenceException, so check
                // ContainsKey first.
                return this._list.Find(delegate(KeyValueData<TKey, TValue> data)
                {
                    return data.Key.Equals(key);
                }).Value;
            }
            set
            {
                // Updates the value of the first matching entry in place. A missing key throws the
                // same way as the getter, so the setter never adds an entry.
                this._list.Find(delegate(KeyValueData<TKey, TValue> data)
                {
                    return data.Key.Equals(key);
                }).Value = value;
            }
        }

        /// <summary>
        /// Dictionary型に変換
        /// </summary>
        /// <returns></returns>
        public Dictionary<TKey, TValue> ToDictionary()
        {
            Dictionary<TKey, TValue> dic = new Dictionary<TKey, TValue>();

            foreach (KeyValueData<TKey, TValue> data in this._list)
            {
                // Dictionary.Add throws on a repeated key, which the empty catch skips, so the
                // first entry wins: entries (a,1) and (a,2) give {a:1}.
                try
                {
                    dic.Add(data.Key, data.Value);
                }
                catch
                {
                }
            }

            return dic;
        }

        /// <summary>
        /// Dictionary型から生成
        /// </summary>
        /// <param name="dic"></param>
        /// <returns></returns>
        public static KeyValueDataCollection<TKey, TValue> ParseDictionary(Dictionary<TKey, TValue> dic)
        {
            KeyValueDataCollection<TKey, TValue> collection = new KeyValueDataCollection<TKey, TValue>();
            // A null dic throws here; each pair goes through Add, which keeps the keys unique.
            foreach (KeyValuePair<TKey, TValue> pair in dic)
            {
                collection.Add(new KeyValueData<TKey, TValue>(pair.Key, pair.Value));
            }

            return collection;
        }
        /// <summary>
        /// キーと値を追加
        /// </summary>
        /// <param name="key">key</param>
        /// <param name="value">value</param>
        public void Add(TKey key, TValue value)
        {
            this.Add(new KeyValueData<TKey, TValue>(key, value));
        }
        /// <summary>
        /// KeyValueDataオブジェクト追加
        /// </summary>
        /// <param name="item">追加オブジェクト</param>
        public void Add(KeyValueData<TKey, TValue> item)
        {
            // A null key is rejected here because every later lookup calls Equals on the stored
            // keys.
            if (null == item || null == item.Key)
            {
                throw new System.ArgumentNullException();
            }

            if (this._list.Exists(
                delegate(KeyValueData<TKey, TValue> data)
            {
                return data.Key.Equals(item.Key);
            }
                )
            )
            {
                // An existing key gets the new value in its original entry and position, and the
                // passed item object is not stored. For example, adding (x,1) and then (x,2)
                // leaves one entry, (x,2).
                this[item.Key] = item.Value;
                return;
            }

            this._list.Add(item);
        }
        /// <summary>
        /// 全ての要素を削除
        /// </summary>
        public void Clear()
        {
            this._list.Clear();
        }
        /// <summary>
        /// 指定した要素が存在するか
        /// </summary>
        /// <param name="item">検索対象オブジェクト</param>
        /// <returns>存在すればtrue</returns>
        public bool Contains(KeyValueData<TKey, TValue> item)
        {
            // KeyValueData overrides no Equals, so this matches only the same object. A new object
            // with an equal key and value is not found; ContainsKey is the key-based check.
            return this._list.Contains(item);
        }
        /// <summary>
        /// 指定したキーが存在するか
        /// </summary>
        /// <param name="key">検索キー</param>
        /// <returns>存在すればtrue</returns>
        public bool ContainsKey(TKey key)
        {
            return this._list.Exists(
                delegate(KeyValueData<TKey, TValue> item)
                {
                    return item.Key.Equals(key);
                });
        }
        /// <summary>
        /// Array型へコピー
        /// </summary>
        /// <param name="array">コピー先</param>
        /// <param name="arrayIndex">配列インデックス</param>
        public void CopyTo(KeyValueData<TKey, TValue>[] array, int arrayIndex)
        {
            this._list.CopyTo(array, arrayIndex);
        }
        /// <summary>
        /// 指定したKeyValueDataオブジェクトを削除
        /// </summary>
        /// <param name="item">削除対象オブジェクト</param>
        /// <returns>削除に成功した場合true</returns>
        public bool Remove(KeyValueData<TKey, TValue> item)
        {
            // Removes by object identity, like Contains. To remove by key, find the stored entry
            // first.
            return this._list.Remove(item);
        }
        /// <summary>
        /// 列挙子取得
        /// </summary>
        /// <returns>列挙子</returns>
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return this.GetEnumerator();
        }
        /// <summary>
        /// 列挙子取得
        /// </summary>
        /// <returns>列挙子</returns>
        public IEnumerator<KeyValueData<TKey, TValue>> GetEnumerator()
        {
            // Enumerates the live list, so changing the collection during enumeration makes the
            // list enumerator throw.
            return this._list.GetEnumerator();
        }
        /// <summary>
        /// 読み取り専用か
        /// </summary>
        public bool IsReadOnly
        {
            get { return false; }
        }
        /// <summary>
        /// データ件数取得
        /// </summary>
        public int Count
        {
            get { return this._list.Count; }
        }

    }
}
