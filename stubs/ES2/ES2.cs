// Stand-in for Easy Save 2 (ES2): Save, Load and Exists on identifiers "file[?tag=T][&savelocation=resources]".
// A file holds one value per tag, one "tag=value" line each (a backslash escapes a backslash or a new line as \\ and
// \n). Saves go to files under Application.persistentDataPath; savelocation=resources reads the game's Resources/.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Each value is stored as invariant-culture text through Convert, so only types Convert can turn
/// to and from a string round-trip; Easy Save 2 itself writes a binary format and also saves Unity
/// types such as Vector3 and collections.
/// </summary>
public static class ES2
{
	public static void Save<T>(T data, string identifier)
	{
		var id = new Id(identifier);
		var values = Read(id);
		values[id.tag] = Convert.ToString(data, CultureInfo.InvariantCulture);
		string path = Path.Combine(Application.persistentDataPath, id.file);
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		File.WriteAllLines(path, values.Select(v => v.Key + "=" + Escape(v.Value)));
	}

	public static T Load<T>(string identifier)
	{
		var id = new Id(identifier);
		if (!Read(id).TryGetValue(id.tag, out string text))
			throw new KeyNotFoundException("ES2: no data saved under " + identifier);
		return (T)Convert.ChangeType(text, typeof(T), CultureInfo.InvariantCulture);
	}

	public static bool Exists(string identifier)
	{
		var id = new Id(identifier);
		return Read(id).ContainsKey(id.tag);
	}

	struct Id
	{
		public string file, tag;
		public bool resources;
		public Id(string identifier)
		{
			string[] parts = identifier.Split('?');
			file = parts[0];
			tag = "";
			resources = false;
			foreach (var p in parts.Length > 1 ? parts[1].Split('&') : new string[0])
			{
				if (p.StartsWith("tag=")) tag = p.Substring(4);
				else if (p == "savelocation=resources") resources = true;
			}
		}
	}

	static Dictionary<string, string> Read(Id id)
	{
		var values = new Dictionary<string, string>();
		string text = null;
		if (id.resources)
			text = (Resources.Load(Path.ChangeExtension(id.file, null), typeof(TextAsset)) as TextAsset)?.text;
		else
		{
			string path = Path.Combine(Application.persistentDataPath, id.file);
			if (File.Exists(path)) text = File.ReadAllText(path);
		}
		foreach (var line in (text ?? "").Split('\n'))
		{
			int eq = line.IndexOf('=');
			if (eq >= 0) values[line.Substring(0, eq)] = Unescape(line.Substring(eq + 1).TrimEnd('\r'));
		}
		return values;
	}

	static string Escape(string s) => s.Replace("\\", "\\\\").Replace("\n", "\\n");

	static string Unescape(string s)
	{
		var b = new StringBuilder();
		for (int i = 0; i < s.Length; i++)
		{
			if (s[i] == '\\' && i + 1 < s.Length) { i++; b.Append(s[i] == 'n' ? '\n' : s[i]); }
			else b.Append(s[i]);
		}
		return b.ToString();
	}
}
