/*
 * Copies each registered projector's maintenance, system and brightness log files from the
 * SystemLog data folder into per-device, per-day backup folders under ForSwa700Logsend\DeviceLog.
 * It also collects encrypted copies of the newest CUK100 analysis files for a project.
 * BackupDeviceLogForSwa700 walks the registered projectors and backs each one up through
 * SaveDeviceLogForWSA700, which serializes backups on one static lock; it then deletes device
 * folders whose names match no registered projector. Each backup assembles its files in a
 * "<date>tmp" folder, renames that folder to the date name, and prunes the oldest date folders
 * beyond the configured count. StopServiceFlag is polled between devices so a shutdown can cut the
 * run short.
 */
using Ionic.Zip;

using Privatra;

using TALTEREL.ProjectorInformation;


using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace TALTEREL.Controller
{
	public class BackupLogManager
	{
		/// <summary>
		/// Date folders are named in this format, so sorting the names as strings also sorts them
		/// by day.
		/// </summary>
		private const string DEFAULT_DEVICE_FOLDER_DATEFORMAT = "yyyyMMdd";
		/// <summary>
		/// Prefix of every copied file name, giving all copies from one backup the same timestamp
		/// to the second.
		/// </summary>
		private const string DEFAULT_DEVICE_FILE_DATEFORMAT = "yyyyMMddHHmmss";

		private const string DEFAULT_SWA700_MAINTENANCE = "_maintenancelog.bin";
		private const string DEFAULT_SWA700_SYSTEM = "_syslog.bin";
		private const string DEFAULT_SWA700_BRIGHTNESS = "_brightnesslog.bin";

		/// <summary>
		/// Path relative to ApplicationInfo.DataFolderPath, in which each device gets a subfolder
		/// named by its id.
		/// </summary>
		public const string DEFAULT_DEVICE_LOG_FOLDER = "ForSwa700Logsend\\DeviceLog";

		/// <summary>
		/// Polled only between devices and folders in BackupDeviceLogForSwa700, never inside a
		/// single device's backup.
		/// </summary>
		private bool _stopServiceFlag = false;

		public const string DEFAULT_CUK100_LOG_FOLDER = "ForSwa700Logsend\\CUK100Log";
		public const string DEFAULT_CUK100_JSON = "_history.json";
		public const string DEFAULT_CUK100_CSV = "_history.csv";
		public const string DEFAULT_CUK100_ZIP = "_RMIA_Result.zip";

		//DeviceLog保存用lock object
		private static object lockWSA700DeviceLog = new object();

		//singleton
		private static BackupLogManager _instance = new BackupLogManager();
		public static BackupLogManager Instance
		{
			get { return _instance; }
		}

		private string _systemLogFolder = string.Empty;
		private string _deviceLogFolder = string.Empty;

		//private constructor
		private BackupLogManager()
		{
			setFolder();
		}

		/// <summary>
		/// サービス停止フラグ
		/// </summary>
		public bool StopServiceFlag
		{
			get { return _stopServiceFlag; }
			set { _stopServiceFlag = value; }
		}

		/// <summary>
		/// 最初に必要なフォルダを作成しておく。
		/// Serviceのスタート時やマルチログ登録時にAddProjectorManager.Instance.AddProjector呼び出し
		///  で作成している。
		/// </summary>
		private void setFolder()
		{
			//SystemLogコピー先、DeviceLogコピー先のフォルダ作成
			_systemLogFolder = Path.Combine(ApplicationInfo.DataFolderPath, "SystemLog");
			// Only the destination folder is created here; SystemLog is the source folder and is
			// only read.
			_deviceLogFolder = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_DEVICE_LOG_FOLDER);
			Utility.CreateDirectory(_deviceLogFolder);
		}

		/// <summary>
		/// SWA700用ログフォルダ情報クラス定期備蓄処理(ログ出力タイミングごと)
		/// </summary>
		public void BackupDeviceLogForSwa700()
		{
			try
			{
				SystemManager.Instance.DebugLog(">>> BackupLog Start");
				//全プロジェクター情報を取得
				List<DeviceInfoBase> projectorList = ProjectorManager.Instance.RegisteredProjectors;

				//各ログの保存
				foreach (DeviceInfoBase projector in projectorList)
				{
					//サービス停止フラグがONなら、処理を中止する。
					if (StopServiceFlag == true)
						break;

					// Each device backup takes the shared backup lock, and the stop flag is
					// checked before each one.
					SaveDeviceLogForWSA700(projector);
				}

				//サービス停止フラグがONなら、処理を中止する。
				if (StopServiceFlag == true)
				{
					SystemManager.Instance.DebugLog("=== BackupLog Stop");
					return;
				}

				//残っているDeviceLogを削除
				string[] deviceFolderList = Directory.GetDirectories(_deviceLogFolder);
				foreach (string deviceFolder in deviceFolderList)
				{
					//サービス停止フラグがONなら、処理を中止する。
					if (StopServiceFlag == true)
						return;

					// Folder names are compared with each registered projector's Guid.ToString(),
					// the same form BackupDeviceLog uses to name them. A folder that matches none
					// is passed to Utility.DeleteFolder.
					string deviceId = Path.GetFileName(deviceFolder);
					bool found = false;
					foreach (DeviceInfoBase projector in projectorList)
					{
						if (deviceId == projector.Id.ToString())
						{
							found = true;
							break;
						}
					}
					if (found == false)
					{
						Utility.DeleteFolder(Path.Combine(_deviceLogFolder, deviceId));
					}
				}

				SystemManager.Instance.DebugLog("<<< BackupLog End");
			}
			catch (Exception ex)
			{
				// Any failure ends the pass and is only traced; nothing is rethrown to the caller.
				Logger.Instance.WriteTrace(ex);
			}
		}

		/// <summary>
		/// 今日のフォルダにデータのバックアップが存在するかどうかを取得する。
		/// </summary>
		/// <returns></returns>
		public bool IsTodayDeviceLogBackedUp(DeviceInfoBase device)
		{
			// Recomputes the folder paths and makes sure the DeviceLog folder exists before
			// checking.
			setFolder();

			//プロジェクタ情報フォルダ取得
			string deviceFolder = Path.Combine(_deviceLogFolder, device.Id.ToString());

			//年月日を取得
			string yymmdd = DateTime.Now.ToString(DEFAULT_DEVICE_FOLDER_DATEFORMAT);

			//同じ年月日の時間情報フォルダを取得
			string dateFolder = Path.Combine(deviceFolder, yymmdd);

			if (Directory.Exists(dateFolder) == false)
			{
				return false;
			}

			int fileCount = 0;
			try
			{
				// The method returns true only when today's date folder exists and holds at least
				// one file directly; an error while listing the files counts as no backup.
				fileCount = Directory.GetFiles(dateFolder).Length;
			}
			catch (Exception)
			{
			}
			if (fileCount == 0)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// SWA700用ログを指定されたプロジェクタ情報クラスのフォルダへ保存する。
		///　処理中は、他からデータが取得されないように、lockを行う。
		/// </summary>
		/// <param name="device"></param>
		/// <returns></returns>
		public bool SaveDeviceLogForWSA700(DeviceInfoBase device)
		{
			bool ret = true;
			lock (lockWSA700DeviceLog)
			{
				ret = BackupDeviceLog(device);
			}
			return ret;
		}

		/// <summary>
		/// DeviceLogへ保存。lock取得しているメソッドから呼ぶこと
		/// </summary>
		/// <param name="device"></param>
		/// <returns></returns>
		private bool BackupDeviceLog(DeviceInfoBase device)
		{
			bool ret = true;
			try
			{
				//プロジェクタのDeviceId
				string deviceId = device.Id.ToString();

				//システムログのファイルが存在しない場合、プロジェクタ情報のファイルバックアップ処理中止
				string fileSL_Binary = Path.Combine(_systemLogFolder, "SL_" + device.Id.ToString() + ".bin");
				string fileSL_Text = Path.Combine(_systemLogFolder, "SL_" + device.Id.ToString() + ".log");
				string fileBL_Text = Path.Combine(_systemLogFolder, "BL_" + device.Id.ToString() + ".log");

				// When none of the three source files exists, nothing is copied and the method
				// returns true.
				if (File.Exists(fileSL_Binary) || File.Exists(fileSL_Text) || File.Exists(fileBL_Text))
				{
					//プロジェクタ情報フォルダを作成する
					string deviceFolder = Path.Combine(_deviceLogFolder, deviceId);
					Utility.CreateDirectory(deviceFolder);

					//年月日時分秒を取得する
					DateTime moment = DateTime.Now;
					string yymmdd = moment.ToString(DEFAULT_DEVICE_FOLDER_DATEFORMAT);
					string yymmddhhmmss = moment.ToString(DEFAULT_DEVICE_FILE_DATEFORMAT);

					//日付の違うバックアップを階層にすることで区別する。
					//同じ年月日の時間情報フォルダを取得
					string dateFolder = Path.Combine(deviceFolder, yymmdd);
					// Files are collected in a sibling folder with a "tmp" suffix and renamed to
					// the date name at the end.
					string tmpDateFolder = Path.Combine(deviceFolder, yymmdd + "tmp");
					//階層が作成されていない場合は作成
					if (System.IO.Directory.Exists(dateFolder))
					{
						// An earlier backup from the same day is moved to the tmp name and handed
						// to Utility.CleanupFolder before the new copies are added.
						ret = Utility.MoveFolder(dateFolder, tmpDateFolder);
						if (ret == true)
							Utility.CleanupFolder(tmpDateFolder);
					}
					else
					{
						ret = Utility.CreateDirectory(tmpDateFolder);
					}
					// When the tmp folder can be neither moved nor created, the error is logged
					// and false is returned before any copy is made.
					if (ret == false)
					{
						string msg = string.Format("Create error:{0}", tmpDateFolder);
						Logger.Instance.WriteErrorTrace(msg, ErrorId.ClassFileDirectoryError);
						return ret;
					}

					//バイナリファイル(保全ログ)が存在する場合はコピーする
					string tmpFileName;
					if (File.Exists(fileSL_Binary))
					{
						tmpFileName = Path.Combine(tmpDateFolder, yymmddhhmmss + "_" + deviceId + DEFAULT_SWA700_MAINTENANCE);
						try
						{
							// Each copy runs under the per-path object from Lock.Instance, and
							// that entry is removed in finally even when the copy throws; the same
							// pattern repeats for the two text logs.
							lock (Lock.Instance[fileSL_Binary])
							{
								Utility.CopyFile(fileSL_Binary, tmpFileName);
							}
						}
						finally
						{
							Lock.Instance.Remove(fileSL_Binary);
						}
					}

					//テキストファイル(Syslog)が存在する場合はコピーする
					if (File.Exists(fileSL_Text))
					{
						// Unlike the binary log, the names of the text logs also carry the model
						// name and the serial number.
						tmpFileName = Path.Combine(tmpDateFolder, yymmddhhmmss + "_" + deviceId + "_" + device.ModelName + "_" + device.SerialNumber + DEFAULT_SWA700_SYSTEM);
						try
						{
							lock (Lock.Instance[fileSL_Text])
							{
								Utility.CopyFile(fileSL_Text, tmpFileName);
							}
						}
						finally
						{
							Lock.Instance.Remove(fileSL_Text);
						}
					}

					//テキストファイル(ブライトネスログ)が存在する場合はコピーする
					if (File.Exists(fileBL_Text))
					{
						tmpFileName = Path.Combine(tmpDateFolder, yymmddhhmmss + "_" + deviceId + "_" + device.ModelName + "_" + device.SerialNumber + DEFAULT_SWA700_BRIGHTNESS);
						try
						{
							lock (Lock.Instance[fileBL_Text])
							{
								Utility.CopyFile(fileBL_Text, tmpFileName);
							}
						}
						finally
						{
							Lock.Instance.Remove(fileBL_Text);
						}
					}
					//ファイル名修正後の階層の名称を作成し、リネームする(tmpなし階層)
					if (tmpDateFolder != dateFolder)
					{
						ret = true;
						int cnt = 0;
						// The rename is tried up to 10 times with a 10 ms pause between tries,
						// about 100 ms at most. On final failure the error is logged, and the
						// pruning below still runs while ret stays false.
						do
						{
							ret = Utility.RenameFolder(tmpDateFolder, dateFolder);
							if (ret == true)
								break;
							cnt++;
							Thread.Sleep(10);
						} while (cnt < 10);
						if (ret == false)
						{
							string msg = string.Format("Rename error:{0}", tmpDateFolder);
							Logger.Instance.WriteErrorTrace(msg, ErrorId.ClassFileDirectoryError);
						}
					}
					//プロジェクタ情報フォルダ中のバックアップ階層個数が
					//configで指定された固定個数より多ければ、古い階層からバックアップにしたがって削除する
					string[] dateFolderList = Directory.GetDirectories(deviceFolder);
					int folderCount = AppConfigManager.Instance.Config.BckupDeviceLogFolderCount;
					if (dateFolderList.Length > folderCount)
					{
						// Sorting the full paths orders them by date name, oldest first. For
						// example, 9 folders with a count of 7 deletes the first 2.
						Array.Sort(dateFolderList);
						for (int i = 0; i < (dateFolderList.Length - folderCount); i++)
						{
							Utility.DeleteFolder(dateFolderList[i]);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Any exception is traced and makes the backup return false.
				ret = false;
				Logger.Instance.WriteTrace(ex);
			}
			return ret;
		}

		#region CUK100用Log 解析データの取得

		/// <summary>
		/// 当日の最新の解析ファイルを取得する
		/// </summary>
		/// <param name="stProject">プロジェクト名(3D Simulator or Practice)</param>
		/// <returns></returns>
		public List<string> GetEncryptCUK100Log(string stProject)
		{
			//暗号化したファイルパスリスト
			List<string> stLogList = new List<string>();

			//当日分をチェック
			DateTime d = DateTime.Now;
			// Only today's yyyyMMdd folder for the given project is searched.
			string yymmdd = d.ToString(DEFAULT_DEVICE_FOLDER_DATEFORMAT);

			//ターゲットフォルダ
			string stTargetFolder = Path.Combine(ApplicationInfo.DataFolderPath, DEFAULT_CUK100_LOG_FOLDER, stProject, yymmdd);

			// A missing folder or a folder with no subfolders yields an empty list.
			if (Directory.Exists(stTargetFolder))
			{
				//ディレクトリを取得
				string[] arrStDirPath = Directory.GetDirectories(stTargetFolder);

				//ディレクトリがなければ終了
				if (arrStDirPath.Length == 0)
				{
					return stLogList;
				}

				//配列ソート
				Array.Sort(arrStDirPath);

				//最後のインデックスのファイルを取得
				string[] arrStFilePath = Directory.GetFiles(Path.Combine(stTargetFolder, arrStDirPath[arrStDirPath.Length - 1]));

				// Files are taken from the last subfolder in sorted name order. Each file whose
				// name contains one of the three suffixes, ignoring case, is encrypted, and files
				// that fail to encrypt are skipped. Collection stops at two encrypted paths, so
				// which two are returned depends on the order GetFiles yields.
				foreach (string stFilePath in arrStFilePath)
				{
					if (stFilePath.IndexOf(DEFAULT_CUK100_JSON, StringComparison.OrdinalIgnoreCase) >= 0)
					{
						string stEnPath = EncryptTempFile(Path.Combine(stTargetFolder, stFilePath));
						if (stEnPath != string.Empty)
						{
							stLogList.Add(stEnPath);
							if (stLogList.Count() >= 2)
								break;
						}
					}

					if (stFilePath.IndexOf(DEFAULT_CUK100_CSV, StringComparison.OrdinalIgnoreCase) >= 0)
					{
						string stEnPath = EncryptTempFile(Path.Combine(stTargetFolder, stFilePath));
						if (stEnPath != string.Empty)
						{
							stLogList.Add(stEnPath);
							if (stLogList.Count() >= 2)
								break;
						}
					}

					if (stFilePath.IndexOf(DEFAULT_CUK100_ZIP, StringComparison.OrdinalIgnoreCase) >= 0)
					{
						string stEnPath = EncryptTempFile(Path.Combine(stTargetFolder, stFilePath));
						if (stEnPath != string.Empty)
						{
							stLogList.Add(stEnPath);
							if (stLogList.Count() >= 2)
								break;
						}
					}
				}
			}
			return stLogList;
		}

		/// <summary>
		/// TEMPフォルダに暗号化したファイルを作成する。
		///フルパスで返す
		/// </summary>
		/// <param name="stSrcPath"></param>
		/// <returns></returns>
		public string EncryptTempFile(string stSrcPath)
		{
			string stRet = string.Empty;

			string fileName = Path.GetFileName(stSrcPath);
			// The encrypted output keeps the source file name inside the folder returned by
			// TempManager.Instance.GetUniqueTempFolder().
			string stFullPath = Path.Combine(TempManager.Instance.GetUniqueTempFolder(), fileName);

			// A non-negative result from EncryptMail counts as success; otherwise the empty string
			// is returned, and GetEncryptCUK100Log treats that as a failure.
			if (Privatra.Crypt.AESCrypt.EncryptMail(stSrcPath, stFullPath) >= 0)
			{
				//成功したら、パスを戻り値にする
				stRet = stFullPath;
			}
			return stRet;
		}
		#endregion

	}
}
