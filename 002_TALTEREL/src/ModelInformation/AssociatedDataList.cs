/*
 * Holds pairs of an AssociatedDataType and an InternalDataId, plus a list of such pairs. The list
 * works as an ordinary List<AssociatedData> and adds an indexer that looks entries up by type.
 */
using System;
using System.Collections.Generic;

namespace TALTEREL.ModelInformation
{
    /// <summary>֘dq݌=޲ßިŻè f</summary>
    public class AssociatedData
    {
        /// <summary>siPʂޯގ</summary>
        private AssociatedDataType _type;
        /// <summary>Plid</summary>
        private InternalDataId _id;
        /// <summary>siPʂޯގ</summary>
        public AssociatedDataType Type
        {
            get
            {
                return _type;
            }
            set
            {
                _type = value;
            }
        }
        /// <summary>Plid</summary>
        public InternalDataId Id
        {
            get
            {
                return _id;
            }
            set
            {
                _id = value;
            }
        }

        /// <summary>RXgN^</summary>
        public AssociatedData(AssociatedDataType type, InternalDataId id)
        {
            _type = type;
            _id = id;
        }
    }

    /// <summary>֘dqݽè X</summary>
    public class AssociatedDataList : List<AssociatedData>
    {
		/// <summary>̎wGeBTǂݏo</summary>
		/// <param name="type">siPʂޯ</param>
		/// <returns>Key</returns>
        public AssociatedData this[AssociatedDataType type]
        {
            get
            {
                // Find scans in insertion order and returns the first entry whose type equals the
                // key. With duplicate types the earliest added wins, and with no match the indexer
                // returns null rather than throwing.
                return this.Find(item => { return item.Type.Equals(type); });
            }
        }
    }
}
