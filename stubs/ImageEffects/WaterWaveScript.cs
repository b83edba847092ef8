// Stands in for the renderer's water-wave image effect on a camera; turning it on or off (enabled) draws nothing here.
using UnityEngine;

public class WaterWaveScript : MonoBehaviour
{
}
