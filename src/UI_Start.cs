/*
 * Opens and closes the start window. OpenWindow sets FirstEnter to 2 and pauses world time;
 * CloseWindow resumes it.
 */
using UnityEngine;

public partial class UI_Start : MonoBehaviour {

    private Transform ui_start;

    // Use this for initialization
    void Start()
    {
        ui_start = GameLogic.GameUI.Find("ui_start");
    }

    public void OpenWindow()
    {
        // A value of 2 is not the 1 that CheckFirstEnter skips on, so the window keeps reopening
        // until a patient arrives.
        GameData.Player.FirstEnter = 2;

        LoadData();
        GameLogic.WorldTimePause();

        ui_start.gameObject.SetActive(true);
        thisUI.gameObject.SetActive(true);
    }

    public void CloseWindow()
    {
        GameLogic.WorldTimeContinue();

        ui_start.gameObject.SetActive(false);
        thisUI.gameObject.SetActive(false);
        DealWithData();
    }
}
