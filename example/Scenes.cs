/*
 * Builds each scene's object tree in code. Register hands Host three builders keyed by index and
 * name. Every builder creates objects from slash paths through Make, which reuses segments it
 * finds under a given parent, so calls that share a prefix grow one tree. Hidden makes inactive
 * objects, Window adds UI_Blur to a hidden panel, Row makes a list's template row, and Prefabs
 * makes an inactive root for templates. Each builder ends by adding scripts to a "Game" root and
 * assigning their public fields to the transforms made above.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the three scenes set up in code as the scripts look them up.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // Program loads index 0 first.
        Host.RegisterScene(0, "loading", Loading);
        Host.RegisterScene(1, "menu", Menu);
        Host.RegisterScene(2, "game", Game);
    }

    static void Loading()
    {
        // Creates the root "Canvas" with a child "UI".
        Transform ui = Make(null, "Canvas/UI");
        Add<FontUpdate>(Label(ui, "txt_loading", "正在加载..."));
        // global:: is needed because the method Loading in this class would otherwise hide the
        // script type of the same name. Menu below uses it for the same reason.
        Make(null, "Loading").gameObject.AddComponent<global::Loading>();
    }

    static void Menu()
    {
        Transform uiCamera = Cameras();
        Transform ui = Make(null, "Canvas/UI");
        Add<FontUpdate>(Label(ui, "title", "医院"));
        Make(ui, "btn_start");
        Make(ui, "btn_save");
        Make(ui, "btn_language");
        // The panel starts hidden and is handed to the menu script as loadingUI.
        Transform loading = Hidden(ui, "loading");
        Transform msg = Make(ui, "msg");

        Transform save = Hidden(ui, "ui_save");
        // The template lands at ui_save/window/scroll/grid/child, with one Text per listed label.
        Transform saveRow = Row(save, "window/scroll/grid", "name", "time", "cure/num", "death/num");
        Make(saveRow, "btn_delete");
        Transform language = Hidden(ui, "ui_language");
        Row(language, "window/scroll/grid", "name");

        Transform prefabs = Prefabs();
        Transform game = Make(null, "Game");
        Messages(game, msg, prefabs);
        var menu = Add<global::Menu>(game);
        menu.loadingUI = loading;
        menu.UICamera = uiCamera;
        menu.Game = game;
        Add<UI_Save>(game).thisUI = save;
        Add<UI_Language>(game).thisUI = language;
    }

    static void Game()
    {
        Transform uiCamera = Cameras();
        // Ads.ShowRewardedAd finds this object by the name "BUAd".
        Add<Example>(Make(null, "BUAd"));
        Transform canvas = Make(null, "Canvas");
        Transform ui = Make(canvas, "UI");
        Transform game = Make(null, "Game");
        Transform prefabs = Prefabs();

        foreach (string path in new[] { "money/num", "gem/num", "wuzi/num", "time/year", "time/renshu", "img_name/name" })
        {
            // Each label starts with empty text.
            Label(ui, "information/img_back/" + path);
        }
        Add<Slider>(ui, "information/img_back/time/Slider");

        Transform mainUI = Make(ui, "mainUI");
        Transform buttons = Make(mainUI, "function/img_back/btns");
        Add<Animator>(buttons, "btn_getmoney");
        // Hidden returns the transform, and the component-taking Add puts the Animator on it.
        Add<Animator>(Hidden(buttons, "btn_getmoney/wa"));
        Add<Slider>(Hidden(buttons, "btn_getmoney/Slider"));
        Add<Animator>(buttons, "btn_getmoney2");
        Add<Slider>(Hidden(buttons, "btn_getmoney2/Slider"));
        Hidden(buttons, "btn_goal/tip");
        Hidden(buttons, "btn_setting/tip");
        Transform award = Make(mainUI, "btn_award");
        Add<Animator>(award);
        Label(award, "time");
        Label(mainUI, "tips/tip", "疫情当前，守护每一位病人");
        Hidden(mainUI, "tips/news");
        // Hidden runs again on the same path. Make finds the news object made just above, so the
        // Text is added to that one object, which stays inactive.
        Add<Text>(Hidden(mainUI, "tips/news"));
        Label(mainUI, "LoseNews", "今日新闻");
        Make(mainUI, "dialogueWindow");
        foreach (string name in new[] { "yisi", "quezhen", "txt_jiancha" })
        {
            Label(mainUI, "jiancha/" + name);
        }

        Transform ward = Make(mainUI, "bingfang");
        // Four ward tabs. Each tab has OptionData ID equal to its index, a hidden lock with a cost
        // label, and a hidden tip.
        for (int i = 0; i < 4; i++)
        {
            Transform tab = Make(ward, "tab/" + i);
            Add<OptionData>(tab).ID = i;
            Add<Image>(tab);
            Label(Hidden(tab, "lock"), "cost/num");
            Hidden(tab, "tip");
        }
        // The bed template is bingfang/bingchuang/child, with state and index labels.
        Transform bed = Row(ward, "bingchuang", "state", "index");
        foreach (string name in new[] { "icon", "yao", "chuang", "deng" })
        {
            Add<Image>(bed, name);
        }
        Add<Slider>(bed, "Slider");
        Make(bed, "auto");
        Make(bed, "lock");
        Transform treat = Hidden(bed, "ty_treat");
        Add<Destroy>(treat);
        Add<ParticleSystem>(treat, "fx");
        Label(ward, "info/btn_auto/cost/num");
        Label(ward, "info/btn_texiaoyao/cost/num");
        Add<Slider>(ward, "info/btn_texiaoyao/Slider");
        Label(ward, "info/name");
        Label(ward, "info/jindu");
        // Three drug options, IDs 0 to 2.
        for (int i = 0; i < 3; i++)
        {
            Add<OptionData>(ward, "info/yao/" + i).ID = i;
        }

        Hidden(ui, "ui_cover");
        Hidden(ui, "loading");
        Transform world = Make(ui, "world");
        for (int i = 0; i < 2; i++)
        {
            var touch = Add<Touch2D>(world, "doctor" + i);
            Add<SpriteRenderer>(touch);
            // doctor0 gets index -1 and doctor1 gets index 0.
            touch.index = i - 1;
            touch.Game = game;
        }
        // Hidden steps 0 to 6 at Canvas/UI/guide/N, the paths listed in GameConfig.Guide.Path.
        for (int i = 0; i <= 6; i++)
        {
            Hidden(ui, "guide/" + i);
        }

        Transform changeName = Window(ui, "changename");
        Input(changeName, "input");

        Transform start = Window(ui, "ui_start");

        Transform goal = Window(ui, "ui_goal");
        for (int i = 0; i < 3; i++)
        {
            Add<Image>(goal, "show/" + i + "/bg/icon");
            Label(goal, "show/" + i + "/bg/info");
            Label(goal, "show/" + i + "/bg/str");
            Add<OptionData>(goal, "show/" + i + "/get").ID = i;
        }
        Transform goalRow = Row(goal, "window/img_back/list/scroll/grid", "info", "reward/num", "state");
        Make(goalRow, "btn_get");

        Transform over = Window(ui, "ui_over");
        Make(over, "btns/uibtn_share");
        Make(over, "btns/uibtn_home");
        Make(over, "pic1");
        Add<Image>(over, "act/again/pic/icon");
        foreach (string path in new[] { "score2/num2", "info/info1/num1", "info/info2/num2", "info/info3/num2", "info/info4/num4", "mingcheng/name" })
        {
            Label(over, "act/again/" + path);
        }
        Label(over, "tip1");
        Label(over, "tip2");

        Transform setting = Window(ui, "ui_setting");
        foreach (string name in new[] { "tog_music", "tog_sound", "tog_autosave" })
        {
            Add<Toggle>(setting, "window/" + name);
        }
        // The tip is made first. The next call finds btn_focus as its parent and hides it as well.
        Hidden(setting, "window/btns/btn_focus/tip");
        Hidden(setting, "window/btns/btn_focus");
        // Unlike the focus tip, the review tip is left active.
        Make(setting, "window/btns/btn_review/tip");

        Transform awardWindow = Window(ui, "ui_award");
        foreach (string name in new[] { "money", "gem", "wuzi" })
        {
            Label(awardWindow, "window/txt_tip/awards/" + name + "/num");
        }
        Hidden(awardWindow, "window/choice");
        Label(awardWindow, "window/btn_view/Text");
        Make(awardWindow, "window/btn_get");
        Label(Hidden(awardWindow, "window/txt_tip1"));
        Hidden(awardWindow, "window/tips");

        Transform upgrade = Window(ui, "ui_upgrade");
        Transform upgradeRow = Row(upgrade, "window/img_back/list/scroll/grid", "info", "effect", "lv", "btn_up/cost/num");
        Add<Image>(upgradeRow, "icon");
        Add<Image>(upgradeRow, "btn_up/cost/img");

        Transform review = Window(ui, "ui_review");
        Label(review, "window/award/num");
        Make(review, "window/btn_review");
        Make(review, "window/btn_getaward");

        Transform focus = Window(ui, "ui_focus");
        Label(focus, "window/award/num");
        Input(focus, "window/input");

        Transform reward = Window(ui, "ui_reward");
        // Make returns the existing "window" object, so the muted AudioSource goes on the reward
        // window's panel.
        Add<AudioSource>(reward, "window").mute = true;
        Add<Image>(Row(reward, "window/img_back/grid", "count", "name"), "icon");

        Transform help = Window(ui, "ui_help");

        Transform msg = Make(ui, "msg");
        Transform tipBack = Hidden(ui, "tip_back");
        Transform tips = Make(ui, "tip");
        Transform ani = Make(ui, "ani");
        Transform ani2 = Make(ui, "ani2");

        var logic = Add<GameLogic>(game);
        logic.UICamera = uiCamera;
        Add<GameTip>(game);
        Add<GameData>(game);
        Add<Settings>(game).Award = award;
        Messages(game, msg, prefabs);
        var systemTip = Add<SystemTip>(game);
        systemTip.Game = game;
        systemTip.UI_back = tipBack;
        systemTip.Tip = tips;
        systemTip.UI_systemTip = Tip(prefabs, "tip");
        // The template's AudioSource is added switched off.
        Add<AudioSource>(systemTip.UI_systemTip).enabled = false;
        systemTip.UI_systemTip_getwuzi = Tip(prefabs, "tip_getwuzi");
        systemTip.UI_systemTip_getbackitem = Tip(prefabs, "tip_getbackitem");
        systemTip.UI_systemTip_changeposition = Tip(prefabs, "tip_changeposition");
        systemTip.UI_systemTip_destroy = Tip(prefabs, "tip_destroy");
        systemTip.UI_systemTip_openwindow = Tip(prefabs, "tip_openwindow");
        Add<OptionData>(systemTip.UI_systemTip_openwindow);
        Label(systemTip.UI_systemTip_openwindow, "img_back/btn_view/Text");
        var fly = Add<UI_Ani>(game);
        fly.uiAni = ani;
        fly.uiAni2 = ani2;
        fly.getmoney = Gain(prefabs, "getmoney");
        fly.getgem = Gain(prefabs, "getgem");
        fly.getwuzi = Gain(prefabs, "getwuzi");
        fly.getmoney2 = Gain(prefabs, "getmoney2");
        Add<GuideTip>(game);
        Add<GameNews>(game);
        Add<GameShare>(game);
        var goalWindow = Add<UI_Goal>(game);
        goalWindow.thisUI = goal;
        goalWindow.Game = game;
        Add<UI_Over>(game).thisUI = over;
        Add<UI_Start>(game).thisUI = start;
        var upgradeWindow = Add<UI_Upgrade>(game);
        upgradeWindow.thisUI = upgrade;
        upgradeWindow.Game = game;
        Add<UI_Award>(game).thisUI = awardWindow;
        var settingWindow = Add<UI_Setting>(game);
        settingWindow.thisUI = setting;
        settingWindow.Game = game;
        Add<UI_Review>(game).thisUI = review;
        Add<UI_Focus>(game).thisUI = focus;
        var rewardWindow = Add<UI_Reward>(game);
        rewardWindow.thisUI = reward;
        rewardWindow.Game = game;
        Add<UI_GameHelp>(game).thisUI = help;
        Add<IOSManager>(game);
        Add<LocalNotice>(game);
    }

    /// <summary>Main Camera (with blur), the UI camera (water and blur, off) and the music.</summary>
    static Transform Cameras()
    {
        Transform main = Make(null, "Main Camera");
        // MainCamera is the tag that Unity's Camera.main looks for.
        main.gameObject.tag = "MainCamera";
        Add<Camera>(main);
        Add<BlurScript>(main).enabled = false;
        Transform uiCamera = Make(null, "UI Camera");
        Add<Camera>(uiCamera);
        Add<WaterWaveScript>(uiCamera).enabled = false;
        Add<BlurScript>(uiCamera).enabled = false;
        var music = Add<AudioSource>(Make(null, "BackgroundMusic"));
        music.clip = (AudioClip)Resources.Load("sound/bgm");
        music.Play();
        return uiCamera;
    }

    /// <summary>Prefabs live under an inactive root: they are copied, never run.</summary>
    static Transform Prefabs()
    {
        Transform prefabs = Make(null, "Prefabs");
        // Objects under an inactive root are not active in the hierarchy, so their scripts get no
        // Update calls.
        prefabs.gameObject.SetActive(false);
        return prefabs;
    }

    static void Messages(Transform game, Transform msg, Transform prefabs)
    {
        var messages = Add<SystemMsg>(game);
        messages.UI_Msg = msg;
        messages.SysMsg = Message(prefabs, "msg");
        Add<Animator>(messages.SysMsg);
        Add<Destroy>(messages.SysMsg);
        messages.SysMsg_Skill = Message(prefabs, "msg_skill");
        Add<Ani_SkillMsg>(messages.SysMsg_Skill);
        messages.SysMsg_Tip = Message(prefabs, "msg_tip");
        Add<Ani_SkillMsg2>(messages.SysMsg_Tip);
        messages.SysMsg_Battle = Message(prefabs, "msg_battle");
        Add<Destroy>(messages.SysMsg_Battle);
    }

    static Transform Message(Transform prefabs, string name)
    {
        Transform message = Make(prefabs, name);
        Label(message, "msg");
        return message;
    }

    static Transform Tip(Transform prefabs, string name)
    {
        Transform tip = Make(prefabs, name);
        Label(tip, "img_back/img_txtback/txt_tip");
        Label(tip, "img_back/btn_confirm/Text");
        return tip;
    }

    static Transform Gain(Transform prefabs, string name)
    {
        Transform gain = Make(prefabs, name);
        Label(gain, "back/num");
        Add<Animator>(gain);
        Add<Ani_GetMoney>(gain);
        return gain;
    }

    /// <summary>A panel, hidden, that blurs the main camera while it is open.</summary>
    static Transform Window(Transform parent, string path)
    {
        Transform window = Hidden(parent, path);
        Add<UI_Blur>(window);
        return window;
    }

    /// <summary>A list's hidden row template (OptionData ID -99) with its Text children.</summary>
    static Transform Row(Transform parent, string gridPath, params string[] labels)
    {
        Transform row = Hidden(parent, gridPath + "/child");
        // The ID -99 marks the template itself, as opposed to rows made from it.
        Add<OptionData>(row).ID = -99;
        foreach (string label in labels)
        {
            Label(row, label);
        }
        return row;
    }

    static void Input(Transform parent, string path)
    {
        var input = Add<InputField>(parent, path);
        // The field's textComponent is a Text on the child "Text" under the input's path.
        input.textComponent = Label(parent, path + "/Text");
    }

    static Text Label(Transform parent, string path = null, string text = "")
    {
        // With a null path, the Text goes on parent itself.
        Text label = Add<Text>(parent, path);
        label.text = text;
        return label;
    }

    static T Add<T>(Transform parent, string path = null) where T : Component, new()
    {
        // Make returns parent unchanged for a null path, so the component goes on parent.
        return Make(parent, path).gameObject.AddComponent<T>();
    }

    static T Add<T>(Component on) where T : Component, new()
    {
        return on.gameObject.AddComponent<T>();
    }

    static Transform Hidden(Transform parent, string path)
    {
        Transform hidden = Make(parent, path);
        hidden.gameObject.SetActive(false);
        return hidden;
    }

    /// <summary>The object at path under parent (a new root without one), made where missing.</summary>
    static Transform Make(Transform parent, string path)
    {
        // A null path with a null parent returns null.
        if (path == null)
        {
            return parent;
        }
        foreach (string name in path.Split('/'))
        {
            // A segment with no parent is never looked up and always becomes a new root. Two calls
            // of Make(null, "Game") make two roots.
            Transform next = parent == null ? null : parent.Find(name);
            if (next == null)
            {
                next = new GameObject(name).transform;
                if (parent != null)
                {
                    // false keeps the child's local transform unchanged when it is attached.
                    next.SetParent(parent, false);
                }
            }
            parent = next;
        }
        return parent;
    }
}
