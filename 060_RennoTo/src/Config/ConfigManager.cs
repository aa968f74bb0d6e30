/*
 * Builds the application's file and directory paths once, at type initialization, by joining the
 * CommonApplicationData folder with values from appSettings in App.config.
 */
using System;
using System.Configuration;
using System.IO;

namespace RennoTo.Config
{
	public static class ConfigManager
	{
		/// <summary>
		/// The parts are joined by plain string concatenation with no separator added, so each
		/// appSettings value must carry its own leading backslash.
		/// </summary>
		public static readonly string ConfigFilePath =
		   Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
		   + ConfigurationManager.AppSettings["LorvolinDataDirctory"]
		   + ConfigurationManager.AppSettings["RennoToConfig"];

		public static readonly string AppDataPath =
		   Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
		   + ConfigurationManager.AppSettings["LorvolinDataDirctory"];

		/// <summary>
		/// Unlike the other paths, this one does not include the LorvolinDataDirctory segment.
		/// </summary>
		public static readonly string EWSLogDataDirctory =
		   Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
		   + ConfigurationManager.AppSettings["EWSLogDataDirctory"];

		public static readonly string LastSendLogDirectory =
		   Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData)
		   + ConfigurationManager.AppSettings["LorvolinDataDirctory"]
		   + ConfigurationManager.AppSettings["LastSendLogDirectory"];

		/// <summary>
		/// STDebugModeファイルパス
		/// </summary>
		private static readonly string _STDebugFilePath = Path.GetDirectoryName(ConfigManager.ConfigFilePath) + "\\STDebug.Rm";

		/// <summary>
		/// ST Debug Mode判定
		/// </summary>
		public static Boolean IsSTDebugMode = File.Exists(_STDebugFilePath);

	}
}
