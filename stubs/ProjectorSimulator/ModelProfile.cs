// Stand-in data for a projector or a flat panel (a device): the model profile that a device serves at /PJMI, in
// the format that PJMC reads (021's encrypted zip of the model-information and error-code texts). Each support
// item names a job that the stand-ins answer; the error codes are the self-check bits that the stand-in sets.
using BRIRORENProjectorProfile;

namespace ProjectorSimulator
{
    public static class ModelProfile
    {
        /// <summary>The flat panel's model (the projector stand-in run with --model beside a display stand-in).</summary>
        public const string FlatPanelModel = "SIM-FP100";

        // The PJMC web control page is not served by either stand-in.
        private const string COMMON = "INFO_VERSION=1\nSELFDIAGNOSES=1\nSERIAL_NUMBER=1\nWEBCONTROL_SUPPORT=0\n";

        // The projector stand-in's input signal and wireless queries, remote preview, cloning pages and port, and
        // image distribution through lib/sndimg.exe.
        private const string PROJECTOR = "PJ_TYPE:{0}\nCATEGORY_STATUS=0\nINPUT_SIGNAL=1\nWIRELESS_SETTING=1\n" +
            "PREVIEW_SUPPORT=1\nCLONING_SUPPORT=1\nIMAGE_DISTRIBUTE_SUPPORT=1\n";

        // The display stand-in's telop and content list interfaces.
        private const string FLAT_PANEL = "FP_TYPE:{0}\nCATEGORY_STATUS=1\nTELOP_SUPPORT=1\nCONTENT_SUPPORT=1\n";

        // Two bits for each PJLink error item (fan, lamp, temperature, cover, filter, other): warning, then error.
        private const string ERROR_CODES = " Type:[{0}]\nINFO_VERSION=1\nBIT057:Fan error\nBIT056:Fan warning\n" +
            "BIT049:Lamp error\nBIT048:Lamp warning\nBIT041:Temperature error\nBIT040:Temperature warning\n" +
            "BIT033:Cover error\nBIT032:Cover warning\nBIT025:Filter error\nBIT024:Filter warning\n" +
            "BIT017:Other error\nBIT016:Other warning\n";

        public static bool IsFlatPanel(string model)
        {
            return model == FlatPanelModel;
        }

        /// <summary>The /PJMI answer for a model.</summary>
        public static byte[] Package(string model)
        {
            bool flatPanel = IsFlatPanel(model);
            return ProfileEncription.CompressAndEncrypt(new ProfileSource
            {
                BRIRORENModelInfoText = string.Format(flatPanel ? FLAT_PANEL : PROJECTOR, model) + COMMON,
                PMTErrCodeText = (flatPanel ? "FlatPanel" : "Projector") + string.Format(ERROR_CODES, model),
            });
        }
    }
}
