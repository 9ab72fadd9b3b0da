// Stand-in for Easy Save 2 (Moodkie): values saved under plain keys, kept in one file in the player's data
// folder (Application.persistentDataPath), each value written as JSON of its type.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public class ES2
{
	private static string FilePath
	{
		get { return Path.Combine(Application.persistentDataPath, "defaultFile.txt"); }
	}

	private static Dictionary<string, string> ReadAll()
	{
		if (!File.Exists(FilePath)) return new Dictionary<string, string>();
		return JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath));
	}

	private static void WriteAll(Dictionary<string, string> values)
	{
		Directory.CreateDirectory(Application.persistentDataPath);
		File.WriteAllText(FilePath, JsonSerializer.Serialize(values));
	}

	public static bool Exists(string identifier)
	{
		return ReadAll().ContainsKey(identifier);
	}

	public static void Save<T>(T param, string identifier)
	{
		Dictionary<string, string> values = ReadAll();
		values[identifier] = JsonSerializer.Serialize(param);
		WriteAll(values);
	}

	public static T Load<T>(string identifier)
	{
		string json;
		if (!ReadAll().TryGetValue(identifier, out json))
			throw new KeyNotFoundException("ES2: key " + identifier + " does not exist");
		return JsonSerializer.Deserialize<T>(json);
	}

	public static void Delete(string identifier)
	{
		Dictionary<string, string> values = ReadAll();
		if (values.Remove(identifier)) WriteAll(values);
	}
}
