/*
 * Chooses the concrete PartsDefinition subclass for a PartsType by testing its flag bits.
 * AutoClean is checked first and takes precedence. Types matching none of the listed flags get
 * null, so callers must handle a missing definition.
 */
using System;

namespace TALTEREL.ModelInformation
{
    public class PartsDefinitionFactory
    {
        public static PartsDefinition CreatePartsDefinition(PartsType type)
        {
            // A flag counts as present only when all of its bits are set in type: the masked value
            // must equal the flag itself.
            if ((int)PartsType.AutoClean == ((int)type & (int)PartsType.AutoClean))
            {
                return new PreWarningPartsDefinition();
            }
            else if ((int)PartsType.Cleaning == ((int)type & (int)PartsType.Cleaning) ||
                     (int)PartsType.Replace == ((int)type & (int)PartsType.Replace) ||
                     (int)PartsType.Overhaul == ((int)type & (int)PartsType.Overhaul) || 
                     (int)PartsType.ContinuousOperationInfomation == ((int)type & (int)PartsType.ContinuousOperationInfomation))
            {
                return new UpperLimitPartsDefinition();
            }

            // Reached for any type without the AutoClean, Cleaning, Replace, Overhaul or
            // ContinuousOperationInfomation bits.
            return null;
        }
    }
}
