/*
 * Groups error definitions under a generated ID and turns a status string into the list of errors
 * it reports, by matching each character of the string against the definitions.
 */
using System;
using System.Collections.Generic;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.ModelInformation
{
    /// <summary>G[ݒXg_f</summary>
    [Serializable]
    public class ErrorInfoDefinitionList
    {
        /// <summary>ID</summary>
        private Guid _id = Guid.NewGuid();
        /// <summary>G[ݒb</summary>
        private List<ErrorInfoDefinition> _bitList = new List<ErrorInfoDefinition>();

        /// <summary>ID</summary>
        public Guid Id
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
        /// <summary>G[ݒb</summary>
        public List<ErrorInfoDefinition> BitList
        {
            get
            {
                return _bitList ?? new List<ErrorInfoDefinition>();
            }
            set
            {
                _bitList = value ?? new List<ErrorInfoDefinition>();
            }
        }

        /// <summary>w肵G[X֕ϊԂ</summary>
        /// <param name="data">G[X</param>
        /// <returns>v`Xg</returns>
        /// <remarks>}ONCE
        /// Xg[[LORGɂȂ܂B
        /// HAƌɒłǁB</remarks>
        public List<ErrorStatus> GetErrorStatus(string data)
        {
            List<ErrorStatus> statusList = new List<ErrorStatus>();
            // Position i is checked against definitions whose ParamNo is i+1. For data "01" and a
            // definition with ParamNo 2 and Value "1", the second character matches and one
            // ErrorStatus is added. Null data throws at data.Length, and empty data yields an
            // empty list.
            for (int i = 0; i < data.Length; i++)
            {
                // Find takes only the first matching definition, so each position produces at most
                // one status.
                ErrorInfoDefinition errorInfo = BitList.Find(item => {
                    return ((i+1) == item.ParamNo) && (data[i].ToString().Equals(item.Value));
                });
                if (errorInfo != null)
                {
                    statusList.Add(new ErrorStatus(errorInfo.ErrorType, 
                        errorInfo.DetailMessageId, errorInfo.ProcedureMessageId));
                }
            }
            return statusList;
        }

    }
}
