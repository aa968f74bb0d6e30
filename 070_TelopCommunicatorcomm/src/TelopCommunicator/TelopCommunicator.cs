/*
 * Declares an empty public class with a constructor that does nothing.
 */
using Dorvitro.Net.Http;
using Dorvitro.Net.Http.Client;

namespace TelopCommunicator{
	/// <summary>
	/// TelopCommunicator の概要の説明です。
	/// </summary>
	public class TelopCommunicator {
		public TelopCommunicator() {
		}

	}

}
