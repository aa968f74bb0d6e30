/*
 * Singleton DebugLogger used by the HTTP classes for trace output; its WriteLog override has an
 * empty body. The one instance is created in the static constructor.
 */
#region Using Directives

using System;
using System.Diagnostics;

#endregion

namespace Dorvitro.Net.Http
{
	internal class Logger : Dorvitro.Log.DebugLogger
	{
		#region Protected Override Methods

		protected override void WriteLog(EventLogEntryType type, Int32 errorId, String message)
		{
		}

		#endregion

		#region Static Fields

		private static Logger _instance;

		#endregion

		#region Characteristic Operations

		public static Logger Instance
		{
			get { return _instance; }
		}

		#endregion

		#region Static Constructor

		static Logger()
		{
			_instance = new Logger();
		}

		#endregion
	}
}
