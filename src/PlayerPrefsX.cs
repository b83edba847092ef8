/*
 * Stores Vector3 values and arrays of bool, int, float and string in PlayerPrefs as one delimited
 * string per key, and reads them back by splitting. Bool and number parts are joined with "|", and
 * strings are joined with a newline unless a separator is given. Setters return false for an empty
 * array, and every setter except the separator overload of SetStringArray also deletes the key.
 * They also return false, after logging the exception, if PlayerPrefs.SetString throws. Getters
 * return an empty array for a missing key, while the overloads with defaults return defaultSize
 * copies of defaultValue. Vector3 goes through the float-array pair.
 */
using UnityEngine;

public static class PlayerPrefsX
{
    public static bool SetVector3(string key, Vector3 vector)
    {
        // Stored as "x|y|z", so (1, 2.5, 0) is written as "1|2.5|0".
        return SetFloatArray(key, new float[] { vector.x, vector.y, vector.z });
    }

    public static Vector3 GetVector3(string key)
    {
        float[] floatArray = GetFloatArray(key);
        // A missing key yields an empty array and therefore Vector3.zero, and any parts beyond the
        // third are ignored.
        if (floatArray.Length < 3)
        {
            return Vector3.zero;
        }
        return new Vector3(floatArray[0], floatArray[1], floatArray[2]);
    }

    public static bool SetBoolArray(string key, params bool[] boolArray)
    {
        // An empty string would read back as one empty part that Convert.ToBoolean cannot parse,
        // so the key is deleted and the getter returns an empty array instead.
        if (boolArray.Length == 0)
        {
            PlayerPrefs.DeleteKey(key);
            return false;
        }
        var boolAsString = new System.Text.StringBuilder();
        // A separator follows every element but the last, so [true, false, true] becomes
        // "True|False|True".
        for (int i = 0; i < boolArray.Length - 1; i++)
        {
            boolAsString.Append(boolArray[i]).Append("|");
        }
        boolAsString.Append(boolArray[boolArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, boolAsString.ToString());
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
        return true;
    }

    public static bool[] GetBoolArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] stringArray = PlayerPrefs.GetString(key).Split('|');
            bool[] result = new bool[stringArray.Length];
            for (int i = 0; i < stringArray.Length; i++)
            {
                // Convert.ToBoolean accepts "True" or "False" in any casing and throws
                // FormatException for anything else, and that exception is not caught here.
                result[i] = System.Convert.ToBoolean(stringArray[i]);
            }
            return result;
        }
        return new bool[0];
    }

    public static bool[] GetBoolArray(string key, bool defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetBoolArray(key);
        }
        // Defaults are used only when the key is absent. A defaultSize of 0 gives an empty array,
        // and a negative size throws.
        bool[] result = new bool[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    public static bool SetIntArray(string key, params int[] intArray)
    {
        if (intArray.Length == 0)
        {
            PlayerPrefs.DeleteKey(key);
            return false;
        }
        var intAsString = new System.Text.StringBuilder();
        // The same joining as the bool version, so [3, -1, 7] is stored as "3|-1|7".
        for (int i = 0; i < intArray.Length - 1; i++)
        {
            intAsString.Append(intArray[i]).Append("|");
        }
        intAsString.Append(intArray[intArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, intAsString.ToString());
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
        return true;
    }

    public static int[] GetIntArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] stringArray = PlayerPrefs.GetString(key).Split('|');
            int[] result = new int[stringArray.Length];
            for (int i = 0; i < stringArray.Length; i++)
            {
                // Throws for a part that is not an integer or lies outside the int range.
                result[i] = System.Convert.ToInt32(stringArray[i]);
            }
            return result;
        }
        return new int[0];
    }

    public static int[] GetIntArray(string key, int defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetIntArray(key);
        }
        int[] result = new int[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    public static bool SetFloatArray(string key, params float[] floatArray)
    {
        if (floatArray.Length == 0)
        {
            PlayerPrefs.DeleteKey(key);
            return false;
        }
        var floatAsString = new System.Text.StringBuilder();
        for (int i = 0; i < floatArray.Length - 1; i++)
        {
            // Both this formatting and Convert.ToSingle in GetFloatArray use the current culture's
            // number format.
            floatAsString.Append(floatArray[i]).Append("|");
        }
        floatAsString.Append(floatArray[floatArray.Length - 1]);
        try
        {
            PlayerPrefs.SetString(key, floatAsString.ToString());
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
        return true;
    }

    public static float[] GetFloatArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            string[] stringArray = PlayerPrefs.GetString(key).Split('|');
            float[] result = new float[stringArray.Length];
            for (int i = 0; i < stringArray.Length; i++)
            {
                result[i] = System.Convert.ToSingle(stringArray[i]);
            }
            return result;
        }
        return new float[0];
    }

    public static float[] GetFloatArray(string key, float defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return GetFloatArray(key);
        }
        float[] result = new float[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    public static bool SetStringArray(string key, char separator, params string[] stringArray)
    {
        // Unlike the newline overload, an empty array here leaves any existing value under the key
        // untouched.
        if (stringArray.Length == 0)
        {
            return false;
        }
        try
        {
            // An element that itself contains the separator splits into extra elements on read, so
            // "a|b" joined with '|' reads back as two strings.
            PlayerPrefs.SetString(key, string.Join(separator.ToString(), stringArray));
        }
        catch (System.Exception ex)
        {
            Debug.Log(ex);
            return false;
        }
        return true;
    }

    public static bool SetStringArray(string key, params string[] stringArray)
    {
        if (stringArray.Length == 0)
        {
            PlayerPrefs.DeleteKey(key);
            return false;
        }
        // The empty case has already deleted the key above, so this call only ever writes.
        if (!SetStringArray(key, '\n', stringArray))
        {
            return false;
        }
        return true;
    }

    public static string[] GetStringArray(string key, char separator)
    {
        if (PlayerPrefs.HasKey(key))
        {
            // Split keeps empty entries, so "a\n\nb" reads back as three elements with an empty
            // middle one.
            return PlayerPrefs.GetString(key).Split(separator);
        }
        return new string[0];
    }

    public static string[] GetStringArray(string key)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split('\n');
        }
        return new string[0];
    }

    public static string[] GetStringArray(string key, char separator, string defaultValue, int defaultSize)
    {
        if (PlayerPrefs.HasKey(key))
        {
            return PlayerPrefs.GetString(key).Split(separator);
        }
        string[] result = new string[defaultSize];
        for (int i = 0; i < defaultSize; i++)
        {
            result[i] = defaultValue;
        }
        return result;
    }

    public static string[] GetStringArray(string key, string defaultValue, int defaultSize)
    {
        // Newline-separated counterpart of the default overload above.
        return GetStringArray(key, '\n', defaultValue, defaultSize);
    }
}
