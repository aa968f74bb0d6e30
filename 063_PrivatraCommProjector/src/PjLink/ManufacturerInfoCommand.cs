/*
 * Sends the PJLink "INF1 ?" query and keeps the reply parameter, unchanged, as the manufacturer
 * string.
 */
namespace Privatra.Comm.Projector.PjLink
{
    public class ManufacturerInfoCommand : PjLinkInfoCommand
    {
        public string _manufacturer = string.Empty;
        public string Manufacturer { get { return _manufacturer; } }

        public ManufacturerInfoCommand()
        {
            makeCommandString("INF1 ?");
        }

        protected override bool onSetResParam(string param)
        {
            _manufacturer = param;

            return true;
        }
    }
}
