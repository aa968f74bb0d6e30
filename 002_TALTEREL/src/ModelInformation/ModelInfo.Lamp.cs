namespace TALTEREL.ModelInformation
{
    public partial class ModelInfo
    {
        /// <summary>
        /// Whether the model reads lamp warning times, which the lamp threshold settings need.
        /// </summary>
        public bool SupportsLampWarnShutTime
        {
            get
            {
                return _internalDataList?.List?.Exists(data =>
                    InternalDataId.Lamp1WarnTime == data.InternalDataId ||
                    InternalDataId.Lamp2WarnTime == data.InternalDataId ||
                    InternalDataId.Lamp3WarnTime == data.InternalDataId ||
                    InternalDataId.Lamp4WarnTime == data.InternalDataId) == true;
            }
        }
    }
}
