/*
 * Describes one projector model: its name, build version and category, plus the definition lists
 * the program uses for that model. Each definition list (self-check bits, parts, internal data,
 * response codes, error info) has an object property marked XmlIgnore and a matching Guid
 * property. The object setters copy the list's Id into that Guid, so XML serialization writes only
 * the ids. Command definitions have no id counterpart. The lookup members translate internal data
 * ids into command ids and lamp threshold ids, and report whether hot-plug control is supported.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALTEREL.ModelInformation
{
	[Serializable]
	public partial class ModelInfo
	{
        private string _modelName;
        /// <summary>
        /// Exposed as BuildVersion.
        /// </summary>
        private int _version;
        private Guid _selfCheckBitDefintionId;
        private SelfCheckBitDefinitionList _selfCheckBitInfo;
        private Guid _partsDefinitionId;
        private PartsDefinitionList _parts;
        private CommandDefinitionList _commands;
        private Guid _internalDataDefinitionListId;
        private InternalDataDefinitionList _internalDataList;
        private Category _category;
        private Guid _responseCodeDefinitionId;
        private ResponseCodeDefinitionList _responseCodeList;
        private Guid _errorInfoDefinitionId;
        private ErrorInfoDefinitionList _errorInfoDefinition;

		/// <summary>
		/// 機種名を取得設定
		/// </summary>
        public string ModelName
        {
            get { return _modelName; }
            set { _modelName = value; }
        }
        /// <summary>
        /// 自己診断ビット定義IDを取得設定
        /// </summary>
		public Guid SelfCheckBitDefinitionId
		{
            get { return _selfCheckBitDefintionId; }
            set { _selfCheckBitDefintionId = value; }
		}

        /// <summary>
        /// Setting a list also records its Id in SelfCheckBitDefinitionId. Setting null clears the
        /// object but leaves the old id in place.
        /// </summary>
        [XmlIgnore]
        public SelfCheckBitDefinitionList SelfCheckBitInfo
        {
            get { return _selfCheckBitInfo; }
            set {
                _selfCheckBitInfo = value;
                if (_selfCheckBitInfo != null)
                {
                    _selfCheckBitDefintionId = _selfCheckBitInfo.Id;
                }
            }
        }
        
        public Guid PartsDefinitionId
        {
            get { return _partsDefinitionId; }
            set { _partsDefinitionId = value; }
        }

        /// <summary>
        /// Same pattern as SelfCheckBitInfo: a non-null value overwrites PartsDefinitionId, and
        /// null leaves it as it was.
        /// </summary>
        [XmlIgnore]
        public PartsDefinitionList Parts
        {
            get { return _parts; }
            set {
                _parts = value;
                if (_parts != null)
                {
                    _partsDefinitionId = _parts.Id;
                }
            }
        }

		[XmlIgnore]
		public CommandDefinitionList Commands
		{
			// Never returns null, so callers such as GetCommandId can use Commands.List directly.
			// A fresh empty list is returned while none is assigned.
			get { return _commands ?? new CommandDefinitionList(); }
			set { _commands = value; }
		}

		public Guid InternalDataDefinitionListId
		{
			get { return _internalDataDefinitionListId; }
			set { _internalDataDefinitionListId = value; }
		}
		[XmlIgnore]
		public InternalDataDefinitionList InternalDataList
		{
			get { return _internalDataList; }
			set {
				_internalDataList = value;
				if (_internalDataList != null)
				{
					_internalDataDefinitionListId = _internalDataList.Id;
				}
			}
		}

        public bool IsPjLinkModel
        {
            // An exact, case-sensitive match against PjLinkModel.ModelName. A null name gives
            // false.
            get { return _modelName != null && _modelName.Equals(PjLinkModel.ModelName); }
        }

        public Category Category
        {
            get { return _category; }
            set { _category = value; }
        }

        public bool IsFlatPanel
        {
            get
            {
                // False when no Category is set.
                return this.Category?.IsFlatPanel ?? false;
            }
        }

        public Guid ResponseCodeDefinitionId
        {
            get { return _responseCodeDefinitionId; }
            set { _responseCodeDefinitionId = value; }
        }

        [XmlIgnore] 
        public ResponseCodeDefinitionList ResponseCodeList
        {
            get { return _responseCodeList; }
            set 
            { 
                _responseCodeList = value;
                if (_responseCodeList != null)
                {
                    _responseCodeDefinitionId = _responseCodeList.Id;
                }
            }
        }

        public Guid ErrorInfoDefinitionId
        {
            get { return _errorInfoDefinitionId; }
            set { _errorInfoDefinitionId = value; }
        }

        [XmlIgnore]
        public ErrorInfoDefinitionList ErrorInfoDefinition
        {
            get { return _errorInfoDefinition; }
            set{
                _errorInfoDefinition = value;
                if (_errorInfoDefinition != null)
                {
                    _errorInfoDefinitionId = _errorInfoDefinition.Id;
                }
            }
        }
        public int BuildVersion
        {
            get { return _version; }
            set { _version = value; }
        }

        public CommandId GetCommandId(InternalDataId dataId)
		{
			// Takes the first command definition whose DataId equals dataId. Later duplicates are
			// never reached.
			CommandDefinition targetCommandDefinition = Commands.List.Find(new Predicate<CommandDefinition>(delegate(CommandDefinition item) {
				return ( item.DataId == dataId);
			}));

			if (targetCommandDefinition == null)
			{
				// CommandId.Empty is returned when no command is bound to the data id, including
				// when Commands is empty.
				return CommandId.Empty;
			}
			return targetCommandDefinition.Id;
		}

        public bool SupportsHotPlugControl
        {
            get
            {
                // True only when an internal data list is attached and it contains a
                // HotPlugControl entry. Each missing level gives false, not an exception.
                return _internalDataList?.List?.Exists(data => InternalDataId.HotPlugControl == data.InternalDataId) == true;
            }
        }

        public InternalDataId? GetThresholdDataId(string partsDefId)
        {
            // Without SupportsLampWarnShutTime, the result is always null.
            if (SupportsLampWarnShutTime)
            {
                // Finds the first internal data definition whose PartsDefIdList contains the given
                // parts definition id.
                InternalDataDefinition targetDefinition = _internalDataList.List.Find(item => item.PartsDefIdList.Contains(partsDefId));
 
                if (targetDefinition == null) {
                    return null;
                }

                // Maps a lamp's used-time data id to the matching warn-time id. For example, a
                // part bound to Lamp2UsedTime yields Lamp2WarnTime. Any other data id yields null.
                switch (targetDefinition.InternalDataId) {
                case InternalDataId.Lamp1UsedTime:
                    return InternalDataId.Lamp1WarnTime;
                case InternalDataId.Lamp2UsedTime:
                    return InternalDataId.Lamp2WarnTime;
                case InternalDataId.Lamp3UsedTime:
                    return InternalDataId.Lamp3WarnTime;
                case InternalDataId.Lamp4UsedTime:
                    return InternalDataId.Lamp4WarnTime;
                default:
                    return null;
                }
            }
            return null;
        }
	}
}
