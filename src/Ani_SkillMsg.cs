using UnityEngine;

/// <summary>
/// One queued message. It waits its turn with "msg" hidden, shows for showTime, then destroys
/// itself.
/// </summary>
public class Ani_SkillMsg : MonoBehaviour
{
    public float lefttime;          //距离消息结束的时间
    public float showTime = 3.0f;   //显示时间
    private bool shown;

    public void DelayShow(float delay)
    {
        shown = false;
        lefttime = delay + showTime;
        gameObject.SetActive(true);
        transform.Find("msg").gameObject.SetActive(false);
        if (delay <= 0f)
        {
            Show();
        }
    }

    void Show()
    {
        shown = true;
        transform.Find("msg").gameObject.SetActive(true);
    }

    void Update()
    {
        // lefttime stays 0 until DelayShow, so an unused template is left alone.
        if (lefttime <= 0f)
        {
            return;
        }
        lefttime -= Time.deltaTime;
        if (!shown && lefttime <= showTime)
        {
            Show();
        }
        if (lefttime <= 0f)
        {
            lefttime = 0f;
            Destroy(gameObject);
        }
    }
}
