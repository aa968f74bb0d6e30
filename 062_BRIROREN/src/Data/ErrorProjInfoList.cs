// SYSTEM
using System;
using System.Collections.Generic;

namespace BRIROREN.Data {
    /// <summary>
    /// Wraps a List of error entries and reports changes through events. Clear, Add and both Remove
    /// overloads raise ListOperation, while RemoveAt raises only ListChanged.
    /// </summary>
    public class ErrorProjInfoList {
        #region Constructor
        public ErrorProjInfoList() { }
        #endregion Constructor

        #region Member Variables
        private List<ClsErrorProjectorInfo> _errProjInfoList = new List<ClsErrorProjectorInfo>();
        #endregion Member Variables

        #region Event Delegate
        /// <summary>
        /// Both events start with an empty handler, so raising them needs no null check even when
        /// nothing subscribes.
        /// </summary>
        public event EventHandler ListChanged = delegate { };
        public event BRIROREN.Data.ErrGridEventHandler ListOperation = delegate { };
        #endregion Event Delegate

        #region Properties
        public int Count { get { return _errProjInfoList.Count; } }
        #endregion Properties

        #region Public Methods
        public void Clear() {
            _errProjInfoList.Clear();
            // The Clear notice carries null arguments, so a handler must not read GetInfo for it.
            ListOperation(EnuListOperation.Clear, null);
        }

        public void Add(ClsErrorProjectorInfo errProjInfo) {
            _errProjInfoList.Add(errProjInfo);
            ListOperation(EnuListOperation.Add, new ErrGridEventArgs(errProjInfo));
        }

        public void Remove(ClsErrorProjectorInfo errProjInfo) {
            _errProjInfoList.Remove(errProjInfo);
            // Raised even when the entry was not in the list.
            ListOperation(EnuListOperation.Remove, new ErrGridEventArgs(errProjInfo));
        }

        public void Remove(string projIndex) {
            // Loops over a copy, so removing from the list does not break the enumeration; every
            // match is removed, with one event each.
            foreach (ClsErrorProjectorInfo ep in _errProjInfoList.ToArray()) {
                if (ep.ProjIndex == projIndex) {
                    _errProjInfoList.Remove(ep);
                    ListOperation(EnuListOperation.Remove, new BRIROREN.Data.ErrGridEventArgs(ep));
                }
            }
        }

        public void RemoveAt(int index) {
            _errProjInfoList.RemoveAt(index);
            ListChanged(this, EventArgs.Empty);
        }

        public ClsErrorProjectorInfo[] ToArray() {
            return _errProjInfoList.ToArray();
        }
        #endregion Public Methods
    }

    public class ErrGridEventArgs : EventArgs {
        private ClsErrorProjectorInfo _info;

        public ErrGridEventArgs(ClsErrorProjectorInfo info) {
            _info = info;
        }

        public ClsErrorProjectorInfo GetInfo {
            get { return _info; }
        }
    }
}
