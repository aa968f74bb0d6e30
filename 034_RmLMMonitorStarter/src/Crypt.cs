/*
 * Decrypts DES-encrypted files into memory. The static constructor builds the 8-byte key (_dataA)
 * and IV (_dataB) by folding seven 8-byte tables into each with XOR. GetDecryptStream reads the
 * whole file, decrypts it with that key and IV, and returns the plaintext as a MemoryStream
 * positioned at the start.
 */
using System.IO;
using System.Security.Cryptography;

namespace RmLMMonitorStarter
{
	public static class Crypt
	{
		/// <summary>
		/// This is the key buffer passed to CreateDecryptor. MakeA overwrites it in place, so its
		/// literal contents are only the starting point of the fold.
		/// </summary>
		private static byte[] _dataA = {
			0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
		};
		/// <summary>
		/// This is the initialization vector, built in place by MakeB in the same way.
		/// </summary>
		private static byte[] _dataB = {
			0x00,0x00,0x00,0x00,0x00,0x00,0x00,0x00
		};

		private static byte[] A1 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] A2 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] A3 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] A4 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] A5 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] A6 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] A7 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

		private static byte[] B1 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] B2 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] B3 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] B4 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] B5 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] B6 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
		private static byte[] B7 = { 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };

		/// <summary>
		/// The runtime runs this once, before any static member of Crypt is used, so the key and IV
		/// are complete before DecryptByte can run.
		/// </summary>
		static Crypt()
		{
			// Make _data
			MakeA(ref _dataA);
			MakeB(ref _dataB);
		}

		public static MemoryStream GetDecryptStream(string path)
		{
			return new MemoryStream(DecryptByte(ReadFile(path)));
		}

		/// <summary>
		/// Writes the ciphertext through a decrypting CryptoStream into a memory buffer.
		/// FlushFinalBlock processes the last block and removes its padding before ToArray copies
		/// out the plaintext. A wrong key or corrupt input throws CryptographicException to the
		/// caller.
		/// </summary>
		public static byte[] DecryptByte(byte[] src)
		{
			byte[] result;
			using (var DecCrypt = new DESCryptoServiceProvider())
			{
				using (var ms = new MemoryStream())
				{
					using (var cs = new CryptoStream(ms, DecCrypt.CreateDecryptor(_dataA, _dataB), CryptoStreamMode.Write))
					{
						cs.Write(src, 0, src.GetLength(0));
						cs.FlushFinalBlock();
						result = ms.ToArray();
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Each call folds one table from each set in turn, alternating the A and B sets. Because
		/// XOR is order-independent, byte i ends as the start value XOR each table's byte i. For
		/// example, x, t1, …, t7 gives x^t1^…^t7.
		/// </summary>
		private static void MakeA(ref byte[] data)
		{
			GetXORData(ref data, A1);
			GetXORData(ref data, B2);
			GetXORData(ref data, A3);
			GetXORData(ref data, B4);
			GetXORData(ref data, A5);
			GetXORData(ref data, B6);
			GetXORData(ref data, A7);
		}
		private static void MakeB(ref byte[] data)
		{
			GetXORData(ref data, B1);
			GetXORData(ref data, A2);
			GetXORData(ref data, B3);
			GetXORData(ref data, A4);
			GetXORData(ref data, B5);
			GetXORData(ref data, A6);
			GetXORData(ref data, B7);
		}

		/// <summary>
		/// Only indexes 0 to 7 are combined, so both arrays need at least 8 elements or an
		/// IndexOutOfRangeException is thrown.
		/// </summary>
		private static void GetXORData(ref byte[] data1, byte[] data2)
		{
			for (int i = 0; i < 8; i++)
			{
				data1[i] = (byte)(data1[i] ^ data2[i]);
			}

		}

		/// <summary>
		/// Sizes the buffer from the file length and reads into it. A missing file throws to the
		/// caller of GetDecryptStream.
		/// </summary>
		private static byte[] ReadFile(string filepath)
		{
			byte[] buff;
			using (var fs = new FileStream(filepath, FileMode.Open, FileAccess.Read))
			{
				buff = new byte[fs.Length];
				fs.Read(buff, 0, buff.Length);
			}

			return buff;
		}
	}
}
