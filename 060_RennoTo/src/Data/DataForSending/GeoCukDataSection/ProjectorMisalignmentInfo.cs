/*
 * Carries one projector's misalignment as an immutable value, serialized to JSON under Equipment,
 * x and y, the same shape as the camera type.
 */
namespace RennoTo.Data.DataForSending.GeoCukDataSection
{
	/// <summary>
	/// GeoCUKのプロジェクターのずれ量
	/// </summary>
	[global::System.Serializable]
	public sealed class ProjectorMisalignmentInfo : DataForSendBase<ProjectorMisalignmentInfo>
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="equipment">ProjectorシリアルまたはCameraシリアル</param>
		/// <param name="x">X方向のずれ量</param>
		/// <param name="y">Y方向のずれ量</param>
		public ProjectorMisalignmentInfo(string equipment, double x, double y)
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

		public override bool EqualsCore(ProjectorMisalignmentInfo other)
		{
			// All three fields must match exactly. X and Y use double ==, so NaN never matches and
			// tiny rounding differences count.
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
			// Built from the same three fields as EqualsCore, which keeps hash codes consistent
			// with equality.
			return (Equipment, X, Y).GetHashCode();
		}
	}
}
