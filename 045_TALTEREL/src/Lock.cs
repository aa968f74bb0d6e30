/*
 * Hands out one shared monitor object per string key from a process-wide singleton and counts how
 * many callers hold it. Add, or the indexer, creates the object for a new key and increments its
 * count. Remove decrements the count and drops the entry at zero, so each Add must be paired with
 * one Remove. All dictionary and counter changes happen inside a lock on the dictionary.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL
{
    /// <summary>
    /// Lockの一意性を保障してくれるクラス
    /// </summary>
    public class Lock
    {
        /// <summary>
        /// シングルトン対応用Lockクラスインスタンス
        /// </summary>
        private static Lock _instance = new Lock();

        /// <summary>
        /// getter
        /// </summary>
        public static Lock Instance
        {
            get { return _instance; }
        }

        /// <summary>
        /// Lockのキーを保持するDictionary
        /// </summary>
        private Dictionary<string, LockCounter> _locks = new Dictionary<string, LockCounter>();

        /// <summary>
        /// 外部からのインスタンス生成を禁止するコンストラクタ
        /// </summary>
        private Lock()
        {
        }

        /// <summary>
        /// Lock Object アクセサ
        /// </summary>
        /// <param name="key">ロック用キー</param>
        /// <returns>Lockオブジェクト</returns>
        public object this[string key]
        {
            // Reading the indexer also increments the count, so it needs a matching Remove just
            // like Add.
            get { return Add(key); }
        }

        /// <summary>
        /// Lockに追加
        /// </summary>
        /// <param name="key">Lockのキー</param>
        /// <returns>Lockオブジェクト</returns>
        public object Add(string key)
        {
            lock (_locks)
            {
                if (!_locks.ContainsKey(key))
                {
                    _locks.Add(key, new LockCounter());
                }

                // For example, two Add("a") calls give a count of 2. One Remove leaves 1 and keeps
                // the same object. The second Remove drops the key, and a later Add returns a new
                // object.
                _locks[key].Increment();

                return _locks[key];
            }
        }

        /// <summary>
        /// Lockの削除
        /// "増減"の"減"したときに契約対象
        /// </summary>
        /// <param name="key">削除するLockオブジェクト</param>
        public void Remove(string key)
        {
            lock (_locks)
            {
                // An unknown key is ignored.
                if (_locks.ContainsKey(key))
                {
                    _locks[key].Decrement();
                    if (_locks[key].Count == 0)
                    {
                        _locks.Remove(key);
                    }
                }
            }
        }

        /// <summary>
        /// ロックカウンタ
        /// </summary>
        private class LockCounter
        {
            private int _count;
            public int Count
            {
                get { return _count; }
            }

            /// <summary>
            /// カウント加算
            /// </summary>
            public void Increment()
            {
                _count++;
            }

            /// <summary>
            /// カウント減算
            /// </summary>
            public void Decrement()
            {
                _count--;
                // An extra Decrement leaves zero instead of a negative count.
                if (_count < 0) _count = 0;
            }
        }
    }
}
