using System;
using System.Collections.Generic;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 機器に接続された周辺機器の一覧。
    /// </summary>
    [Serializable]
    public class AroundDeviceInfoList
    {
        private List<AroundDeviceInfoBase> _list = new List<AroundDeviceInfoBase>();

        public List<AroundDeviceInfoBase> List
        {
            get { return _list ?? new List<AroundDeviceInfoBase>(); }
            set { _list = value ?? new List<AroundDeviceInfoBase>(); }
        }

        public int Count
        {
            get { return List.Count; }
        }

        /// <summary>Adds the device, or replaces the one with the same id.</summary>
        public void AddDevice(AroundDeviceInfoBase device)
        {
            if (device == null) { return; }
            RemoveDevice(device.Id);
            List.Add(device);
        }

        public void Add(AroundDeviceInfoBase device)
        {
            AddDevice(device);
        }

        public bool Remove(AroundDeviceInfoBase device)
        {
            return device != null && RemoveDevice(device.Id);
        }

        public bool RemoveDevice(Guid id)
        {
            return 0 < List.RemoveAll(item => item.Id == id);
        }

        public AroundDeviceInfoBase FindDevice(Guid id)
        {
            return List.Find(item => item.Id == id);
        }

        /// <summary>The devices of the type, in the order they were added.</summary>
        public List<AroundDeviceInfoBase> GetDeviceList(AroundDeviceType type)
        {
            switch (type)
            {
                case AroundDeviceType.NetworkCamera:
                    return List.FindAll(item => item is NetworkCameraInfo);
                case AroundDeviceType.DigitalLinkSwitcher:
                    return List.FindAll(item => item is DigitalLinkSwitcherInfo);
                default:
                    return new List<AroundDeviceInfoBase>();
            }
        }

        public void Clear()
        {
            List.Clear();
        }
    }
}
