using System;
using System.Security.Cryptography;
using System.Text;

namespace Zaltabex.OutlookTodoPane.Core
{
	/// <summary>
	/// RSA helpers that split data into fixed-size blocks for a 1024-bit key.
	/// </summary>
	public class CryptoUtil
	{


		// Can't encrypt anything more than "blocksize"
		const Int32 blocksize = 117;

		/// <summary>
		/// Returns an empty string for empty input or on any failure, so callers must treat "" as a
		/// failed decryption.
		/// </summary>
		public static string Decrypt(string encryptedValue, string xmlKey)
		{
			string result = "";
			if (!string.IsNullOrEmpty(encryptedValue))
			{
				try
				{
					// Keys go to the user store and are not persisted, so importing an XML key
					// leaves nothing behind in the key container.
					RSACryptoServiceProvider.UseMachineKeyStore = false;
					
					using (var rsa = new RSACryptoServiceProvider())
					{
						rsa.PersistKeyInCsp = false;
						rsa.FromXmlString(xmlKey);
						var encryptedBytes = Convert.FromBase64String(encryptedValue);
						byte[] bytePlain = DecryptData(rsa, encryptedBytes);
						// Bytes are read as UTF-16, matching Encrypt, so each character takes two
						// bytes.
						result = ByteConverter.GetString(bytePlain);
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
				}
			}

			return result;
		}

		/// <summary>
		/// Returns an empty string for empty input or on any error; the exception is only written
		/// to the console.
		/// </summary>
		public static string Encrypt(string stringValue, string xmlKey)
		{
			string result = "";
			if (!string.IsNullOrEmpty(stringValue))
			{
				try
				{
					RSACryptoServiceProvider.UseMachineKeyStore = false;

					using (var rsa = new RSACryptoServiceProvider())
					{
						rsa.PersistKeyInCsp = false;
						rsa.FromXmlString(xmlKey);

						var byteArray = ByteConverter.GetBytes(stringValue);
						result = Convert.ToBase64String(EncryptData(rsa, byteArray));
					}
				}
				catch (Exception ex)
				{
					Console.WriteLine(ex);
				}
			}
			return result;
		}

		private static readonly UnicodeEncoding ByteConverter = new UnicodeEncoding();

		/// <summary>
		/// Encrypt a Byte array into a Byte array using a public Key.
		/// </summary>
		/// <param name="rsa"></param>
		/// <param name="data2Encrypt">Plain data to encrypt</param>
		/// <returns></returns>
		public static byte[] EncryptData(RSACryptoServiceProvider rsa, byte[] data2Encrypt)
		{
			if (data2Encrypt.Length <= blocksize)
				return rsa.Encrypt(data2Encrypt, false);

			// Call encryption for each Byte-blocksize of the input array

			// |blocksize..|blocksize..|...|size%blocksize| <- input array encryption blocks
			//      |          |       |          |
			// |128Bytes.  |128Bytes.  |...|128Bytes        <- encrypted array blocks
			// |.....1.....|.....2.....|...|.......n........| <- encrypted array segment numbers

			// BlockCount:   n = (int)|      size       |
			//                        |blocksize|blocksize|

			// Data bytes length at last segment position: offset = |size|blocksize|

			// Resultarray length: |128.|128.|...|n*128Bytes]
			//                     |1024|1024|...|n*1024Bits]

			var blockCount = data2Encrypt.Length / blocksize;
			// Example: 300 bytes gives 2 full blocks and a 66-byte rest, so the output is 3 * 128
			// = 384 bytes.
			var blockRest = data2Encrypt.Length % blocksize;

			var resultSize = 0;
			if (blockRest > 0)
			{
				// Every block, including a short tail, encrypts to exactly 128 bytes, so the
				// output length is fixed per block.
				resultSize = 128 * (blockCount + 1);
			}
			else
			{
				resultSize = 128 * blockCount;
			}

			var rawData = new byte[resultSize];
			var buffer = new byte[blocksize];
			var outBuffer = new byte[128]; // Encrypting with 1024Bit key --> (1024/8)=128]

			var bufferPosition = 0;
			var outbufferPosition = 0;

			buffer.Initialize();
			outBuffer.Initialize();

			for (var packindex = 0; packindex < blockCount; packindex++)
			{
				buffer.Initialize();
				Buffer.BlockCopy(data2Encrypt, bufferPosition, buffer, 0, blocksize);

				Buffer.BlockCopy(rsa.Encrypt(buffer, false), 0, rawData, outbufferPosition, 128);
				bufferPosition += blocksize;
				outbufferPosition += 128;
			}

			if (blockRest > 0)
			{
				buffer.Initialize();
				// The tail is encrypted at its real length, so the decrypted last block carries no
				// padding bytes.
				var tailBuffer = new byte[blockRest];
				tailBuffer.Initialize();
				Buffer.BlockCopy(data2Encrypt, bufferPosition, tailBuffer, 0, blockRest);

				Buffer.BlockCopy(rsa.Encrypt(tailBuffer, false), 0, rawData, outbufferPosition, 128);
			}

			return rawData;
		}

		/// <summary>
		/// Decrypt a byte array into a byte array using a private Key.
		/// </summary>
		/// <param name="rsa"></param>
		/// <param name="data2Decrypt">Encrypted data to decrypt</param>
		/// <returns></returns>
		public static byte[] DecryptData(RSACryptoServiceProvider rsa, byte[] data2Decrypt)
		{
			// Input of up to 117 bytes is handled as a single RSA block.
			if (data2Decrypt.Length <= blocksize)
				return rsa.Decrypt(data2Decrypt, false);

			// Call decryption for each Byte-blocksize of the input array

			// input |128.|128.|...|n*128Bytes|   <- encrypted array (source)
			//       |....|....|...|..........|
			// array |128]|128]|...|n*128Bytes]   <- segments (destination)

			// Resultarray length: |128.|128.|...|n*128Bytes]

			var blockCount = data2Decrypt.Length / 128;

			// All blocks except the last are assumed to decrypt to a full 117 bytes; only the last
			// may be shorter. Example: 384 input bytes give 234 bytes here plus the tail.
			var rawbytes = new byte[blocksize * (blockCount - 1)];

			var cryptbuffer = new byte[128]; // Encrypting with 1024Bits key --> (1024/8)=128]
			var outBuffer = new byte[blocksize];

			var bufferspos = 0; // copy buffer
			var dataposition = 0; // Buffer position for decryption

			cryptbuffer.Initialize();
			outBuffer.Initialize();

			byte[] lastBlock;
			byte[] rawData;

			for (var idx = 0; idx < blockCount - 1; idx++)
			{
				cryptbuffer.Initialize();
				Buffer.BlockCopy(data2Decrypt, dataposition, cryptbuffer, 0, 128);
				Buffer.BlockCopy(rsa.Decrypt(cryptbuffer, false), 0, rawbytes, bufferspos, blocksize);
				bufferspos += blocksize;
				dataposition += 128;
			}

			cryptbuffer.Initialize();
			Buffer.BlockCopy(data2Decrypt, dataposition, cryptbuffer, 0, 128);

			// decrypt last segment of array
			lastBlock = rsa.Decrypt(cryptbuffer, false);

			// append last segment
			rawData = new byte[rawbytes.Length + lastBlock.Length];

			rawbytes.Initialize();
			Buffer.BlockCopy(rawbytes, 0, rawData, 0, rawbytes.Length);
			Buffer.BlockCopy(lastBlock, 0, rawData, rawbytes.Length, lastBlock.Length);

			return rawData;
		}
	}

}
