/*
 * Holds the connection and destination details of one send target, and converts the location id
 * into the send format at construction.
 */
using RennoTo.Helper;
using System;
using System.Text.RegularExpressions;

namespace RennoTo.Config
{
	public sealed class ServerInfo
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ServerInfo(string locationId, string locationInfo, string serverAdress, string port, string userName, string password,
			string destType, bool lsTxtOrXml, string lsSaveFolder)
		{
			//TryParse()ではFormatで-区切りでもGuid.Parse()で変換できてしまう。入力値を整形してから読み取り
			Guid.TryParse(Regex.Replace(locationId, "[^a-fA-F0-9]", ""), out Guid id);
			// The regex keeps only hex digits, so braced or hyphenated input reduces to the bare
			// 32-digit form before Guid.TryParse. If parsing fails, id keeps its default value and
			// is converted all the same.
			LocationId = GuidHelper.ToForSendValue(id);
			LocationInfo = locationInfo;
			ServerAdress = serverAdress;
			Port = port;
			UserName = userName;
			Password = password;
			LsTxtOrXml = lsTxtOrXml;
			LsDataSaveFolder = lsSaveFolder;
			DestinationType = destType;
		}

		public string LocationId { get; set; }

		public string LocationInfo { get; set; }

		public string ServerAdress { get; set; }

		public string Port { get; set; }

		public string UserName { get; set; }

		public string Password { get; set; }

		/// <summary>
		/// 送信先種類
		/// </summary>
		public string DestinationType { get; }

		/// <summary>
		/// LsTxtOrXml
		/// </summary>
		public bool LsTxtOrXml { get; set; }

		/// <summary>
		/// 機器ログデータ保存先
		/// </summary>
		public string LsDataSaveFolder { get; set; }
	}
}
