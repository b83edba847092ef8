/*
 * Maps numeric text ids to a fixed set of interface strings and picks one column by the player's
 * "Language" pref. GetString is the only entry point, and it reads the pref on every call, so a
 * change of language shows on the next lookup with nothing to reload.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts by id, one for each language of the "Language" pref: 0 simplified Chinese, 1 traditional
/// Chinese, 2 overseas (English).
/// </summary>
public class LanguageBase
{
    /// <summary>
    /// Each array lists its texts in column order 0, 1, 2. Strings such as 719 keep a {0}
    /// placeholder, which GetString returns unfilled for the caller to format.
    /// </summary>
    static Dictionary<int, string[]> Texts = new Dictionary<int, string[]>
    {
        { 4, new string[] { "简体中文", "簡體中文", "Simplified Chinese" } },
        { 5, new string[] { "繁体中文", "繁體中文", "Traditional Chinese" } },
        { 22, new string[] { "确定", "確定", "OK" } },
        { 25, new string[] { "万", "萬", "M" } },
        { 26, new string[] { "亿", "億", "B" } },
        { 719, new string[] { "再点击{0}次删除存档", "再點擊{0}次刪除存檔", "Tap {0} more times to delete the save" } },
        { 748, new string[] { "今日广告奖励次数已达上限", "今日廣告獎勵次數已達上限", "Daily ad reward limit reached" } },
        { 770, new string[] { "已领取过关注奖励", "已領取過關注獎勵", "Follow reward already claimed" } },
        { 771, new string[] { "关注码错误", "關注碼錯誤", "Wrong code" } },
        { 772, new string[] { "领取成功", "領取成功", "Reward claimed" } },
        { 784, new string[] { "名称不能为空", "名稱不能為空", "The name cannot be empty" } },
        { 786, new string[] { "名称修改成功", "名稱修改成功", "Name changed" } },
        { 806, new string[] { "请等待{0}秒后再观看", "請等待{0}秒後再觀看", "Please wait {0} seconds for the next ad" } },
        { 807, new string[] { "已获得广告奖励", "已獲得廣告獎勵", "Ad reward received" } },
        { 808, new string[] { "分享成功，获得{0}爱心", "分享成功，獲得{0}愛心", "Thanks for sharing! You got {0} hearts" } },
        { 809, new string[] { "如有问题或建议，欢迎在应用商店留言", "如有問題或建議，歡迎在應用商店留言", "Questions or ideas? Leave us a review in the app store" } },
        { 810, new string[] { "游戏已保存", "遊戲已保存", "Game saved" } },
        { 857, new string[] { "查看目标", "查看目標", "View goals" } },
        { 858, new string[] { "查看升级", "查看升級", "View upgrades" } },
        { 859, new string[] { "查看奖励", "查看獎勵", "View rewards" } },
        { 900, new string[] { "卫生部门发来慰问：感谢坚守一线的医护人员！", "衛生部門發來慰問：感謝堅守一線的醫護人員！", "The health department thanks all front-line medical staff!" } }
    };

    /// <summary>
    /// An unknown id gives ""; a language outside 0 to 2 reads simplified Chinese.
    /// </summary>
    public static string GetString(int id)
    {
        string[] texts;
        if (!Texts.TryGetValue(id, out texts))
        {
            // A missing id yields the empty string rather than an exception, so that text shows as
            // blank.
            return "";
        }

        // An unset pref reads as 0, so a new install gets simplified Chinese.
        int language = PlayerPrefs.GetInt("Language");//0国服 1台服 2外服
        // Example: a stored 3 fails 3 < 3 and falls back to column 0, while a stored 2 returns
        // texts[2], the English text.
        if (language < 0 || language >= texts.Length)
        {
            language = 0;
        }
        return texts[language];
    }
}
