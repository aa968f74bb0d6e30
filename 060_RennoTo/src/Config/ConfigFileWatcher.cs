/*
 * Watches the configuration file at ConfigManager.ConfigFilePath and raises ConfigFileChanged when
 * its last-write time changes. The single shared Instance owns one FileSystemWatcher, which
 * StartConfigFileWatch creates and StopConfigFileWatch disposes. The handler turns event raising
 * off while subscribers run and back on afterwards.
 */
using System;
using System.IO;
using System.Security.Permissions;

using RennoTo.Loggers;

namespace RennoTo.Config
{
	public class ConfigFileWatcher
	{
		public static ConfigFileWatcher Instance = new ConfigFileWatcher();

		private FileSystemWatcher _configFileWatcher;
		private ConfigFileWatcher()
		{

		}
		
		public event EventHandler ConfigFileChanged;

		/// <summary>
		/// ConfigFile監視開始
		/// </summary>
		[PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
		public void StartConfigFileWatch()
		{
			var info = new FileInfo(ConfigManager.ConfigFilePath);
			this._configFileWatcher = new FileSystemWatcher()
			{
				Path = info.DirectoryName,		// 監視対象ディレクトリのパス
				Filter = info.Name,				// 監視対象のファイル名
				NotifyFilter = NotifyFilters.LastWrite,	// 最終更新日時の変更を監視対象とする
				IncludeSubdirectories = false,	// サブディレクトリは監視対象としない
			};

			this._configFileWatcher.Changed += this._configFileWatcher_Changed;
			this._configFileWatcher.EnableRaisingEvents = true;
		}

		/// <summary>
		/// ConfigFile監視停止
		/// </summary>
		public void StopConfigFileWatch()
		{
			if (this._configFileWatcher != null)
			{
				this._configFileWatcher.EnableRaisingEvents = false;
				this._configFileWatcher.Changed -= this._configFileWatcher_Changed;
				this._configFileWatcher.Dispose();
				this._configFileWatcher = null;
			}
		}

		private void _configFileWatcher_Changed(object sender, FileSystemEventArgs e)
		{
			try
			{
				// Events are paused while ConfigFileChanged subscribers run, so writes made during
				// handling do not re-enter this handler. The finally block turns them back on even
				// when a subscriber throws.
				this._configFileWatcher.EnableRaisingEvents = false;
				EventLogger.Instance.WriteInfoTrace("ConfigFile Changed!");

				this.ConfigFileChanged?.Invoke(this, EventArgs.Empty);
			}
			finally
			{
				this._configFileWatcher.EnableRaisingEvents = true;
			}
		}
	}
}
