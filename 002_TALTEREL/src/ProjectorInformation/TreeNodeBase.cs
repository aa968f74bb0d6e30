/*
 * Abstract base for the group and device tree: each node has an ID, its parent's ID and name, a
 * name, a memo and its child nodes, and subclasses supply adding, removing and finding. Renaming a
 * node pushes the new name into its direct children's ParentName, and Clone returns
 * Utility.DeepCopy of the node.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace TALTEREL.ProjectorInformation
{
    [Serializable]
    [XmlInclude(typeof(RootGroup))]
    [XmlInclude(typeof(GroupInfo))]
    [XmlInclude(typeof(DeviceInfoBase))]
    [XmlInclude(typeof(ProjectorInfo))]
    [XmlInclude(typeof(FlatPanelInfo))]
    public abstract class TreeNodeBase : ICloneable
    {
        public const int MAX_LENGTH_MEMO = 512;

        protected Guid _id = Guid.Empty;
        protected Guid _parentId = Guid.Empty;
        protected string _name = string.Empty;
        protected string _parentName = string.Empty;
        protected string _memo = string.Empty;
        private List<TreeNodeBase> _subNodes = new List<TreeNodeBase>();
        protected bool _isRegistered;

        protected TreeNodeBase() { }

        public TreeNodeBase(Guid id, string name, string memo)
        {
            _id = id;
            _name = name;
            _memo = memo;
        }

        public Guid Id { get { return _id; } set { _id = value; } }
        public Guid ParentId { get { return _parentId; } set { _parentId = value; } }
        public string Name
        {
            get
            {
                return _name;
            }
            // Only direct children are updated; grandchildren keep their ParentName, which names
            // their own parent. A null child list reads as empty.
            set
            {
                _name = value;
                //このグループの子ノードの親グループ名もセットする
                foreach (TreeNodeBase nd in this.SubNodes)
                {
                    nd.ParentName = _name;
                }
            }
        }
        public string ParentName { get { return _parentName; } set { _parentName = value; } }
        public string Memo { get { return _memo; } set { _memo = value; } }
        public List<TreeNodeBase> SubNodes { get { return _subNodes ?? new List<TreeNodeBase>(); } set { _subNodes = value ?? new List<TreeNodeBase>(); } }
        public bool IsRegistered { get { return _isRegistered; } set { _isRegistered = value; } }

        public abstract void Add(TreeNodeBase node);
        public abstract bool Remove(TreeNodeBase node);
        public abstract TreeNodeBase Find(Guid id);

        /// <summary>
        /// These flags default to true and are not serialized; a subclass overrides them to refuse
        /// delete, move or change.
        /// </summary>
        [XmlIgnore]
        public virtual bool CanDelete { get { return true; } }
        [XmlIgnore]
        public virtual bool CanMove { get { return true; } }
        [XmlIgnore]
        public virtual bool CanChange { get { return true; } }

        [XmlIgnore]
        public virtual bool IsGroup { get { return true; } }

        /// <summary>
        /// Goes through the setters, so a name change reaches the children's ParentName; ID, parent
        /// and children are untouched.
        /// </summary>
        public virtual void ChangeInfo(TreeNodeBase newInfo)
        {
            Name = newInfo._name;
            Memo = newInfo._memo;
        }

        public List<TreeNodeBase> GetAllNodeList()
        {
            // Direct children come first, then each child's descendants in turn, and this node is
            // left out: a root with A (child A1) and B (child B1) gives [A, B, A1, B1].
            List<TreeNodeBase> list = new List<TreeNodeBase>(this.SubNodes);

            foreach (TreeNodeBase tnb in this.SubNodes)
            {
                list.AddRange(tnb.GetAllNodeList());
            }
            return list;
        }

        object ICloneable.Clone() { return this.Clone(); }
        public TreeNodeBase Clone() { return Utility.DeepCopy(this); }
    }
}
