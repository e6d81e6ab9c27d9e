using System;
using System.IO;
using System.Reflection;
using System.Threading;

namespace Resources2
{
	internal class EmbeddedAssemblyLoader
	{
		private delegate string StringDecoder(int key);

		private static Assembly loadedAssembly;

		private static object syncRoot;

		private static int registered;

		private static string[] assemblyNames;

		private static StringDecoder decoder;

		static EmbeddedAssemblyLoader()
		{
			syncRoot = new object();
			decoder = DecodeString;
		}

		public static void RegisterResolver()
		{
			if (registered == 0)
			{
				try
				{
					Monitor.Enter(syncRoot);
					if (registered == 0)
					{
						AppDomain.CurrentDomain.ResourceResolve += OnResourceResolve;
						registered = 1;
					}
				}
				finally
				{
					Monitor.Exit(syncRoot);
				}
			}
		}

		public static string DecodeString(int key)
		{
			char[] c = "_TWVa".ToCharArray();
			for (int i = c.Length - 1; i >= 0; i--)
			{
				c[i] = (char)(c[i] ^ 146 ^ key);
			}
			return new string(c);
		}

		public static Assembly OnResourceResolve(object sender, ResolveEventArgs args)
		{
			return Resolve(args.Name);
		}

		private static Assembly Resolve(string name)
		{
			if (assemblyNames == null)
			{
				Monitor.Enter(syncRoot);
				try
				{
					if (assemblyNames == null)
					{
						Stream stream = typeof(EmbeddedAssemblyLoader).Assembly.GetManifestResourceStream(decoder(138));
						if (stream != null)
						{
							loadedAssembly = LoadAssembly(stream);
						}
					}
				}
				catch
				{
				}
				finally
				{
					Monitor.Exit(syncRoot);
				}
			}
			if (assemblyNames == null)
			{
				return null;
			}
			string[] names = assemblyNames;
			for (int i = 0; i < names.Length; i++)
			{
				if (string.Equals(name, names[i], StringComparison.OrdinalIgnoreCase))
				{
					return loadedAssembly;
				}
			}
			return null;
		}

		private static Assembly LoadAssembly(Stream stream)
		{
			BinaryReader binaryReader = new BinaryReader(ResourceDecryptor.DecryptStream(stream));
			int num = binaryReader.ReadInt32() ^ 947488897;
			string[] array = new string[num];
			for (int i = 0; i < num; i++)
			{
				string text = binaryReader.ReadString();
				char[] array2 = new char[text.Length];
				for (int j = 0; j < array2.Length; j++)
				{
					array2[j] = (char)(text[j] ^ 3666);
				}
				array[i] = new string(array2);
			}
			assemblyNames = array;
			int num2 = binaryReader.ReadInt32() ^ 341953414;
			byte[] array3 = new byte[num2];
			binaryReader.Read(array3, 0, num2);
			return Assembly.Load(array3);
		}
	}
}
