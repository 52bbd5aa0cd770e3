// Stands in for the game's TCP server (not part of the project): the game's own tables, read so
// that the ids the server hands out are the ids the client looks up.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace GameServer
{
	/// <summary>
	/// The CSV tables under Resources/TBL, read as the game reads them (one row a line, split on ','),
	/// each once. A missing table reads as empty.
	/// </summary>
	internal class Tables
	{
		readonly string m_Root;
		readonly Dictionary<string, List<string[]>> m_Cache = new Dictionary<string, List<string[]>>();

		public Tables(string resourcesPath)
		{
			m_Root = resourcesPath;
		}

		/// <summary>The rows of TBL/name (e.g. "BPlayerCardTBL", "MLB/TeamID").</summary>
		public List<string[]> Rows(string name)
		{
			List<string[]> rows;
			if (m_Cache.TryGetValue(name, out rows))
				return rows;

			rows = new List<string[]>();
			string file = Find(name);
			if (file != null)
			{
				foreach (string line in File.ReadAllLines(file))
				{
					if (line.Length > 0)
						rows.Add(line.Split(','));
				}
			}
			m_Cache[name] = rows;
			return rows;
		}

		/// <summary>The first row of TBL/name whose first column is key.</summary>
		public string[] Row(string name, long key)
		{
			foreach (string[] row in Rows(name))
			{
				long id;
				if (long.TryParse(row[0], NumberStyles.Integer, CultureInfo.InvariantCulture, out id) && id == key)
					return row;
			}
			return null;
		}

		string Find(string name)
		{
			string dir = Path.Combine(m_Root, "TBL", Path.GetDirectoryName(name) ?? string.Empty);
			if (!Directory.Exists(dir))
				return null;
			string[] files = Directory.GetFiles(dir, Path.GetFileName(name) + ".*");
			return files.Length > 0 ? files[0] : null;
		}

		public static int Int(string[] row, int column)
		{
			int value;
			if (row == null || column >= row.Length)
				return 0;
			return int.TryParse(row[column].Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		public static float Float(string[] row, int column)
		{
			float value;
			if (row == null || column >= row.Length)
				return 0;
			return float.TryParse(row[column].Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out value) ? value : 0;
		}

		/// <summary>A value of GameCommonTBL (one row of numbers, the last line counts), by GAMECOMMON_DATA.</summary>
		public float GameCommon(int index)
		{
			List<string[]> rows = Rows("GameCommonTBL");
			return rows.Count == 0 ? 0 : Float(rows[rows.Count - 1], index);
		}
	}
}
