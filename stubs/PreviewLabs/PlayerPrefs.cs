// Stand-in for PreviewLabs' PlayerPrefs replacement: keeps its values in PlayerPrefs.txt under
// Application.persistentDataPath, one "key=type:value" line each, written on every change.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PreviewLabs
{
	public static class PlayerPrefs
	{
		static string File => Path.Combine(UnityEngine.Application.persistentDataPath, "PlayerPrefs.txt");

		public static void SetInt(string key, int value)
		{
			var lines = System.IO.File.Exists(File) ? System.IO.File.ReadAllLines(File).ToList() : new List<string>();
			lines.RemoveAll(l => l.StartsWith(key + "="));
			lines.Add(key + "=int:" + value);
			Directory.CreateDirectory(Path.GetDirectoryName(File));
			System.IO.File.WriteAllLines(File, lines);
		}
	}
}
