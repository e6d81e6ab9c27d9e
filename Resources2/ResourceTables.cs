using System;
using System.IO;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Resources2
{
	internal class ResourceTables
	{
		private delegate string NameProvider();

		private class TableLoader
		{
			private static readonly NameProvider resourceName = GetLiteral;

			internal static readonly TableLoader Instance = new TableLoader();

			internal int[] Int32Values;

			internal long[] Int64Values;

			internal float[] SingleValues;

			internal double[] DoubleValues;

			private TableLoader()
			{
				Stream stream = ResourceDecryptor.DecryptStream(Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName()));
				ReadTables(stream);
			}

			private void ReadTables(Stream stream)
			{
				BinaryReader binaryReader = new BinaryReader(stream);
				int num = binaryReader.ReadInt32() ^ 1837454960;
				if (num > 0)
				{
					Int32Values = new int[num];
					while (--num >= 0)
					{
						Int32Values[num] = binaryReader.ReadInt32() ^ 153822133;
					}
				}
				num = binaryReader.ReadInt32() ^ 1659289147;
				if (num > 0)
				{
					Int64Values = new long[num];
					while (--num >= 0)
					{
						Int64Values[num] = binaryReader.ReadInt64() ^ 1261714019L;
					}
				}
				num = binaryReader.ReadInt32() ^ 651856351;
				if (num > 0)
				{
					SingleValues = new float[num];
					while (--num >= 0)
					{
						SingleValues[num] = binaryReader.ReadSingle();
					}
				}
				num = binaryReader.ReadInt32() ^ 29762764;
				if (num > 0)
				{
					DoubleValues = new double[num];
					while (--num >= 0)
					{
						DoubleValues[num] = binaryReader.ReadDouble();
					}
				}
			}

			internal static Array DeserializeArray(byte[] b)
			{
				MemoryStream input = new MemoryStream(b);
				BinaryFormatter binaryFormatter = new BinaryFormatter();
				binaryFormatter.Binder = new CoreTypeBinder();
				Stream stream = ResourceDecryptor.DecryptStream(input);
				try
				{
					return (Array)binaryFormatter.Deserialize(stream);
				}
				finally
				{
					if (stream != null)
					{
						((IDisposable)stream).Dispose();
					}
				}
			}

			private sealed class CoreTypeBinder : SerializationBinder
			{
				public override Type BindToType(string assemblyName, string typeName)
				{
					Type type = typeof(object).Assembly.GetType(typeName, false);
					if (type == null)
					{
						throw new SerializationException("Type not allowed: " + typeName);
					}
					return type;
				}
			}
		}

		public static int GetInt32(int b)
		{
			return TableLoader.Instance.Int32Values[b];
		}

		public static long GetInt64(int b)
		{
			return TableLoader.Instance.Int64Values[b];
		}

		public static float GetSingle(int b)
		{
			return TableLoader.Instance.SingleValues[b];
		}

		public static double GetDouble(int b)
		{
			return TableLoader.Instance.DoubleValues[b];
		}

		public static Array Deserialize(byte[] b)
		{
			return TableLoader.DeserializeArray(b);
		}

		public static string GetLiteral()
		{
			char[] c = "ßÙïÕÓ".ToCharArray();
			for (int i = c.Length - 1; i >= 0; i--)
			{
				c[i] = (char)(c[i] ^ 151);
			}
			return new string(c);
		}
	}
}
