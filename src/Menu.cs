/*
 * Runs the main menu. Choosing a slot writes "SaveIndex" to PlayerPrefs and leads to the "game"
 * scene. Continuing a save reaches it after the loading panel, and a new game reaches it after a
 * screen-effect transition. On Start the continue button shows only when some "SaveIndex-i" slot
 * is marked "yes", and the start button is hidden in that case. Deleting a slot takes
 * confirmCountMax consecutive clicks on the same slot, after which the slot is marked "no" and a
 * new game starts in it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Menu : MonoBehaviour
{
    public Transform loadingUI;
    public Transform UICamera;
    public Transform Game;
    /// <summary>
    /// Counts consecutive delete clicks, and curSaveIndex holds the slot those clicks refer to.
    /// </summary>
    private int confirmCount;
    private int curSaveIndex;
    private int confirmCountMax=6;

    public void GameStartBySaveIndex(GameObject obj)
    {
        int id = obj.GetComponent<OptionData>().ID;
        SetGameStart(id.ToString());
        EnterGame();
    }

    public void GameStart(string index)
    {
        SetGameStart(index);
        StartEffect();
    }

    private void SetGameStart(string index)
    {
        PlayerPrefs.SetString("SaveIndex", index);
    }

    private void EnterGame()
    {
        // ChangeScene runs after GameDefine.loadingTime seconds while loadingUI stays visible.
        Invoke("ChangeScene", GameDefine.loadingTime);
        loadingUI.gameObject.SetActive(true);
    }

    public void Click_DeleteSave(GameObject obj)
    {
        int id = obj.GetComponent<OptionData>().ID;
        // A click on a different slot restarts the count. For example, five clicks on slot 1 and
        // then one on slot 2 leaves confirmCount at 1 for slot 2.
        if (confirmCount > 0)
        {
            if (id != curSaveIndex)
            {
                confirmCount = 0;
            }
        }
        curSaveIndex = id;
        
        confirmCount++;
        if (confirmCount >= confirmCountMax)
        {
            // On the sixth click the slot is marked empty, then selected and started like a new
            // game.
            Restart(curSaveIndex.ToString());
            GameStart(curSaveIndex.ToString());
            return;
        }
        // The remaining click count is the format argument, so the first click on a slot shows 5.
        GameTip.SystemMsg(string.Format(LanguageBase.GetString(719), (confirmCountMax - confirmCount).ToString()));
    }

    void Restart(string index)
    {
        PlayerPrefs.SetString("SaveIndex-" + index, "no");
    }

    public void ReloadScene()
    {
        SceneManager.LoadSceneAsync("loading");
    }

    private void ChangeScene()
    {
        SceneManager.LoadSceneAsync("game");
    }

    private void StartEffect()
    {
        Game.GetComponent<UI_Save>().CloseWindow();
        // The scene change follows two seconds after the water-wave and blur effects are enabled
        // on the UI camera.
        UICamera.gameObject.GetComponent<WaterWaveScript>().enabled = true;
        UICamera.gameObject.GetComponent<BlurScript>().enabled = true;
        GameObject.Find("Canvas/UI").transform.Find("btn_start").gameObject.SetActive(false);
        GameObject.Find("Canvas/UI/btn_language").gameObject.SetActive(false);
        Invoke("ChangeScene", 2.0f);
    }

    void Start()
    {
        Settings.MusicInit();

        bool haveSave = false;
        // Stops at the first slot marked "yes". A slot with no key reads as an empty string and
        // counts as no save.
        for (int i=0;i< GameDefine.MaxSaveIndex;i++)
        {
            if (PlayerPrefs.GetString("SaveIndex-" + i) == "yes")
            {
                haveSave = true;
                break;
            }
        }
        GameObject.Find("Canvas/UI/btn_save").gameObject.SetActive(haveSave);
        if (haveSave == true)
        {
            GameObject.Find("Canvas/UI/btn_start").gameObject.SetActive(false);
        }
    }

    void Update()
    {

    }
}
