using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
	/// <summary>
	/// 結果のメッセージを表すクラスです。
	/// </summary>
	[global::System.Serializable]
	public sealed class ResultMessages : DataForSendBase<ResultMessages>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="jp">日本語</param>
		/// <param name="us">英語</param>
		/// <param name="chs">中国語</param>
		/// <exception cref="ArgumentException">
		/// ja-JP、en-US、zh-CHSのすべてがnullまたは空文字列のときにthrowされます。
		/// </exception>
		public ResultMessages(string jp, string us, string chs)
		{
			// At least one language must carry text; the others may stay null or empty.
			if (string.IsNullOrEmpty(jp) && string.IsNullOrEmpty(us) && string.IsNullOrEmpty(chs))
			{
				throw new ArgumentException();
			}

			Jp = jp;
			Us = us;
			Chs = chs;
		}

		/// <summary>
		/// 日本語名
		/// </summary>
		[global::System.Text.Json.Serialization.JsonPropertyName("ja-JP")]
		public string Jp { get; }

		/// <summary>
		/// 英語名
		/// </summary>
		[global::System.Text.Json.Serialization.JsonPropertyName("en-US")]
		public string Us { get; }

		/// <summary>
		/// 中国語名
		/// </summary>
		[global::System.Text.Json.Serialization.JsonPropertyName("zh-CHS")]
		public string Chs { get; }

		/// <summary>
		/// Languages are compared with ordinal string equality.
		/// </summary>
		public override bool EqualsCore(ResultMessages other)
		{
			return Jp == other.Jp
				&& Us == other.Us
				&& Chs == other.Chs;
		}
	}
}
