// Stand-in for the NGUI plug-in: Localization (key table from the "Localization" CSV TextAsset, language in PlayerPrefs), UILocalize (a label's key text, set when shown) and NGUIText.StripSymbols.
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class UILocalize : MonoBehaviour
{
	public string key;
	/// <summary>
	/// The text is set only on enable; NGUI's UILocalize also relabels when the language changes,
	/// which this stub never does.
	/// </summary>
	void OnEnable() { GetComponent<UILabel>().text = Localization.Get(key); }
}

public static class Localization
{
	static string[] mLanguages = new string[0];
	static Dictionary<string, string[]> mTable = new Dictionary<string, string[]>();

	public static string language
	{
		get { return PlayerPrefs.GetString("Language", ""); }
		// This only stores the name, while NGUI's setter also loads that language and notifies
		// labels.
		set { PlayerPrefs.SetString("Language", value ?? ""); }
	}

	public static string Get(string key)
	{
		if (mTable.Count == 0) Load();
		string[] vals;
		if (key == null || !mTable.TryGetValue(key, out vals)) return key;
		int i = System.Array.IndexOf(mLanguages, language);
		if (i >= 0 && i < vals.Length && vals[i] != "") return vals[i];
		return vals.Length > 0 && vals[0] != "" ? vals[0] : key;
	}

	static void Load()
	{
		TextAsset ta = Resources.Load("Localization") as TextAsset;
		if (ta == null || string.IsNullOrEmpty(ta.text)) return;
		List<List<string>> rows = ReadCSV(ta.text);
		mLanguages = new string[rows[0].Count - 1];
		for (int i = 0; i < mLanguages.Length; ++i) mLanguages[i] = rows[0][i + 1].Trim();
		for (int r = 1; r < rows.Count; ++r)
		{
			List<string> row = rows[r];
			string key = row[0].Trim();
			if (key == "" || mTable.ContainsKey(key)) continue;
			string[] vals = new string[row.Count - 1];
			for (int i = 0; i < vals.Length; ++i) vals[i] = row[i + 1].Replace("\\n", "\n");
			mTable[key] = vals;
		}
	}

	static List<List<string>> ReadCSV(string s)
	{
		List<List<string>> rows = new List<List<string>>();
		List<string> row = new List<string>();
		StringBuilder cell = new StringBuilder();
		bool quoted = false;
		for (int i = 0; i < s.Length; ++i)
		{
			char c = s[i];
			if (quoted)
			{
				if (c != '"') cell.Append(c);
				else if (i + 1 < s.Length && s[i + 1] == '"') { cell.Append('"'); ++i; }
				else quoted = false;
			}
			else if (c == '"') quoted = true;
			else if (c == ',' || c == '\n') { row.Add(cell.ToString()); cell.Length = 0; if (c == '\n') { rows.Add(row); row = new List<string>(); } }
			else if (c != '\r' && c != '\uFEFF') cell.Append(c);
		}
		row.Add(cell.ToString());
		rows.Add(row);
		return rows;
	}
}

public static class NGUIText
{
	static readonly Regex mSymbols = new Regex(@"\[(?:[0-9a-fA-F]{6}(?:[0-9a-fA-F]{2})?|-|/?(?:b|i|u|s|sub|sup|url)|url=[^\]]*)\]");
	public static string StripSymbols(string text) { return text == null ? null : mSymbols.Replace(text, ""); }
}
