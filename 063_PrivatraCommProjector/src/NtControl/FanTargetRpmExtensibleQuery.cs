using System.Runtime.Serialization.Formatters;

namespace Privatra.Comm.Projector.NtControl
{
	/// <summary>
	/// 拡張ファンの目標回転数取得を行うクラス。
	/// </summary>
	public class FanTargetRpmExtensibleQuery : NtControlMisCommandBase
	{
		/// <summary>
		/// 拡張ファンNo
		/// 拡張ファンNo 01～50
		/// </summary>
		public int FanNo
		{
			get
			{
				return ((PjHttp.FanTargetRpmExtensibleQuery)_query).FanNo;
			}
			// An int, passed through unchecked; set it before sending to pick which extended fan
			// is queried.
			set
			{
				((PjHttp.FanTargetRpmExtensibleQuery)_query).FanNo = value;
			}
		}

		/// <summary>
		/// 回転数を取得する
		/// </summary>
		public uint RPM
		{
			get
			{
				// The target value for the FanNo current when the query ran.
				return ((PjHttp.FanTargetRpmExtensibleQuery)_query).RPM;
			}
		}

		/// <summary>
		/// 拡張ファンの目標回転数取得[UQM7500-N] [UCM7500-N] [KW6530] [KW6520] [金華機種] 
		/// </summary>
		public FanTargetRpmExtensibleQuery()
		{
			// FanNo and RPM both depend on this object.
			this._query = new PjHttp.FanTargetRpmExtensibleQuery();
		}
	}
}
