/*
 * Wraps a list of ClsLightIDInformation and raises ListChanged after every Clear, Add, Remove and
 * RemoveAt call, so a subscriber can refresh on each change. Readers get a copy through ToArray.
 * OneLightIDInfo holds a single separate record that is not part of the list.
 */
using System;

namespace BRIROREN.Data
{
    public class LightIDInfoList
    {
        /// <summary>
        /// Starts with an empty delegate, so raising the event needs no null check even with no
        /// subscribers.
        /// </summary>
        public event EventHandler ListChanged = delegate { };

        public int Count
        {
            get
            {
                return _lightIDInfoList.Count;
            }
        }

        public void Clear()
        {
            _lightIDInfoList.Clear();
            this.ListChanged(this, EventArgs.Empty);
        }

        public void Add(ClsLightIDInformation lightIDInfo)
        {
            _lightIDInfoList.Add(lightIDInfo);
            this.ListChanged(this, EventArgs.Empty);
        }

        public void Remove(ClsLightIDInformation lightIDInfo)
        {
            _lightIDInfoList.Remove(lightIDInfo);
            // Raised even when the record was not in the list.
            this.ListChanged(this, EventArgs.Empty);
        }

        public void Remove(string number)
        {
            // Walks a ToArray copy because removing from the list while enumerating the list
            // itself would throw; every record whose IDSeries equals number is removed, for
            // example two of three when two share it.
            foreach( ClsLightIDInformation lightIDInfo in _lightIDInfoList.ToArray() )
            {
                if (lightIDInfo.IDSeries == number)
                {
                    _lightIDInfoList.Remove(lightIDInfo);
                }
            }
            // Raised once after the loop, including when nothing matched.
            this.ListChanged(this, EventArgs.Empty);
        }

        public void RemoveAt(int index)
        {
            // An index outside 0..Count-1 throws here, before the event is raised.
            _lightIDInfoList.RemoveAt(index);
            this.ListChanged(this, EventArgs.Empty);
        }

        public ClsLightIDInformation[] ToArray()
        {
            return _lightIDInfoList.ToArray();
        }

        private System.Collections.Generic.List<ClsLightIDInformation> _lightIDInfoList = new System.Collections.Generic.List<ClsLightIDInformation>();

        private ClsLightIDInformation _oneLightIDInfo = new ClsLightIDInformation();
        public ClsLightIDInformation OneLightIDInfo
        {
            get { return _oneLightIDInfo; }
            set { _oneLightIDInfo = value; }
        }
    }
}
