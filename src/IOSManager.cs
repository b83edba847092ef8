/*
 * Holds a Game Center flag, false by default, and user info.
 */
using UnityEngine;
using DG.Tweening;

public class IOSManager : MonoBehaviour
{
    public bool GameCenterState = false;
    public string userInfo;

}
