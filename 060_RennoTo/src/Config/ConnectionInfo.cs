/*
 * Publishes the gateway connection state as a single byte in a named, machine-wide shared memory
 * block so that other processes can read it. The singleton is built when the type is first used:
 * it creates the block, grants access to everyone, and writes false. SaveConnectionStatus then
 * overwrites that byte while holding a named mutex.
 */
using System;
using System.IO.MemoryMappedFiles;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Threading;

namespace RennoTo.Config
{
	/// <summary>
	/// 通信の確立状態を管理したい
	/// </summary>
	public class ConnectionInfo
	{
		private MemoryMappedFile _mmf;
		private const string MAP_NAME = @"Global\GwConnectionStatus";

		private static ConnectionInfo _instance = new ConnectionInfo();
		public static ConnectionInfo Instance
		{
			get { return _instance; }
		}

		private ConnectionInfo()
		{
			// CreateNew throws IOException if a mapping with this name already exists, so only one
			// process can host it.
			_mmf = MemoryMappedFile.CreateNew(MAP_NAME, 1);
			SetAccessControl();

			SaveConnectionStatus(false);
		}

		~ConnectionInfo()
		{
			_mmf.Dispose();
			_mmf = null;
		}

		/// <summary>
		/// AccessControlの設定
		/// </summary>
		private void SetAccessControl()
		{
			//全セッション番号のユーザーからアクセスできるようにする
			MemoryMappedFileSecurity mmfSecurity = _mmf.GetAccessControl();
			SecurityIdentifier everyoneSID = new SecurityIdentifier(WellKnownSidType.WorldSid, null);
			mmfSecurity.AddAccessRule(new AccessRule<MemoryMappedFileRights>(
				everyoneSID,
				MemoryMappedFileRights.FullControl,
				AccessControlType.Allow));
			_mmf.SetAccessControl(mmfSecurity);
		}

		public void SaveConnectionStatus(bool status)
		{
			try
			{
				Mutex mutex = new Mutex(false, "GwConStaMutex");
				mutex.WaitOne();

				using (MemoryMappedViewAccessor accessor = _mmf.CreateViewAccessor())
				{
					accessor.Write(0, status);
				}

				mutex.ReleaseMutex();
			}
			catch (Exception)
			{
			}
		}
	}
}
