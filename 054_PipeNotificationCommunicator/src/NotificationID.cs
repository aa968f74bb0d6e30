/*
 * Identifiers carried in NotifyData and echoed back in NotifyResponse; NOTIFY_DATATYPE, value 0,
 * is the default both types start from.
 */
namespace PipeNotificationCommunicator
{
	public enum NotificationID
	{
		NOTIFY_DATATYPE = 0,	// El Type
		NOTIFY_ALL_PROJECTOR_UPDATEINFO_FINISHED,
		NOTIFY_GEO_CUK_ADJUST_RESULT,
		NOTIFY_SCHEDULE_UPDATED,
		NOTIFY_SCHEDULE_SET,
		NOTIFY_IXRITEC_LOG_ADD,

		AssignedUsersUpdated,
		PeriodMailStatusLogRequest,
		GetPolicyGroupRequest,
	}
}
