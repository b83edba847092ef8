using UnityEngine;

/// <summary>
/// One fly-in gain. It waits its turn with its content ("back") hidden, shows for showTime, then
/// destroys itself.
/// </summary>
public class Ani_GetMoney : MonoBehaviour
{
    public float lefttime;          //距离动效结束的时间
    public float showTime = 1.0f;   //显示时间
    protected string content = "back";
    private string type;
    private bool shown;

    public void DelayShow(float delay, string type)
    {
        this.type = type;
        shown = false;
        lefttime = delay + showTime;
        gameObject.SetActive(true);
        transform.Find(content).gameObject.SetActive(false);
        if (delay <= 0f)
        {
            Show();
        }
    }

    void Show()
    {
        shown = true;
        transform.Find(content).gameObject.SetActive(true);
        Animator animator = GetComponent<Animator>();
        if (animator != null)
        {
            animator.SetTrigger(type);
        }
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
