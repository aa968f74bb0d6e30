/*
 * Sorts an integer category number into fixed ranges: 1 through 1000 counts as projector, 1001
 * through 2000 as flat panel, and anything else as neither.
 */
using System;

namespace TALTEREL.ModelInformation
{
	/// <summary>
	/// JeS[ClX
	/// </summary>
	[Serializable]
	public class Category
	{
		#region JeS[
		public const int BASENUMBER_PROJECTOR = 1;		/// < vgNJeS[
		public const int BASENUMBER_FLATPANEL = 1001;	/// < tbgpot
		public const int BASENUMBER_RESERVED = 2001;	/// < \rst`
		#endregion
		/// <summary>JeSԍ</summary>
		private int _number;
		/// <summary>JeSԍ</summary>
		public int Number
		{
			get
			{
				return _number;
			}
			set
			{
				_number = value;
			}
		}
		/// <summary>JeSԍw肩烁JeSԍmFB</summary>
		/// <returns>^U</returns>
		public bool IsProjector
		{
			get
			{
				// A newly constructed category has number 0, so IsProjector and IsFlatPanel both
				// stay false until Number is set.
				return IsProjectorNumber(_number);
			}
		}
		/// <summary>JeSԍw肩烁JeSԍmFB</summary>
		/// <returns>^U</returns>
		public bool IsFlatPanel
		{
			get
			{
				return IsFlatPanelNumber(_number);
			}
		}

		/// <summary>JeSԍw肩烁JeSԍmFB</summary>
		/// <param name="number">JeSԍ</param>
		/// <returns>^U</returns>
		public static bool IsProjectorNumber(int number)
		{
			// The range is half-open, [1, 1001): 1 and 1000 return true, while 0 and 1001 return
			// false.
			if ((BASENUMBER_PROJECTOR > number) ||
				(number >= BASENUMBER_FLATPANEL))
			{
				return false;
			}
			else
			{
				return true;
			}
		}
		/// <summary>JeSԍw肩烁JeSԍmFB</summary>
		/// <param name="number">JeSԍ</param>
		/// <returns>^U</returns>
		public static bool IsFlatPanelNumber(int number)
		{
			// The range is half-open, [1001, 2001): 1001 and 2000 return true, while 2001, which
			// is where the reserved range starts, returns false.
			if ((BASENUMBER_FLATPANEL > number )||
				(number >= BASENUMBER_RESERVED))
			{
				return false;
			}
			else
			{
				return true;
			}
		}

		#region RXgN^EfXgN^
		/// <summary>RXgN^</summary>
		public Category()
		{
		}
		#endregion

	}
}
