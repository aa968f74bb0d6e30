/*
 * Holds a model's parts definitions under a Guid that ModelInfo records as PartsDefinitionId.
 * Lookups match the computed PartsDefinitionId string, which is "(PartsId)_(Type)",
 * case-sensitively.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
	[Serializable]
	public class PartsDefinitionList
	{
        /// <summary>
        /// Every new instance gets a fresh Guid. It is overwritten when Id is set.
        /// </summary>
        private Guid _id = Guid.NewGuid();

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private List<PartsDefinition> _list = new List<PartsDefinition>();

        public List<PartsDefinition> List
        {
            // Never returns null. A null assignment is stored as an empty list.
            get { return _list ?? new List<PartsDefinition>(); }
            set { _list = value ?? new List<PartsDefinition>(); }
        }

        public bool IsDefinedId(string partsDefinitionId)
        {
            return List.Exists(delegate(PartsDefinition item) {
                return item.PartsDefinitionId.Equals(partsDefinitionId);
            });
        }

        public PartsDefinition GetDefinition(string partsDefinitionId)
        {
            // Returns the first match, or null when none matches.
            return List.Find(delegate(PartsDefinition item) {
                return item.PartsDefinitionId.Equals(partsDefinitionId);
            });
        }
	}
}
