using System;

namespace SignageDataManager
{
    /// <summary>
    /// 進捗バーイベント引数
    /// </summary>
    public class ProgressEventArgs : EventArgs
    {
        private int _max;
        private int _value;

        /// <summary>
        /// 進捗バーの最大値
        /// </summary>
        public int Max
        {
            get { return _max; }
        }

        /// <summary>
        /// 進捗バーの現在値
        /// </summary>
        public int Value
        {
            get { return _value; }
        }

        /// <summary>
        /// 引数付きコンストラクタ
        /// </summary>
        /// <param name="value"></param>
        /// <param name="max"></param>
        public ProgressEventArgs(int value, int max)
        {
            // Value is meant to be at most Max. GetDownloaded* sends 1..N, where N is the
            // projector count.
            _value = value;
            _max = max;
        }
    }
}
