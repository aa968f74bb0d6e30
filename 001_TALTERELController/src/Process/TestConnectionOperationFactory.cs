/*
 * Chooses the test-connection operation for a device: the PJLink variant for a model flagged as
 * PJLink, and the standard operation for any other.
 */
namespace TALTEREL.Controller.Process
{
    internal class TestConnectionOperationFactory
    {
        public static TestConnectionOperation CreateTestConnectionOperation(TALTEREL.ProjectorInformation.DeviceInfoBase projector)
        {
            // A null projector throws a NullReferenceException here before either constructor can
            // run its own null check.
            if (projector.ModelInformation.IsPjLinkModel)
            {
                return new TestConnectionPjLinkModelOperation(projector);
            }
            else
            {
                return new TestConnectionOperation(projector);
            }
        }
    }
}
