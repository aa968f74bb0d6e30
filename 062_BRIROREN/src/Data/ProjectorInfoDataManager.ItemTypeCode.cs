namespace BRIROREN.Data
{
    public partial class ProjectorInfoDataManager
    {
        /// <summary>
        /// Kind of a group as its CategoryStatus stores it: a camera group or a group of projectors.
        /// </summary>
        public enum ItemTypeCode
        {
            Projector = EnuCategoryStatus.Projector,
            Camera = EnuCategoryStatus.Camera,
        }
    }
}
