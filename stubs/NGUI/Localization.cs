// Stand-in for NGUI's Localization: looks texts up by key in the game's table (the embedded resource
// "Localization.csv": a header "KEY,<language>,..." then one row per key; fields may be quoted, with
// "" for a quote inside) for the current language.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public static class Localization
{
	static string[] mLanguages;                    // the header's language names
	static Dictionary<string, string[]> mTable;    // key -> texts in header order
	static string mLanguage;

	static Localization()
	{
		Engine.OnReset += () => { mLanguages = null; mTable = null; mLanguage = null; };
	}

	// The current language, one of the table's header names (the first column until one is chosen),
	// kept in PlayerPrefs "Language" so that it outlives the program.
	public static string language
	{
		get { Load(); return mLanguage ?? (mLanguage = PlayerPrefs.GetString("Language", mLanguages.Length > 0 ? mLanguages[0] : null)); }
		set { mLanguage = value; PlayerPrefs.SetString("Language", value); }
	}

	// The text of KEY in the current language; the key itself when the table has no text for it.
	public static string Get(string key)
	{
		if (key == null) return null;
		Load();
		int column = System.Array.IndexOf(mLanguages, language);
		string[] row;
		if (column >= 0 && mTable.TryGetValue(key, out row) && column < row.Length && row[column].Length > 0)
			return row[column];
		return key;
	}

	static void Load()
	{
		if (mTable != null) return;
		mTable = new Dictionary<string, string[]>();
		mLanguages = new string[0];
		Stream stream = typeof(Localization).Assembly.GetManifestResourceStream("Localization.csv");
		if (stream == null) return;
		string csv;
		using (StreamReader reader = new StreamReader(stream, Encoding.UTF8, true)) csv = reader.ReadToEnd();
		List<List<string>> rows = ParseCsv(csv);
		if (rows.Count == 0) return;
		mLanguages = rows[0].GetRange(1, rows[0].Count - 1).ToArray();
		for (int i = 1; i < rows.Count; i++)
		{
			List<string> row = rows[i];
			if (row.Count < 1 || row[0].Length == 0) continue;
			mTable[row[0]] = row.GetRange(1, row.Count - 1).ToArray();
		}
	}

	// Rows of fields. A quoted field may hold commas, line breaks and "" (a quote).
	static List<List<string>> ParseCsv(string csv)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder field = new StringBuilder();
		bool quoted = false;
		bool any = false;   // something on this line
		for (int i = 0; i < csv.Length; i++)
		{
			char c = csv[i];
			if (quoted)
			{
				if (c == '"')
				{
					if (i + 1 < csv.Length && csv[i + 1] == '"') { field.Append('"'); i++; }
					else quoted = false;
				}
				else field.Append(c);
				continue;
			}
			if (c == '"') { quoted = true; any = true; }
			else if (c == ',') { row.Add(field.ToString()); field.Clear(); any = true; }
			else if (c == '\r' || c == '\n')
			{
				if (c == '\r' && i + 1 < csv.Length && csv[i + 1] == '\n') i++;
				if (any || field.Length > 0) { row.Add(field.ToString()); rows.Add(row); }
				row = new List<string>();
				field.Clear();
				any = false;
			}
			else { field.Append(c); any = true; }
		}
		if (any || field.Length > 0) { row.Add(field.ToString()); rows.Add(row); }
		return rows;
	}
}
