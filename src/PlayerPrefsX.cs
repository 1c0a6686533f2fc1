/*
 * Stores arrays and a Vector3 in PlayerPrefs by packing each value list into one string per key,
 * and unpacks them again on read. Bool, int and float arrays are joined with '|' and parsed back
 * element by element, while string arrays use a separator the caller chooses, newline by default.
 * Each setter returns false without writing when given an empty array or when
 * PlayerPrefs.SetString throws. Each getter returns an empty array for a missing key; the
 * overloads taking defaultValue and defaultSize instead build an array of that size filled with
 * the default, and a present key is always parsed as stored.
 */
using UnityEngine;
using System;
using System.Text;

public static class PlayerPrefsX
{
	public static bool SetVector3(string key, Vector3 vector)
	{
		// Stored as a three-element float array, so GetFloatArray on the same key reads back x, y,
		// z in that order.
		return SetFloatArray(key, new float[] {vector.x, vector.y, vector.z});
	}

	public static Vector3 GetVector3(string key)
	{
		float[] floatArray = GetFloatArray(key);
		// A missing key gives an empty array, so a key never set, or one holding fewer than three
		// floats, reads as Vector3.zero; values beyond the third are ignored.
		if (floatArray.Length < 3) return Vector3.zero;
		return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
	}

	public static bool SetBoolArray(string key, params bool[] boolArray)
	{
		// Rejecting the empty array leaves any earlier value under the key untouched.
		if (boolArray.Length == 0) return false;
		StringBuilder stringBuilder = new StringBuilder();
		// All but the last element get a trailing '|', so {true, false, true} becomes
		// "True|False|True" with no separator at the end.
		for (int i = 0; i < boolArray.Length - 1; i++)
		{
			stringBuilder.Append(boolArray[i] + "|");
		}
		stringBuilder.Append(boolArray[boolArray.Length-1]);
		try
		{
			PlayerPrefs.SetString(key, stringBuilder.ToString());
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	public static bool[] GetBoolArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			// Splitting on the '|' character gives one entry per stored element, and
			// Convert.ToBoolean accepts the "True"/"False" text that SetBoolArray writes.
			String[] boolStrings = PlayerPrefs.GetString(key).Split("|"[0]);
			bool[] boolArray = new bool[boolStrings.Length];
			for (int i = 0; i < boolStrings.Length; i++)
			{
				boolArray[i] = Convert.ToBoolean(boolStrings[i]);
			}
			return boolArray;
		}
		return new bool[0];
	}

	public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
	{
		// The defaults apply only when the key is absent; a stored array comes back at its own
		// length, not resized to defaultSize.
		if (PlayerPrefs.HasKey(key))
		{
			return GetBoolArray(key);
		}
		else
		{
			bool[] boolArray = new bool[defaultSize];
			for (int i = 0; i < defaultSize; i++)
			{
				boolArray[i] = defaultValue;
			}
			return boolArray;
		}
	}

	public static bool SetIntArray(string key, params int[] intArray)
	{
		if (intArray.Length == 0) return false;
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < intArray.Length - 1; i++)
		{
			// Same layout as SetBoolArray: {3, 14, 7} is stored as "3|14|7".
			stringBuilder.Append(intArray[i] + "|");
		}
		stringBuilder.Append(intArray[intArray.Length-1]);
		try
		{
			PlayerPrefs.SetString(key, stringBuilder.ToString());
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	public static int[] GetIntArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			String[] intStrings = PlayerPrefs.GetString(key).Split("|"[0]);
			int[] intArray = new int[intStrings.Length];
			for (int i = 0; i < intStrings.Length; i++)
			{
				// Convert.ToInt32 throws on an entry that is not an integer, so the whole read
				// fails rather than skipping that entry.
				intArray[i] = Convert.ToInt32(intStrings[i]);
			}
			return intArray;
		}
		return new int[0];
	}

	public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return GetIntArray(key);
		}
		else
		{
			int[] intArray = new int[defaultSize];
			for (int i = 0; i < defaultSize; i++)
			{
				intArray[i] = defaultValue;
			}
			return intArray;
		}
	}

	public static bool SetFloatArray(string key, params float[] floatArray)
	{
		if (floatArray.Length == 0) return false;
		StringBuilder stringBuilder = new StringBuilder();
		for (int i = 0; i < floatArray.Length - 1; i++)
		{
			// Each float is written with its default ToString text, which GetFloatArray reads back
			// with Convert.ToSingle.
			stringBuilder.Append(floatArray[i] + "|");
		}
		stringBuilder.Append(floatArray[floatArray.Length-1]);
		try
		{
			PlayerPrefs.SetString(key, stringBuilder.ToString());
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	public static float[] GetFloatArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			String[] floatStrings = PlayerPrefs.GetString(key).Split("|"[0]);
			float[] floatArray = new float[floatStrings.Length];
			for (int i = 0; i < floatStrings.Length; i++)
			{
				floatArray[i] = Convert.ToSingle(floatStrings[i]);
			}
			return floatArray;
		}
		return new float[0];
	}

	public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return GetFloatArray(key);
		}
		else
		{
			float[] floatArray = new float[defaultSize];
			for (int i = 0; i < defaultSize; i++)
			{
				floatArray[i] = defaultValue;
			}
			return floatArray;
		}
	}

	public static bool SetStringArray(string key, char separator, params string[] stringArray)
	{
		if (stringArray.Length == 0) return false;
		try
		{
			// Elements are joined with the separator, so {"a","b"} with ',' is stored as "a,b"; an
			// element that itself contains the separator comes back as extra elements when read.
			PlayerPrefs.SetString(key, String.Join(separator.ToString(), stringArray));
		}
		catch (Exception)
		{
			return false;
		}
		return true;
	}

	public static bool SetStringArray(string key, params string[] stringArray)
	{
		// Newline is the default separator, and GetStringArray without a separator argument splits
		// on the same character.
		if (!SetStringArray(key, "\n"[0], stringArray)) return false;
		return true;
	}

	public static String[] GetStringArray(string key, char separator)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetString(key).Split(separator);
		}
		return new String[0];
	}

	public static String[] GetStringArray(string key)
	{
		if (PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetString(key).Split("\n"[0]);
		}
		return new String[0];
	}

	public static String[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
	{
		if (PlayerPrefs.HasKey(key))
		{
			// Reading must use the separator the array was written with, otherwise the stored text
			// comes back as one element or split at the wrong places.
			return PlayerPrefs.GetString(key).Split(separator);
		}
		else
		{
			string[] stringArray = new string[defaultSize];
			for (int i = 0; i < defaultSize; i++)
			{
				stringArray[i] = defaultValue;
			}
			return stringArray;
		}
	}

	public static String[] GetStringArray(string key, string defaultValue, int defaultSize)
	{
		return GetStringArray(key, "\n"[0], defaultValue, defaultSize);
	}
}
