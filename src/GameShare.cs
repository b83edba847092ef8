using UnityEngine;
using System.Collections;
using System.IO;

/// <summary>
/// Share from the end-of-outbreak window, on the Game object: a screen picture and a text go to the
/// share sheet, and a finished share pays the share award (Settings.FinishShare).
/// </summary>
public class GameShare : MonoBehaviour
{
    public static bool CanShare()
    {
        return ShareSheet.IsAvailable();
    }

    public static void ScreenShotCoroutine()
    {
        GameObject.Find("Game").GetComponent<GameShare>().StartCoroutine(ShareScreenShot());
    }

    static IEnumerator ShareScreenShot()
    {
        // 等一帧，让分享前隐藏的界面从截图里消失
        yield return null;
        string fileName = "share.png";
        ScreenCapture.CaptureScreenshot(fileName);
        yield return null;

        string path = Path.Combine(Application.persistentDataPath, fileName);
        ShareSheet.Share(path, "疫情终于结束了，我的医院坚持到了最后！快来一起守护大家吧！", OnShareDone);
    }

    static void OnShareDone(bool success)
    {
        if (success)
        {
            Settings.FinishShare();
        }
    }
}
