namespace BRIROREN
{
    public partial class FrmBRIRORENMain
    {
        /// <summary>
        /// Devices that may be registered while the first licence entry is active: the program's
        /// own limit of registered projectors (see ClsBRIRORENMainControl.CreateNewProjector).
        /// </summary>
        private const int LM_REGISTERABLE_MAX_NUM = 2048;
    }
}
