/*
 * Variant of the PJ info command that sends "INFO ?" and uses "M:" and "L:" as version prefixes.
 */
namespace Privatra.Comm.Projector.PjLink
{
    public class OtherInfoCommandForFP : OtherInfoCommandForPJ
    {
        public OtherInfoCommandForFP()
        {
            makeCommandString("INFO ?");

            _mainMiconVersionPrefix = "M:";
            _networkMiconVersionPrefix = "L:";
        }
    }
}
