/*
 * Records announcements in the parallel lists under GameData.News and marks them as handled.
 * SendNews and SendNewsById build the fields, either from fixed values or from the GameConfig.News
 * entries at one id, and both pass them to Send. Send appends one item to every list, so a single
 * index addresses one announcement.
 */
using System;
using System.Text;
using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameNews : MonoBehaviour
{
	//发送公告
	public static void SendNews(int newsType)
	{
		string info = "";
		int state = 0;
		int effect = 0;
		float effectiveTime = 0;
		// Only type 0 gets text here; any other type is stored with an empty string, and the type
		// is passed on as the effect type.
		if (newsType == 0)
		{
			info = "欢迎";
		}
		Send(info, state, newsType, effect,effectiveTime);
	}

	public static void SendNewsById(int newsId)
	{
		string info = LanguageBase.GetString(GameConfig.News.InfoId[newsId]);
		int state = 1;
		int effectType = GameConfig.News.EffectType[newsId];
		int effect = GameConfig.News.Effect[newsId];
		float effectiveTime = GameConfig.News.EffectiveTime[newsId];
		Send(info, state, effectType, effect, effectiveTime);
		GameTip.SystemTip(info);
	}
	//发送公告
	public static void Send(string info, int state, int effectType, int effect, float effectiveTime)
	{
		// Every list grows by one, so the new entry's index equals the old count, and DealWithNews
		// and DealWithNewsOnExpired read the lists at that shared index.
		GameData.News.Info.Add(info);
		GameData.News.State.Add(state);
		GameData.News.EffectType.Add(effectType);
		GameData.News.Effect.Add(effect);
		GameData.News.CreateTime.Add(DateTime.UtcNow.ToString("yyyy-MM-dd HH:mm:ss"));
		GameData.News.EffectiveTime.Add(effectiveTime);
	}
	//处理公告
	public static void DealWithNews(int newsId, bool sel)
	{
		if (sel)
		{
			switch (GameData.News.EffectType[newsId])
			{
				case 1:
					{
						break;
					}
			}
		}
		else
		{
			switch (GameData.News.EffectType[newsId])
			{
				case 1:
					{

						break;
					}
			}
		}
		// State ends as 1 whichever branch runs, which is the value SendNewsById already stores at
		// creation.
		GameData.News.State[newsId] = 1;
	}
	//到期处理
	public static void DealWithNewsOnExpired(int newsId)
	{
		switch (GameData.News.EffectType[newsId])
		{

		}
	}

	void Start ()
	{

		
	}
	
	void Update () {
		
	}
}
