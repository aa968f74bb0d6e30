/*
 * Writes diagnostic snapshots of the projector tree and of single tree nodes to the application's
 * info trace. Each public method builds one multi-line text with StringBuilder and passes it to
 * Logger.Instance.WriteInfoTrace. Any exception while building or writing is swallowed, so logging
 * cannot interrupt the caller. Device nodes get extra status lines through appendProjectorLog, and
 * internal data values are formatted one per line by the two create methods.
 */
using System.Text;
using TALTEREL.ProjectorInformation;

namespace TALTEREL.Controller
{
	/// <summary>
	/// プロジェクターデータログ出力クラス
	/// </summary>
	class ProjectorLogger
	{
		/// <summary>
		/// 現在のプロジェクターツリーについて、ログを書き出す
		/// </summary>
		/// <param name="message">補足メッセージ</param>
		/// <param name="rootGroup">ルートグループ</param>
		public static void WriteProjectorTreeLog(string message, RootGroup rootGroup)
		{
			try
			{
				if (rootGroup == null)
				{
					Logger.Instance.WriteInfoTrace("Projector Tree has not been loaded.");
				}
							
				// The message opens the text, followed by a blank line, a heading and the counts,
				// e.g. Registered Count : Projector = 12, Group = 3.
				StringBuilder builder = new StringBuilder(message);
				builder.AppendLine();
				builder.AppendLine();
				builder.AppendLine("Registered Projector Tree:");
				builder.AppendFormat("Registered Count : Projector = {0}, Group = {1}", rootGroup.AllProjectorCount, rootGroup.AllGroupCount);
			
				Logger.Instance.WriteInfoTrace(builder.ToString());
			}
			catch
			{
			}
		}

		/// <summary>
		/// ツリーノードの情報のログを出力する。
		/// </summary>
		/// <param name="node">ログに残す情報</param>
		/// <param name="message">補足説明</param>
		public static void WriteTreeNodeLog(TreeNodeBase node, string message)
		{
			try
			{
				StringBuilder builder = new StringBuilder(message);
				builder.AppendLine();
				builder.AppendLine();								
				// The node's own ToString() output goes first, then Id, Name and ParentName, each
				// on its own line ending in CRLF.
				builder.AppendFormat("{0}", node);
				builder.AppendLine();
				builder.AppendFormat("Id: {0}\r\n", node.Id);
				builder.AppendFormat("Name: {0}\r\n", node.Name);
				builder.AppendFormat("ParentName: {0}\r\n", node.ParentName);

                // Only device nodes get user, power, connection and error-flag lines, so group
                // nodes log just the common lines.
                if (node is DeviceInfoBase)
				{
					appendProjectorLog(builder, (DeviceInfoBase)node);
				}

				Logger.Instance.WriteInfoTrace(builder.ToString());
			}
			catch
			{
			}
		}

		private static void appendProjectorLog(StringBuilder builder, DeviceInfoBase pInfo)
		{
			builder.AppendFormat("UserName: {0}\r\n", pInfo.UserName);
			builder.AppendFormat("PowerStatus: {0}\r\n", pInfo.PowerStatus);
			builder.AppendFormat("ConnectStatus: {0}\r\n", pInfo.ConnectStatus);
			// The three flags print as True or False, e.g. Error: True, Warning: False, Info:
			// False.
			builder.AppendFormat("Error: {0}, Warning: {1}, Info: {2}\r\n", pInfo.IsExistError, pInfo.IsExistWarning, pInfo.IsExistInformation);
		}

		/// <summary>
		/// 投写の内部データのログを出力する。
		/// </summary>
		/// <param name="info">投写機の情報</param>
		public static void WriteInternalDataLog(DeviceInfoBase info)
		{
		}

		/// <summary>
		/// 投写の内部データのログを出力する。
		/// </summary>
		/// <param name="info">投写機の情報</param>
		private static string createInternalDataListLog(DeviceInfoBase info)
		{
			try
			{
				var list = info.InternalDataList;
				StringBuilder builder = new StringBuilder();
				// One line per internal data item; an exception partway through drops everything
				// and returns an empty string, not the lines built so far.
				foreach (var m in list)
				{
					builder.AppendLine(createInternalDataLog(m));
				}
				return builder.ToString();
			}
			catch
			{
			}
			return string.Empty;
		}

		/// <summary>
		/// 投写の内部データ情報のログ文字列を作成する。
		/// </summary>
		/// <param name="data">データ情報</param>
		private static string createInternalDataLog(ProjectorInternalData data)
		{
			// A null item becomes an empty string, so the list log shows a blank line in its
			// place.
			if (data == null)
			{
				return string.Empty;
			}
			try
			{
				// Formats as Id, validity marker and value, e.g. {Id} (Invalid) : {value}; an
				// exception from ToValueString also yields an empty string.
				return string.Format("{0} {1} : {2}", data.Id,
					data.IsValueValid ? "(Valid)" : "(Invalid)",
					data.ToValueString());
			}
			catch
			{
			}
			return string.Empty;
		}
	}
}
