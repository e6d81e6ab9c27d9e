using System;
using System.IO;
using System.Reflection;
using System.Security.Cryptography;

namespace Resources2
{
	[global::System.Reflection.Obfuscation(Feature = "dead code", Exclude = true, StripAfterObfuscation = false)]
	internal class ResourceDecryptor
	{
		private static byte[] publicBlobMagic;

		private static byte[] privateBlobMagic;

		static ResourceDecryptor()
		{
			publicBlobMagic = new byte[4];
			privateBlobMagic = new byte[4] { 82, 83, 65, 50 };
			publicBlobMagic[0] = 82;
			publicBlobMagic[1] = 83;
			publicBlobMagic[2] = 65;
			publicBlobMagic[3] = 49;
			privateBlobMagic[3] = 50;
		}

		public static Stream DecryptStream(Stream baseStream)
		{
			BinaryReader binaryReader = new BinaryReader(baseStream);
			DESCryptoServiceProvider des = new DESCryptoServiceProvider();
			int headerLength = binaryReader.ReadUInt16();
			byte[] header = new byte[headerLength];
			binaryReader.Read(header, 0, headerLength);
			byte[] mask = new byte[4];
			binaryReader.Read(mask, 0, 4);
			for (int i = 0; i < headerLength; i++)
			{
				header[i] = (byte)(header[i] ^ mask[i % 4]);
			}
			BinaryReader headerReader = new BinaryReader(new MemoryStream(header, writable: false));
			headerReader.ReadString();
			bool encrypted = headerReader.ReadBoolean();
			bool compressed = headerReader.ReadBoolean();
			int signatureLength = headerReader.ReadInt32();
			byte[] signature = new byte[signatureLength];
			headerReader.Read(signature, 0, signatureLength);
			bool keyIncluded = headerReader.ReadBoolean();
			int keyLength = headerReader.ReadByte();
			byte[] key = new byte[keyLength];
			RSACryptoServiceProvider rsa = null;
			if (!keyIncluded)
			{
				byte[] publicKey = Assembly.GetExecutingAssembly().GetName().GetPublicKey();
				if (publicKey == null || publicKey.Length != 160)
				{
					throw new InvalidOperationException();
				}
				Buffer.BlockCopy(publicKey, 12, key, 0, keyLength);
				key[5] |= 128;
				rsa = new RSACryptoServiceProvider();
				rsa.ImportParameters(ParseKeyBlob(publicKey));
			}
			if (encrypted)
			{
				if (keyIncluded)
				{
					headerReader.Read(key, 0, keyLength);
				}
				int ivLength = headerReader.ReadByte();
				byte[] iv = new byte[ivLength];
				headerReader.Read(iv, 0, ivLength);
				des.IV = iv;
				des.Key = key;
			}
			MemoryStream memoryStream = new MemoryStream();
			if (encrypted)
			{
				using (CryptoStream cryptoStream = new CryptoStream(binaryReader.BaseStream, des.CreateDecryptor(), CryptoStreamMode.Read))
				{
					if (compressed)
					{
						StreamHelpers.ayz(cryptoStream, memoryStream);
					}
					else
					{
						CopyStream(cryptoStream, memoryStream);
					}
				}
			}
			else if (compressed)
			{
				StreamHelpers.ayz(binaryReader.BaseStream, memoryStream);
			}
			else
			{
				CopyStream(binaryReader.BaseStream, memoryStream);
			}
			if (rsa != null)
			{
				memoryStream.Position = 0L;
				if (!VerifySignature(rsa, memoryStream, signature))
				{
					throw new InvalidOperationException();
				}
			}
			memoryStream.Position = 0L;
			return memoryStream;
		}

		private static byte[] SubArray(byte[] baseArray, int startIndex, int length)
		{
			if (baseArray == null)
			{
				return null;
			}
			if (baseArray.Length < startIndex + length)
			{
				return null;
			}
			byte[] array = new byte[length];
			Array.Copy(baseArray, startIndex, array, 0, length);
			return array;
		}

		private static void CopyStream(Stream stream, Stream stream2)
		{
			byte[] array = new byte[4096];
			while (true)
			{
				int num = stream.Read(array, 0, array.Length);
				if (num <= 0)
				{
					break;
				}
				stream2.Write(array, 0, num);
			}
		}

		private static RSAParameters ParseKeyBlob(byte[] keyBlob)
		{
			bool isPublic = keyBlob.Length == 160;
			if (isPublic && !Matches(keyBlob, publicBlobMagic, 20))
			{
				return default(RSAParameters);
			}
			if (!isPublic && !Matches(keyBlob, privateBlobMagic, 8))
			{
				return default(RSAParameters);
			}
			RSAParameters result = default(RSAParameters);
			int num = isPublic ? 20 : 8;
			num += 8;
			int num2 = 4;
			result.Exponent = SubArray(keyBlob, num, num2);
			Array.Reverse(result.Exponent);
			num += num2;
			num2 = 128;
			result.Modulus = SubArray(keyBlob, num, num2);
			Array.Reverse(result.Modulus);
			if (isPublic)
			{
				return result;
			}
			num += num2;
			num2 = 64;
			result.P = SubArray(keyBlob, num, num2);
			Array.Reverse(result.P);
			num += num2;
			result.Q = SubArray(keyBlob, num, num2);
			Array.Reverse(result.Q);
			num += num2;
			result.DP = SubArray(keyBlob, num, num2);
			Array.Reverse(result.DP);
			num += num2;
			result.DQ = SubArray(keyBlob, num, num2);
			Array.Reverse(result.DQ);
			num += num2;
			result.InverseQ = SubArray(keyBlob, num, num2);
			Array.Reverse(result.InverseQ);
			num += num2;
			num2 = 128;
			result.D = SubArray(keyBlob, num, num2);
			Array.Reverse(result.D);
			return result;
		}

		private static bool Matches(byte[] b1, byte[] b2, int offset)
		{
			for (int i = 0; i < b2.Length; i++)
			{
				byte b3 = b1[i + offset];
				byte b4 = b2[i];
				if (b3 != b4)
				{
					return false;
				}
			}
			return true;
		}

		private static bool VerifySignature(RSACryptoServiceProvider rsa, Stream stream, byte[] signature)
		{
			byte[] rgb = new SHA1CryptoServiceProvider().ComputeHash(stream);
			return rsa.VerifyHash(rgb, null, signature);
		}
	}
}
