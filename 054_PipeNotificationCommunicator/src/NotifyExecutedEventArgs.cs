/*
 * Event arguments for NotifyExecute handlers: they read the received message and set IsSuccess and
 * Payload, which become the client's reply.
 */
using System;

namespace PipeNotificationCommunicator
{
	public class NotifyExecutedEventArgs : EventArgs
	{
		// Input
		public NotifyData ReceiveNotifyData
		{
			get;
		}

		// Output
		public bool IsSuccess
		{
			get;
			set;
		}

		public object? Payload
		{
			get;
			set;
		}

		public NotifyExecutedEventArgs(NotifyData msg)
		{
			ReceiveNotifyData = msg;
		}
	}
}
