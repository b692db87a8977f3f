// Stand-in for the PlayerPrefsX helper: stores an int array through PlayerPrefs, as a
// comma-separated string under the key.
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetIntArray(string key, int[] intArray)
    {
        PlayerPrefs.SetString(key, string.Join(",", intArray));
        return true;
    }
}
