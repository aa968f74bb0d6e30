/*
 * Carries one camera's misalignment as an immutable value, serialized to JSON under the keys
 * Equipment, x and y.
 */
namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
	/// <summary>
	/// GeoCUKのカメラのずれ量
	/// </summary>
	[global::System.Serializable]
	public sealed class CameraMisalignmentInfo : DataForSendBase<CameraMisalignmentInfo>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">ProjectorシリアルまたはCameraシリアル</param>
		/// <param name="x">X方向のずれ量</param>
		/// <param name="y">Y方向のずれ量</param>
		public CameraMisalignmentInfo(string equipment, double x, double y)
		{
			Equipment = equipment;
			X = x;
			Y = y;
		}

		/// <summary>
		/// ProjectorシリアルまたはCameraシリアル
		/// </summary>
		[global::System.Text.Json.Serialization.JsonPropertyName("Equipment")]
		public string Equipment { get; }

		/// <summary>
		/// X方向のずれ量
		/// </summary>
		[global::System.Text.Json.Serialization.JsonPropertyName("x")]
		public double X { get; }

		/// <summary>
		/// Y方向のずれ量
		/// </summary>
		[global::System.Text.Json.Serialization.JsonPropertyName("y")]
		public double Y { get; }

		public override bool EqualsCore(CameraMisalignmentInfo other)
		{
			// Equality needs an exact match of all three fields. Doubles are compared with ==, so
			// values that differ only in the last bit are unequal, and NaN never equals itself.
			return Equipment == other.Equipment
				&& X == other.X
				&& Y == other.Y;
		}

		internal bool IsInvalidObject()
		{
			return false;
		}

		public override int GetHashCode()
		{
			// Hashes the same three fields as EqualsCore, so equal instances share a hash code.
			return (Equipment, X, Y).GetHashCode();
		}
	}
}
