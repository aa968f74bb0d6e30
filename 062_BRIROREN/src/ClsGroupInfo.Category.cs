namespace BRIROREN
{
    public partial class ClsGroupInfo
    {
        /// <summary>
        /// Kinds of the nodes of the network topology, as the CategoryStatus numbers of devices
        /// (EnuCategoryStatus) and groups carry them. Groups made for projectors carry 0, which the
        /// topology shows as a network group (NONE); a device with 0 is a projector (PJ).
        /// </summary>
        public enum CATEGORY_STATUS
        {
            NONE = EnuCategoryStatus.Projector,
            PJ = EnuCategoryStatus.Projector,
            FLNDISP = EnuCategoryStatus.FlatPanel,
            INFOLITE = EnuCategoryStatus.InfoLite,
            NETWORK = EnuCategoryStatus.Group,
            /// <summary>Hub with a projector behind it (no device or group is given this number here).</summary>
            HUB_PROJECTOR = 9,
        }
    }

    /// <summary>
    /// Slots of a projector's response-time history (ClsProjectorInfo.GetAverageResponseTime):
    /// 0 is the newest average of the information commands.
    /// </summary>
    public enum EnuAPIType
    {
        INFO1 = 0,
    }
}
