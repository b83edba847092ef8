/*
 * Drives a step-by-step guide in which GameData.Player.GuideTipIndex picks a path from
 * GameConfig.Guide.Path, and the object at that path is the visible tip. Update re-activates the
 * current step every 0.7 seconds until the index passes GameDefine.MaxGuideTipNum. CloseGuideTip
 * receives the index of the step being finished. It hides the current step, sets the index to that
 * value plus one, and shows the next step while the finished index is still below the max.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class GuideTip : MonoBehaviour
{
    private float timekeeping;

    void ShowGuideTip()
    {
        if (GuideStep().activeSelf == false)
        {
            GuideStep().SetActive(true);
        }
    }

    /// <summary>
    /// The current guide step's object. GameObject.Find skips hidden objects, so the step is looked
    /// up under the active root that its path starts with.
    /// </summary>
    static GameObject GuideStep()
    {
        // A split count of 2 separates only the first segment, so "A/B/C" gives path[0] "A" and
        // path[1] "B/C", which Transform.Find walks as a nested path.
        string[] path = GameConfig.Guide.Path[GameData.Player.GuideTipIndex].Split(new char[] { '/' }, 2);
        return GameObject.Find(path[0]).transform.Find(path[1]).gameObject;
    }

    public static void CloseGuideTip(int index)
    {
        if (GameData.Player.GuideTipIndex > GameDefine.MaxGuideTipNum)
        {
            return;
        }
        // An index below the current step is ignored, so closing an earlier step again never moves
        // the guide backwards, while a higher index jumps the guide past it.
        if (index > -1 && index >= GameData.Player.GuideTipIndex)
        {
            GuideStep().SetActive(false);
            GameData.Player.GuideTipIndex = index + 1;
            if (index < GameDefine.MaxGuideTipNum)
            {
                GuideStep().SetActive(true);
            }
        }
    }

    void Start()
    {

    }

    void Update()
    {
        if (GameData.Player.GuideTipIndex > GameDefine.MaxGuideTipNum)
        {
            return;
        }
        timekeeping += Time.deltaTime;
        if (timekeeping >= 0.7f)
        {
            timekeeping = 0.0f;
            ShowGuideTip();
        }
    }
}
