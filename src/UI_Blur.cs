/*
 * Keeps the main camera's BlurScript on while any panel with this component is enabled, counting
 * open panels in GameLogic.OpenUICount.
 */
using UnityEngine;

public class UI_Blur : MonoBehaviour
{
    void OnEnable()
    {
		GameLogic.OpenUICount++;
		Camera mainCamera = Camera.main;
		mainCamera.gameObject.GetComponent<BlurScript>().enabled = true;
	}

	void OnDisable()
	{
		GameLogic.OpenUICount--;
		if (GameLogic.OpenUICount <= 0)
		{
			GameLogic.OpenUICount = 0;
			// The short delay lets a panel enabled right after this one raise the count again;
			// DisableBlur rechecks the count and then leaves blur on.
			Invoke("DisableBlur", 0.1f);
		}
	}

	void DisableBlur()
    {
		if (GameLogic.OpenUICount <= 0)
		{
			Camera mainCamera = Camera.main;
			mainCamera.gameObject.GetComponent<BlurScript>().enabled = false;
		}
	}

	void Start()
	{
	
	}

	void Update()
	{
	
	}
}
