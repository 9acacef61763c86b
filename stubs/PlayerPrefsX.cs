// Replacement for the PlayerPrefsX helper, not the helper itself: int arrays stored through
// PlayerPrefs as comma-separated text.
using System.Linq;
using UnityEngine;

public static class PlayerPrefsX {

    public static void SetIntArray(string key, int[] values) {
        PlayerPrefs.SetString(key, string.Join(",", values));
    }

    public static int[] GetIntArray(string key) {
        return GetIntArray(key, 0, 0);
    }

    /// <summary>A missing key gives size entries of defaultValue.</summary>
    public static int[] GetIntArray(string key, int defaultValue, int size) {
        if (!PlayerPrefs.HasKey(key)) return Enumerable.Repeat(defaultValue, size).ToArray();
        string text = PlayerPrefs.GetString(key);
        return text == "" ? new int[0] : text.Split(',').Select(int.Parse).ToArray();
    }
}
