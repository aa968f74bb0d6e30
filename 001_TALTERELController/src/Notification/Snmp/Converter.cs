/*
 * Maps each SnmpTrapType to the two fields of a trap. The object type carries the category (error,
 * warning or information), and the trap type carries only occur versus recover. Any value outside
 * the six handled cases fails a debug assertion and then throws ArgumentOutOfRangeException.
 */
namespace TALTEREL.Controller.Notification.Snmp
{
    class Converter
    {
        public static ObjectType ToObjectType( SnmpTrapType type )
        {
            switch ( type )
            {
                case SnmpTrapType.ErrorOccur:
                case SnmpTrapType.ErrorRecover:
                    return ObjectType.PJError;
                case SnmpTrapType.WarningOccur:
                case SnmpTrapType.WarningRecover:
                    return ObjectType.PJWarning;
                case SnmpTrapType.InformationOccur:
                case SnmpTrapType.InformationRecover:
                    return ObjectType.PJInformation;
                default:
                    break;
            }
            // Debug.Assert is compiled only into debug builds, so in release builds an unknown
            // value goes straight to the throw.
            System.Diagnostics.Debug.Assert( false );
            throw new System.ArgumentOutOfRangeException();
        }

        public static TrapType ToTrapType( SnmpTrapType type )
        {
            switch ( type )
            {
                case SnmpTrapType.ErrorOccur:
                case SnmpTrapType.WarningOccur:
                case SnmpTrapType.InformationOccur:
                    // All three occur kinds share TrapType.ErrorOccur. The category is told apart
                    // only by the object type from ToObjectType.
                    return TrapType.ErrorOccur;
                case SnmpTrapType.ErrorRecover:
                case SnmpTrapType.WarningRecover:
                case SnmpTrapType.InformationRecover:
                    // Likewise, all three recover kinds share TrapType.ErrorRecover.
                    return TrapType.ErrorRecover;
                default:
                    break;
            }
            System.Diagnostics.Debug.Assert( false );
            throw new System.ArgumentOutOfRangeException();
        }
    }
}
