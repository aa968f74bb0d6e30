using TALTEREL.ModelInformation;

namespace TALTEREL.ProjectorInformation
{
    public partial class ErrorStatusValue
    {
        /// <summary>A limit and the value that reached it, for errors that are no parts (e.g. disconnections).</summary>
        public ErrorStatusValue(double upperThreshold, double statusValue)
            : this(upperThreshold, statusValue, 0, 0, PartsType.Undefined)
        {
        }
    }
}
