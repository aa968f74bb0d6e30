using System;

namespace TALTEREL.ProjectorInformation
{
	/// <summary>
	/// ProjectorUpdateFinishedHandlerにて使用するEventArgsクラス
	/// </summary>
	public class ProjectorUpdateFinishedEventArgs : EventArgs
	{
		/// <summary>
		/// 更新完了した装置のId
		/// </summary>
		private Guid _id;

		/// <summary>
		/// 更新完了した装置のId
		/// </summary>
		public Guid Id
		{
			get
			{
				return _id;
			}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="id">更新完了した装置のId</param>
		public ProjectorUpdateFinishedEventArgs(Guid id)
		{
			// The id identifies the device whose update finished; handlers look the device up by
			// this id instead of receiving a copy of it.
			_id = id;
		}
	}
}
