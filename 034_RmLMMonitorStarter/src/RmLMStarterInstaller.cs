/*
 * Hooks the starter into installation of its package. After install, Commit registers a scheduled
 * task named after the starter executable, using the encrypted task XML shipped beside it.
 * Uninstall deletes that task by the same name.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;

namespace RmLMMonitorStarter
{
	[RunInstaller(true)]
	public class RmLMStarterInstaller : Installer
	{
		const string TASK_SCHEDULER_XML_FILE_NAME = "RmLMMonitorStarter.xml";
		const string MONITOR_EXE_STARTER_EXE_NAME = "RmLMMonitorStarter.exe";

		private IContainer components;

		public RmLMStarterInstaller()
		{
			InitializeComponent();
		}

		public override void Commit(IDictionary mySavedState)
		{
			// The installing setup must pass the install folder as the "dir" parameter. A missing
			// value makes Path.Combine throw.
			string currentDir = Context.Parameters["dir"];

            // XMLを更新し、タスクスケジューラを登録する
            string xmlFilePath = Path.Combine(currentDir, TASK_SCHEDULER_XML_FILE_NAME);
            // The task name becomes "RmLMMonitorStarter". Uninstall derives the same string from
            // the same constant, which keeps the two matched.
            string taskName = Path.GetFileNameWithoutExtension(MONITOR_EXE_STARTER_EXE_NAME);
            string exeFilePath = Path.Combine(currentDir, MONITOR_EXE_STARTER_EXE_NAME);
            // Regist logs and swallows its own failures, so a failed task registration does not
            // fail the install.
            Controller.Regist(xmlFilePath, taskName, exeFilePath);

			base.Commit(mySavedState);
		}

		public override void Uninstall(IDictionary savedState)
		{

			string currentDir = Context.Parameters["dir"];

			// タスクスケジューラを削除する
			Controller.Delete(Path.GetFileNameWithoutExtension(MONITOR_EXE_STARTER_EXE_NAME));

			base.Uninstall(savedState);
		}

		[Conditional("DEBUG")]
		private void DebuggingProcess()
		{
			Debugger.Launch();
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">
		///		マネージ リソースを破棄する場合は true を、
		///		破棄しない場合は false を指定します。
		/// </param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
