/*
 * Base for peripheral device information identified by a Guid; subclasses supply input checking
 * and ChangeInfo, and XmlInclude lets XML serialization handle the two listed derived types. Clone
 * returns a copy made by Utility.DeepCopy, and the explicit ICloneable.Clone forwards to it.
 */
using System;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    /// <summary>
    /// 周辺機器情報
    /// </summary>
    [Serializable]
    [XmlInclude(typeof(NetworkCameraInfo))]
    [XmlInclude(typeof(DigitalLinkSwitcherInfo))]
    public abstract class AroundDeviceInfoBase : ICloneable
    {
        protected AroundDeviceInfoBase() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id">機器ID</param>
        public AroundDeviceInfoBase(Guid id)
        {
            _id = id;
        }

        /// <summary>
        /// 機器ID
        /// </summary>
        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public abstract ErrorId CheckInput();
        public abstract void ChangeInfo(AroundDeviceInfoBase device);

        /// <summary>
        /// Guid.Empty until the id constructor or the setter assigns one.
        /// </summary>
        protected Guid _id = Guid.Empty; // 機器ID

        #region ICloneable メンバ

        object ICloneable.Clone()
        {
            return Clone();
        }

        /// <summary>
        /// 複製を作成します。
        /// </summary>
        /// <returns>複製</returns>
        public AroundDeviceInfoBase Clone()
        {
            return Utility.DeepCopy(this);
        }

        #endregion
    }
}
