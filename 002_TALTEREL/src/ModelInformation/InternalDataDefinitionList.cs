using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
    /// <summary>
    /// 内部データ定義一覧（機種ごと）。
    /// </summary>
    [Serializable]
    public class InternalDataDefinitionList
    {
        private Guid _id = Guid.NewGuid();
        private List<InternalDataDefinition> _list = new List<InternalDataDefinition>();

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public List<InternalDataDefinition> List
        {
            get { return _list ?? new List<InternalDataDefinition>(); }
            set { _list = value ?? new List<InternalDataDefinition>(); }
        }
    }
}
