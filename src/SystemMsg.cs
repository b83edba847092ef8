/*
 * Shows on-screen messages by cloning one of four template transforms under UI_Msg and setting the
 * Text on its child "msg". Plain and battle messages show at once and destroy themselves through
 * the Destroy component after 3 and 1.1 seconds. Skill and tip messages queue instead: each new
 * one waits for the summed remaining time of those of its own kind already under UI_Msg, with each
 * counted for at most 3 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class SystemMsg : MonoBehaviour
{
    public Transform UI_Msg;
    public Transform SysMsg;
    public Transform SysMsg_Skill;
    public Transform SysMsg_Tip;
    public Transform SysMsg_Battle;
    //显示一条消息
    public void Msg(string msg,bool big)
    {
        // Created at the world origin with no parent. SetParent with worldPositionStays false then
        // keeps those local values, so the clone sits at UI_Msg's origin.
        Transform txt = Instantiate(SysMsg, new Vector3(0, 0, 0), SysMsg.rotation);
        txt.SetParent(UI_Msg, false);
        txt.Find("msg").GetComponent<Text>().text = msg;
        txt.gameObject.SetActive(true);
        if (big == true)
        {
            // The "big" trigger selects the larger variant of the message animation.
            txt.GetComponent<Animator>().SetTrigger("big");
        }
        txt.GetComponent<Destroy>().DestroySelf(3.0f);
    }

    public void Msg_Skill(string msg)
    {
        float showdelay = 0.0f;
        // For example, two skill messages waiting with lefttime 1.2 and 5 give a delay of 1.2 + 3
        // = 4.2 seconds.
        foreach (Transform child in UI_Msg)
        {
            if (child.GetComponent<Ani_SkillMsg>() != null)
            {
                float leftTime = child.GetComponent<Ani_SkillMsg>().lefttime;
                if (leftTime > 3.0f)
                {
                    leftTime = 3.0f;
                }
                showdelay += leftTime;
            }
        }
        // Messages with negative lefttime can make the sum negative, so it is clamped to 0.
        if (showdelay < 0)
        {
            showdelay = 0;
        }
        Transform txt = Instantiate(SysMsg_Skill, new Vector3(0, 0, 0), SysMsg_Skill.rotation);
        txt.SetParent(UI_Msg, false);
        txt.Find("msg").GetComponent<Text>().text = msg;
        // The computed wait is handed to the message's own Ani_SkillMsg.
        txt.GetComponent<Ani_SkillMsg>().DelayShow(showdelay);
    }

    public void Msg_Tip(string msg)
    {
        float showdelay = 0.0f;
        foreach (Transform child in UI_Msg)
        {
            // Tip messages queue only behind other tip messages, those carrying Ani_SkillMsg2, and
            // never behind skill messages.
            if (child.GetComponent<Ani_SkillMsg2>() != null)
            {
                float leftTime = child.GetComponent<Ani_SkillMsg2>().lefttime;
                if (leftTime > 3.0f)
                {
                    leftTime = 3.0f;
                }
                showdelay += leftTime;
            }
        }
        if (showdelay < 0)
        {
            showdelay = 0;
        }
        Transform txt = Instantiate(SysMsg_Tip, new Vector3(0, 0, 0), SysMsg_Tip.rotation);
        txt.SetParent(UI_Msg, false);
        txt.Find("msg").GetComponent<Text>().text = msg;
        txt.GetComponent<Ani_SkillMsg2>().DelayShow(showdelay);
    }

    public void Msg_Battle(string msg)
    {
        Transform txt = Instantiate(SysMsg_Battle, new Vector3(0, 0, 0), SysMsg_Battle.rotation);
        txt.SetParent(UI_Msg, false);
        txt.Find("msg").GetComponent<Text>().text = msg;
        txt.gameObject.SetActive(true);
        // Battle messages clear sooner than plain ones, after 1.1 seconds instead of 3.
        txt.GetComponent<Destroy>().DestroySelf(1.1f);
    }

    void Start()
    {
    }

    void Update()
    {
    }
}
