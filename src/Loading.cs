/*
 * Routes the player 2.5 seconds after start. A player whose "DearPlayer" preference is "yes" goes
 * to build scene 2.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour {

	void Start () {
        Invoke("EnterGame", 2.5f);
	}
	
	public void EnterGame()
    {
        if (PlayerPrefs.GetString("DearPlayer") == "yes")
        {
            SceneManager.LoadSceneAsync(2);
        }
        else
        {
            // First-run defaults: sound, music and autosave on, and all three save slots marked
            // empty, before build scene 1 loads.
            PlayerPrefs.SetString("SoundOn", "yes");
            PlayerPrefs.SetString("MusicOn", "yes");
            PlayerPrefs.SetString("AutoSaveOn", "yes");
            PlayerPrefs.SetString("SaveIndex-0", "no");
            PlayerPrefs.SetString("SaveIndex-1", "no");
            PlayerPrefs.SetString("SaveIndex-2", "no");
            SceneManager.LoadSceneAsync(1);
        }
    }
	
	void Update () {
	}
}
