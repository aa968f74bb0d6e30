/*
 * Turns a raw self-check BitArray into a list of ErrorStatus objects. createOnBitList first
 * collects the indexes of set bits. It then adds virtual upper bit numbers implied by lower bits
 * that are set while none of their associated bits are. Each upper or virtual upper definition
 * whose number is in that combined list becomes one status. Associated definitions whose bits are
 * also on are attached as sub-statuses. The filtered views are recomputed from BitList on each
 * access, so they always reflect its current contents.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;

namespace TALTEREL.ModelInformation
{
	[Serializable]
	public class SelfCheckBitDefinitionList
	{
        /// <summary>
        /// Every new instance gets a fresh Guid. ModelInfo records it as SelfCheckBitDefinitionId.
        /// </summary>
        private Guid _id = Guid.NewGuid();

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }
        private List<SelfCheckBitDefinition> _bitList = new List<SelfCheckBitDefinition>();

        public List<SelfCheckBitDefinition> BitList
		{
			get { return _bitList ?? new List<SelfCheckBitDefinition>(); }
            set { _bitList = value ?? new List<SelfCheckBitDefinition>(); }
		}
        
        /// <summary>
        /// Includes virtual upper bits as well as upper bits, because both produce top-level
        /// statuses.
        /// </summary>
        private List<SelfCheckBitDefinition> AllUpperBitList
        {
            get
            {
                return BitList.FindAll(delegate(SelfCheckBitDefinition item) {
                    return BitType.Upper == item.BitType ||
                           BitType.VirtualUpper == item.BitType;
                });
            }
        }
        private List<SelfCheckBitDefinition> VirtualUpperBitList
        {
            get
            {
                return BitList.FindAll(delegate(SelfCheckBitDefinition item) {
                    return BitType.VirtualUpper == item.BitType;
                });
            }
        }
        private List<SelfCheckBitDefinition> LowerBitList
        {
            get
            {
                return BitList.FindAll(delegate(SelfCheckBitDefinition item) {
                    return BitType.Lower == item.BitType;
                });
            }
        }
        /// <summary>
        /// Counts only definitions backed by actual positions in the bit array. GetErrorStatus uses
        /// it to check that the array is long enough.
        /// </summary>
        private List<SelfCheckBitDefinition> RealBitList
        {
            get
            {
                return BitList.FindAll(delegate(SelfCheckBitDefinition item) {
                    return (BitType.Lower == item.BitType ||
                            BitType.Upper == item.BitType);
                });
            }
        }

		public List<TALTEREL.ProjectorInformation.ErrorStatus> GetErrorStatus(BitArray bitArray)
		{
			// The array must have at least as many bits as there are Upper plus Lower definitions.
			// Example: 16 real definitions and a 12-bit array throw ArgumentOutOfRangeException.
			if (bitArray.Length < RealBitList.Count)
			{
				throw new ArgumentOutOfRangeException();
			}

			List<TALTEREL.ProjectorInformation.ErrorStatus> errorStatusList = new List<TALTEREL.ProjectorInformation.ErrorStatus>();
            
            List<int> onBitList = createOnBitList(bitArray);
            // Duplicates are removed because several lower bits can imply the same virtual upper
            // number.
            onBitList = onBitList.Distinct().ToList();
            // Statuses come out in BitList order. Two definitions with the same bit number would
            // each produce a status.
            foreach (SelfCheckBitDefinition upperBit in AllUpperBitList)
            {
                if (onBitList.Contains(upperBit.BitNumber))
                {
                    errorStatusList.Add(createErrorStatus(upperBit, onBitList));
                }
            }
            return errorStatusList;
		}

		private TALTEREL.ProjectorInformation.ErrorStatus createErrorStatus(SelfCheckBitDefinition upperBit, List<int> onBitList)
		{
			TALTEREL.ProjectorInformation.ErrorStatus targetErrorStatus = new TALTEREL.ProjectorInformation.ErrorStatusSelfCheckBit(upperBit.ErrorType, upperBit.DetailMessageId, upperBit.CommandId);
            // A sub-bit is any definition, of any bit type, whose number is in the upper bit's
            // AssociatedBits and is currently on.
            List<SelfCheckBitDefinition> subBitList = BitList.FindAll(delegate(SelfCheckBitDefinition item) {
                return upperBit.AssociatedBits.Contains(item.BitNumber) && onBitList.Contains(item.BitNumber);
            });
            foreach (SelfCheckBitDefinition subBit in subBitList)
            {
                TALTEREL.ProjectorInformation.ErrorStatus errorStatus = new TALTEREL.ProjectorInformation.ErrorStatusSelfCheckBit(subBit.ErrorType, subBit.DetailMessageId, subBit.ProcedureMessageId, subBit.CommandId);
                targetErrorStatus.SubStatusList.Add(errorStatus);
            }
            // The upper bit's own procedure messages are used only when no associated bit is on.
            // Otherwise the sub-statuses carry their own.
            if (targetErrorStatus.SubStatusList.Count == 0)
            {
                targetErrorStatus.ProcedureMessageId = upperBit.ProcedureMessageId;
            }
			return targetErrorStatus;
		}

        private List<int> createOnBitList(BitArray bitArray)
        {
            List<int> list = new List<int>();
            // Any exception is logged and the indexes gathered so far are returned, so a failure
            // here gives fewer reported errors instead of propagating.
            try
            {
                for (int i = 0; i < bitArray.Count; i++)
                {
                    if (bitArray.Get(i))
                    {
                        list.Add(i);
                    }
                }
                list.AddRange(createVirtualUpperBitList(bitArray));
            }
            catch (Exception ex)
            {
                Logger.Instance.WriteTrace(ex);
            }
            return list;
        }

        private List<int> createVirtualUpperBitList(BitArray bitArray)
        {
            List<int> list = new List<int>();
            foreach (var rBit in LowerBitList)
            {
                // Example: with a 32-bit array, lower bit 5 is set and has AssociatedBits {3, 40}.
                // Bit 3 is clear and 40 is out of range. If a virtual upper definition numbered 40
                // exists, 40 is added as an on bit. Out-of-range lower bit numbers are skipped.
                if (rBit.BitNumber >= 0 && bitArray.Count > rBit.BitNumber
                    && bitArray.Get(rBit.BitNumber)
                    && !isOnAssociatedBit(rBit, bitArray)
                    && rBit.AssociatedBits.Count > 0)
                {
                    // Only associated numbers that belong to a VirtualUpper definition are added.
                    // The virtual list is rebuilt for each associated number checked.
                    var vu = rBit.AssociatedBits.FindAll(bitNum => VirtualUpperBitList.Exists(vuBit=> vuBit.BitNumber == bitNum));
                    list.AddRange(vu);
                    // LE以下が立っていてかつ、関連付けLE以下がどれも立っていない場合 かつ、関連付けLEにVUビットを含む場合
                }
            }

            return list;
        }

        private bool isOnAssociatedBit(SelfCheckBitDefinition bit, BitArray bitArray)
        {
            foreach (int num in bit.AssociatedBits)
            {
                try
                {
                    // Associated numbers outside the array are treated as off, not as errors.
                    if (num < 0 || bitArray.Count <= num)
                    {
                        continue;
                    }
                    if (bitArray.Get(num))
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }

            return false;
        }
	}
}
