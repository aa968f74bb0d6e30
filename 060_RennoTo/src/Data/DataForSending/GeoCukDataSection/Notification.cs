/*
 * Defines the GeoCUK Notification category and its parts. A Notification holds optional top-level
 * messages and optional details, and the details wrap one required detail message. Both message
 * types carry the text in three languages under the JSON keys ja-JP, en-US and zh-CHS. Each
 * constructor validates its input, so any Notification that is built has at least one part filled
 * and every message has at least one language.
 */
using System;
using System.Text.Json.Serialization;

namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
	/// <summary>
	/// GeoCukのメッセージカテゴリ
	/// </summary>
	[global::System.Serializable]
	public sealed class Notification : DataForSendBase<Notification>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <exception cref="ArgumentException"></exception>
		public Notification(NotificationMessages messages, NotificationDetailes detailes)
		{
			// Either part may be null on its own: new Notification(null, details) is valid, and
			// only both null throws.
			if (messages is null && detailes is null)
			{
				throw new ArgumentException();
			}
			Messages = messages;
			Details = detailes;
		}

		/// <summary>
		/// With no JsonPropertyName, this property takes its JSON name from the serializer's naming
		/// policy, while Details is pinned to "Details".
		/// </summary>
		public NotificationMessages Messages { get; }

		[JsonPropertyName("Details")]
		public NotificationDetailes Details { get; }

		public override bool EqualsCore(Notification other)
		{
			return Messages == other.Messages
				&& Details == other.Details;
		}
	}

	/// <summary>
	/// Notificationのメッセージを表すクラスです。
	/// </summary>
	[global::System.Serializable]
	public sealed class NotificationMessages : DataForSendBase<NotificationMessages>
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
		public NotificationMessages(string jp, string us, string chs)
		{
			// Only the all-empty case throws. For example, ("", "Done", null) is kept, with the
			// other two languages left as given.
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

		public override bool EqualsCore(NotificationMessages other)
		{
			return Jp == other.Jp
				&& Us == other.Us
				&& Chs == other.Chs;
		}
	}

	/// <summary>
	/// GeoCukのメッセージ詳細
	/// </summary>
	[global::System.Serializable]
	public sealed class NotificationDetailes : DataForSendBase<NotificationDetailes>
	{
		/// <exception cref="ArgumentNullException"></exception>
		public NotificationDetailes(NotificationDetailesMessage message)
		{
			// This constructor throws ArgumentNullException rather than the ArgumentException used
			// elsewhere in this file. Callers catching ArgumentException still catch it, because
			// it derives from that type.
			Messages = message ?? throw new ArgumentNullException();
		}

		[JsonPropertyName("Messages")]
		public NotificationDetailesMessage Messages { get; }

		public override bool EqualsCore(NotificationDetailes other)
		{
			return Messages == other.Messages;
		}
	}

	/// <summary>
	/// NotificationのDetailsのメッセージ
	/// </summary>
	[global::System.Serializable]
	public sealed class NotificationDetailesMessage : DataForSendBase<NotificationDetailesMessage>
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
		public NotificationDetailesMessage(string jp, string us, string chs)
		{
			// Same rule as NotificationMessages: at least one of the three strings must be
			// non-empty.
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

		public override bool EqualsCore(NotificationDetailesMessage other)
		{
			// Strings are compared ordinally, so a difference in case alone makes two messages
			// unequal.
			return Jp == other.Jp
				&& Us == other.Us
				&& Chs == other.Chs;
		}
	}
}
