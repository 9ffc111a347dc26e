using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using TorlaNex.RocketBoy.Utilities;
namespace TorlaNex.RocketBoy.Contracts
{
	/// <summary>
	/// Two-way map between assembly-qualified type names and numeric ids, so generic payloads can
	/// carry a small id instead of a type name.
	/// </summary>
	public static class ClassTypeHelper
	{
		const string RESOURCE_NAME = "TorlaNex.RocketBoy.Contracts.MessageModels.ClassTypeHelperData_Release.dat";
		private static Dictionary<string, int> typeToId;
		private static Dictionary<int, string> idToType;
		private static Dictionary<int, Type> typeCache;
		static ClassTypeHelper()
		{
			typeToId = new Dictionary<string, int>();
			idToType = new Dictionary<int, string>();
			typeCache = new Dictionary<int, Type>();
			//// Note: Need to add all generic types to this static class. 
			using (Stream resourceStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(RESOURCE_NAME))
			{
				using (MemoryStream stream = new MemoryStream())
				{
					// The resource is LZMA-compressed; the stream must be rewound after
					// decompressing before it can be read.
					LZMACompressor.DecompressStreamLZMA(resourceStream, stream);
					stream.Position = 0;
					using (StreamReader reader = new StreamReader(stream))
					{
						StringBuilder sb = new StringBuilder();
						int read = -1;
						string key = string.Empty;
						int value = 0;
						// Format is name, tab, id, newline per entry. A last line without a
						// trailing newline is never added; a duplicate name or id throws from Add
						// and fails type initialisation.
						while ((read = reader.Read()) > 0)
						{
							// tab
							if (read == 9)
							{
								key = sb.ToString();
								sb.Length = 0;
							}
							// newline
							else if (read == 10)
							{
								value = int.Parse(sb.ToString());
								typeToId.Add(key, value);
								idToType.Add(value, key);
								sb.Length = 0;
							}
							// anything else
							else
							{
								sb.Append((char)read);
							}
						}

						ApplicationLogger.Log(string.Format("ClassTypeHelper initialized with {0} classes", typeToId.Count));
					}
				}
			}
		}
		/// <summary>
		/// This method is simply here so that we can guarantee when anything needs to 
		/// access the type ids initially we'll be setup. Otherwise, when nothing has 
		/// accessed the id cache you wouldn't technically be initialized.
		/// </summary>
		public static void Init()
		{
		}
	
		public static int GetId(string assemblyQualifiedName)
		{
			// Replace out version and cultures so we don't have to save hundreds of similar 
			// types. In the end they're going to be serialized the same way as actual versions. 
			assemblyQualifiedName = assemblyQualifiedName.Replace("4.0.0.0", "2.0.0.0");
			int id = 0;
			if (typeToId.TryGetValue(assemblyQualifiedName, out id))
				return id;
			// try replacing culture from neutral in case its because we've recieved a class 
			// that was serialized from another unity instance.
			assemblyQualifiedName = assemblyQualifiedName.Replace("Culture=neutral", "Culture=");
			if (typeToId.TryGetValue(assemblyQualifiedName, out id))
				return id;
			assemblyQualifiedName = assemblyQualifiedName.Replace("Culture=", "Culture=neutral");
			if (typeToId.TryGetValue(assemblyQualifiedName, out id))
				return id;
			throw new System.ArgumentException("Type unknown to precompiler. Make sure it's part of code generation: " + assemblyQualifiedName);
		}
		/// <summary>
		/// Resolved types are cached by id. If Type.GetType cannot load the name, null is cached
		/// and returned.
		/// </summary>
		public static Type GetClassType(int id)
		{
			Type type = null;
			if (typeCache.TryGetValue(id, out type))
				return type;
			string typeStr = null;
			if (idToType.TryGetValue(id, out typeStr))
			{
				type = Type.GetType(typeStr);
				if (typeCache.ContainsKey(id) == false)
					typeCache.Add(id, type);
				return type;
			}
			throw new System.ArgumentException("Id unknown to precompiler. Make sure it's part of code generation: " + id);
		}
		/// <summary>
		/// Compiled in only for DEBUG builds and acts only for one user name; appends the type to a
		/// sorted list file used by code generation.
		/// </summary>
		[System.Diagnostics.Conditional ("DEBUG")]
		public static void StoreType(string assemblyQualifiedName)
		{
			// so the compiler doesn't throw errors on people who share code they aren't automatically writing
			if (System.Environment.UserName != "dev.user")
				return;
			// Replace out version and cultures so we don't have to save hundreds of similar 
			// types. In the end they're going to be serialized the same way as actual versions. 
			assemblyQualifiedName = assemblyQualifiedName.Replace("4.0.0.0", "2.0.0.0");
			var list = PooledList<string>.Get();
			string path = @"C:/UnityProjects/RocketBoy/Server/TorlaNex.RocketBoy.CodeGeneration/GenericArgumentClasses.txt";
			if (System.IO.File.Exists(path))
				list.AddRange(System.IO.File.ReadAllLines(path));
			// if the list doesn't already contain the type name...or something has to be purged...
			if (!list.Contains(assemblyQualifiedName) 
			    || list.RemoveAll(q=>string.IsNullOrEmpty(q)) > 0 // remove empty lines.
			    || list.RemoveAll(q=>q.Contains("UnityEngine")) > 0)
			{
				// force the most up to date list of classes to be written, with the name once.
				if (!list.Contains(assemblyQualifiedName))
					list.Add(assemblyQualifiedName);
				list.Sort();
				System.IO.File.WriteAllLines(path, list.ToArray());
			}
			list.ReturnToPool(false);
			list = null;
		}
	}
}
