// Stands in for Unity's scene and prefab files (not part of the project): the object references that the
// inspector set on a game script. Scenes and prefabs are not written, so a script that a placeholder holds
// gets, for each such reference, a placeholder child named after the field (m_ConditionGroup: ConditionGroup).
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	internal static class HeldReferences
	{
		static readonly Dictionary<Type, List<FieldInfo>> s_Fields = new Dictionary<Type, List<FieldInfo>>();
		static readonly Dictionary<Assembly, HashSet<int>> s_Written = new Dictionary<Assembly, HashSet<int>>();
		const BindingFlags kAll = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

		/// <summary>
		/// The serialized GameObject and engine/NGUI component fields of a game script that no code of the
		/// game ever writes (field initializers aside): only the inspector can have set them.
		/// </summary>
		internal static List<FieldInfo> Fields(Type type)
		{
			lock (s_Fields)
			{
				List<FieldInfo> list;
				if (s_Fields.TryGetValue(type, out list)) return list;
				list = new List<FieldInfo>();
				for (Type t = type; t != null && t.Assembly != typeof(GameObject).Assembly; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(kAll & ~BindingFlags.Static))
					{
						if (f.IsInitOnly || f.IsDefined(typeof(NonSerializedAttribute), false) || f.IsDefined(typeof(HideInInspector), false)
							|| (!f.IsPublic && !f.IsDefined(typeof(SerializeField), true)))
							continue;
						Type ft = f.FieldType;
						if (ft != typeof(GameObject) && !(GameObject.CanAdd(ft) && ft.Assembly == typeof(GameObject).Assembly))
							continue;
						if (!Written(t.Assembly).Contains(f.MetadataToken)) list.Add(f);
					}
				}
				s_Fields[type] = list;
				return list;
			}
		}

		// Every field (by token) that a method of the assembly stores to or takes the address of (constructors, where
		// the field initializers are, excepted). A plain scan of the IL bytes: a stray match only adds a field.
		static HashSet<int> Written(Assembly assembly)
		{
			HashSet<int> set;
			if (s_Written.TryGetValue(assembly, out set)) return set;
			set = new HashSet<int>();
			Type[] types;
			try { types = assembly.GetTypes(); }
			catch (ReflectionTypeLoadException e) { types = Array.FindAll(e.Types, x => x != null); }
			foreach (Type t in types)
			{
				foreach (MethodInfo m in t.GetMethods(kAll))
				{
					byte[] il;
					try { il = m.GetMethodBody() == null ? null : m.GetMethodBody().GetILAsByteArray(); }
					catch (Exception) { il = null; }
					if (il == null) continue;
					for (int i = 0; i + 4 < il.Length; i++)
					{
						// stfld, stsfld, ldflda, ldsflda with a FieldDef or MemberRef token
						if (il[i] != 0x7D && il[i] != 0x80 && il[i] != 0x7C && il[i] != 0x7F) continue;
						if (il[i + 4] != 0x04 && il[i + 4] != 0x0A) continue;
						try
						{
							FieldInfo f = m.Module.ResolveField(BitConverter.ToInt32(il, i + 1));
							if (f.Module == m.Module) set.Add(f.MetadataToken);
						}
						catch (Exception) { }
					}
				}
			}
			s_Written[assembly] = set;
			return set;
		}
	}
}
