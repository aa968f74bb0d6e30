/*
 * Wraps a list of ClsLogDataInfo and raises ListChanged after every Clear, Add, Remove and
 * RemoveAt call. ToArray gives readers a copy, and the string overload of Remove matches on each
 * entry's Number.
 */
using System;

namespace BRIROREN.Data
{
    public class LogDataInfoList
    {
        /// <summary>
        /// The empty delegate lets the event be raised without a null check.
        /// </summary>
        public event EventHandler ListChanged = delegate { };

        public int Count
        {
            get
            {
                return _logDataInfoList.Count;
            }
        }

        public void Clear()
        {
            _logDataInfoList.Clear();
            this.ListChanged(this, EventArgs.Empty);
        }

        public void Add(ClsLogDataInfo logDataInfo)
        {
            _logDataInfoList.Add(logDataInfo);
            this.ListChanged(this, EventArgs.Empty);
        }

        public void Remove(ClsLogDataInfo logDataInfo)
        {
            _logDataInfoList.Remove(logDataInfo);
            this.ListChanged(this, EventArgs.Empty);
        }

        public void Remove(string number)
        {
            // Iterates over a copy so that removing during the loop does not break enumeration;
            // every entry with an equal Number is removed.
            foreach( ClsLogDataInfo logDataInfo in _logDataInfoList.ToArray() )
            {
                if (logDataInfo.Number == number)
                {
                    _logDataInfoList.Remove(logDataInfo);
                }
            }
            // Raised once after the loop, whether or not anything matched.
            this.ListChanged(this, EventArgs.Empty);
        }

        public void RemoveAt(int index)
        {
            // An out-of-range index throws here, before the event.
            _logDataInfoList.RemoveAt(index);
            this.ListChanged(this, EventArgs.Empty);
        }

        public ClsLogDataInfo[] ToArray()
        {
            return _logDataInfoList.ToArray();
        }

        private System.Collections.Generic.List<ClsLogDataInfo> _logDataInfoList = new System.Collections.Generic.List<ClsLogDataInfo>();
    }
}
