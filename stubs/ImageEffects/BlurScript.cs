// Stands in for the renderer's blur image effect on a camera; turning it on or off (enabled) draws nothing here.
using UnityEngine;

public class BlurScript : MonoBehaviour
{
}
