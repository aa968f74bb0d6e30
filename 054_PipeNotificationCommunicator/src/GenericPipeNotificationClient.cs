/*
 * Concrete client bound to one PipeConnection value: it derives its pipe name from that value and
 * hands each received notification to the NotifyExecute event handlers.
 */
namespace PipeNotificationCommunicator
{
	public class GenericPipeNotificationClient : PipeNotificationClient
	{
		// Properties
		private readonly PipeConnection _connection;
		public PipeConnection Connection => _connection;

		// Constructor
		public GenericPipeNotificationClient(PipeConnection connection)
			: base()
		{
			_connection = connection;
			PipeName = PipeCommon.GetPipeName(_connection);
		}

		// Interface
		protected override (bool IsSuccess, object? Payload) OnExecute(NotifyData notifyMessage)
		{
			return OnNotifyExecute(notifyMessage);
		}
	}
}
