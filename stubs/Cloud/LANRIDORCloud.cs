// Stand-in for the LANRIDORCloud balance SDK: sheets are read from the local file
// Resources/<bookId>.json beside the program (a JSON object whose properties are sheets, each an
// array of rows), never from the cloud.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

public static class LANRIDORCloud
{
	static readonly List<Action<string, bool>> listeners = new List<Action<string, bool>>();

	// Null when the file or the sheet is missing.
	public static T[] ReadSheet<T>(string bookId, string sheet)
	{
		var file = Path.Combine(AppContext.BaseDirectory, "Resources", bookId + ".json");
		if (!File.Exists(file)) return null;
		using var doc = JsonDocument.Parse(File.ReadAllText(file));
		if (doc.RootElement.ValueKind != JsonValueKind.Object || !doc.RootElement.TryGetProperty(sheet, out var rows)) return null;
		return rows.Deserialize<T[]>(JsonUtility.Options);
	}

	public static void AddOnLoadListener(Action<string, bool> listener) => listeners.Add(listener);
	public static void RemoveOnLoadListener(Action<string, bool> listener) => listeners.Remove(listener);

	// Tells the listeners the book is loaded, from the file (false: not from the cloud).
	public static void Load(string bookId)
	{
		foreach (var l in listeners.ToArray()) l(bookId, false);
	}
}
