/*
 * Names each pipe route; PipeCommon.GetPipeName turns the member name into the pipe name.
 */
namespace PipeNotificationCommunicator
{
	public enum PipeConnection
	{
		EWS_IXRITEC = 0,
		IXRITEC_EWS,
		EWS_IXRITECScheduler,
		IXRITECScheduler_EWS,
		EWS_Gateway,
		Gateway_EWS,

		IXRITECScheduler_IXRITEC,
		IXRITEC_IXRITECScheduler,

		DataSendTaskReset,
	}
}
