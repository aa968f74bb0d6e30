/*
 * Wire format shared by both ends: each message is UTF-8 JSON with camel-case names and null
 * fields omitted, written after a 4-byte length prefix. Serialize records the payload's runtime
 * type in TypeName, and Deserialize reads the outer object first, then uses that name to rebuild
 * Payload as its real type. The platform helpers apply pipe access rules and drain waits only on
 * Windows.
 */
using System;
using System.Reflection;
using System.IO;
using System.IO.Pipes;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading;
using System.Threading.Tasks;

namespace PipeNotificationCommunicator
{
	public static class PipeNotificationUtility
	{
		private static readonly JsonSerializerOptions Options = new() 
		{
			WriteIndented = false,
			PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
			DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
			PropertyNameCaseInsensitive = true,
		};

		/// <summary>
		/// Works on any class with Payload and TypeName properties, found by reflection, and writes
		/// TypeName on the passed object itself before serializing; a null payload gives a null
		/// TypeName, which is then left out of the JSON.
		/// </summary>
		public static byte[] Serialize<T>(T message) where T : class
		{
			if (message == null) throw new ArgumentNullException(nameof(message));

			var updateTypeName = typeof(T).GetProperty(nameof(NotifyData.TypeName));
			var updatePayload = typeof(T).GetProperty(nameof(NotifyData.Payload));
			if (updateTypeName == null || updatePayload == null)
			{
				throw new InvalidOperationException("Type must have Payload and TypeName properties");
			}

			var trueType = updatePayload.GetValue(message)?.GetType().AssemblyQualifiedName;
			updateTypeName.SetValue(message, trueType);

			var json = JsonSerializer.Serialize(message, Options);
			return Encoding.UTF8.GetBytes(json);
		}

		/// <summary>
		/// Only the first size bytes are decoded; without a TypeName the payload stays as the first
		/// pass left it, a JsonElement for an object-typed property.
		/// </summary>
		public static T Deserialize<T>(byte[] buffer, int size) where T : class, new()
		{
			var json = System.Text.Encoding.UTF8.GetString(buffer, 0, size);

			// 一段階目の（外側だけの）デシリアライズ
			T result = JsonSerializer.Deserialize<T>(json, Options)
			           ?? throw new InvalidOperationException("Deserialize returned null");

			var inspectTypeName = typeof(T).GetProperty(nameof(NotifyData.TypeName));
			var updatePayload = typeof(T).GetProperty(nameof(NotifyData.Payload));
			if (inspectTypeName == null || updatePayload == null)
			{
				throw new InvalidOperationException("Type must have Payload and TypeName properties");
			}

			// 二段階目の、中の変数に応じた方法でのデシリアライズ
			if (inspectTypeName.GetValue(result) is string payloadTypeName
			    && !string.IsNullOrEmpty(payloadTypeName))
			{
				// The peer names the payload's type: only mscorlib's types and those of the product's own
				// parts (not strong-named, unlike every framework and package assembly) are resolved.
				var realType = Type.GetType(payloadTypeName,
				                  name => Assembly.Load(name) is var assembly && (assembly == typeof(object).Assembly || assembly.GetName().GetPublicKeyToken().Length == 0) ? assembly : null,
				                  (assembly, name, ignoreCase) => (assembly ?? typeof(object).Assembly).GetType(name, false, ignoreCase))
				                  ?? throw new InvalidOperationException($"Cannot resolve type: {payloadTypeName}");

				// JsonDocumentを使って将来の仕変更に備える。
				using var doc = JsonDocument.Parse(json);
				// Payload is written under the camel-case key "payload", so the lower-cased
				// property name finds it; GetProperty throws if the key is absent.
				var payloadElement = doc.RootElement.GetProperty(nameof(NotifyData.Payload).ToLower());

				// payloadElementから実際の型に変換する。
				var realPayload = JsonSerializer.Deserialize(
					payloadElement.GetRawText(),
					realType,
					Options);

				updatePayload.SetValue(result, realPayload);
			}

			return result;
		}

		// Mono on Unix runs pipes on Unix sockets: it refuses access rules and has no drain
		// (written data is already with the socket), so both apply on Windows only.
		private static bool IsWindows => Environment.OSVersion.Platform == PlatformID.Win32NT;

		/// <summary>
		/// Returns null on other platforms, so the server stream is created there without access
		/// rules.
		/// </summary>
		public static PipeSecurity? GetPipeSecurity(PipeSecurity pipeSecurity)
		{
			return IsWindows ? pipeSecurity : null;
		}

		public static void WaitForPipeDrain(PipeStream stream)
		{
			if (IsWindows)
			{
				stream.WaitForPipeDrain();
			}
		}

		// ストリームに送信
		public static async Task WriteWithLengthAsync(Stream stream, byte[] data, CancellationToken token)
		{
			if (data == null)
				throw new ArgumentNullException(nameof(data));
			if (data.Length > int.MaxValue - 4)
				throw new ArgumentOutOfRangeException(nameof(data), "Data too large.");

			// The prefix is the 4-byte int in machine byte order; e.g. a 300-byte body goes out as
			// 2C 01 00 00 on a little-endian machine, followed by the body.
			var lengthData = BitConverter.GetBytes(data.Length);
			// 長さ送信
			await stream.WriteAsync(lengthData, 0, lengthData.Length, token);
			// データ送信
			await stream.WriteAsync(data, 0, data.Length, token);
			await stream.FlushAsync(token);
		}

		// ストリームから受信
		public static async Task<byte[]> ReadWithLengthAsync(Stream stream, CancellationToken token)
		{
			// 先頭4バイト読む
			var lengthBuffer = new byte[sizeof(Int32)];
			await ReadExactlyAsync(stream, lengthBuffer, 0, lengthBuffer.Length, token);

			var msgLength = BitConverter.ToInt32(lengthBuffer, 0);
			// Lengths from 1 to 409600 bytes are accepted; zero, negative or larger values throw,
			// which both loops treat as a failed round.
			if (msgLength <= 0 || msgLength > 1024 * 100 * 4)
				throw new InvalidOperationException($"Invalid message length: {msgLength}");

			var dataBuffer = new byte[msgLength];
			await ReadExactlyAsync(stream, dataBuffer, 0, msgLength, token);
			return dataBuffer;
		}

		/// <summary>
		/// A stream read may return fewer bytes than asked, so this loops until count bytes arrive;
		/// a zero-byte read means the peer closed and throws EndOfStreamException.
		/// </summary>
		private static async Task ReadExactlyAsync(Stream stream, byte[] buffer, int offset, int count, CancellationToken token)
		{
			int totalRead = 0;
			while (totalRead < count)
			{
				int read = await stream.ReadAsync(buffer, offset + totalRead, count - totalRead, token);
				if (read == 0)
					throw new EndOfStreamException("Stream closed before expected data length.");
				totalRead += read;
			}
		}
	}
}
