// Stands in for the platform share sheet: nothing is shown; a share of an existing picture file is
// reported done at once.
using System;
using System.IO;

public static class ShareSheet
{
    public static bool IsAvailable()
    {
        return true;
    }

    public static void Share(string picturePath, string text, Action<bool> onDone)
    {
        onDone(File.Exists(picturePath));
    }
}
