// Replacement for NGUI's Localization: the game's text table Localization.csv
// (KEY,english,korean,japanese, next to the built assemblies), read once when first needed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Localization
{
	static string mLanguage = "english";
	static string[] mHeader;
	static Dictionary<string, string[]> mRows;

	static Localization()
	{
		EngineLoop.OnReset += () => mLanguage = "english";
	}

	public static string language
	{
		get { return mLanguage; }
		set { mLanguage = value; }
	}

	/// <summary>The key's text in the current language, or the key when the table has none.</summary>
	public static string Get(string key)
	{
		if (mRows == null) Load();
		int column = Array.IndexOf(mHeader, mLanguage);
		string[] row;
		if (column > 0 && mRows.TryGetValue(key, out row) && column < row.Length) return row[column];
		return key;
	}

	static void Load()
	{
		mHeader = new string[0];
		mRows = new Dictionary<string, string[]>();
		string path = Path.Combine(AppContext.BaseDirectory, "Localization.csv");
		if (!File.Exists(path)) return;
		foreach (string line in File.ReadAllLines(path))
		{
			if (line.Length == 0) continue;
			string[] cells = Split(line);
			if (mHeader.Length == 0) mHeader = cells;
			else mRows[cells[0]] = cells;
		}
	}

	static string[] Split(string line)
	{
		List<string> cells = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < line.Length; i++)
		{
			char c = line[i];
			if (quoted)
			{
				if (c != '"') cell.Append(c);
				else if (i + 1 < line.Length && line[i + 1] == '"') { cell.Append('"'); i++; }
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',') { cells.Add(cell.ToString()); cell.Length = 0; }
			else cell.Append(c);
		}
		cells.Add(cell.ToString());
		return cells.ToArray();
	}
}
