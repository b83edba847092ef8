/*
 * Lets other scripts destroy this object after a delay in seconds.
 */
using UnityEngine;

public class Destroy : MonoBehaviour
{
    //延时销毁自身
    public void DestroySelf(float time)
    {
        Destroy(gameObject, time);
    }
}
