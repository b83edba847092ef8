using UnityEngine;

public class OptionData : MonoBehaviour
{

    /// <summary>
    /// Menu reads ID as the save slot index for the start and delete buttons.
    /// </summary>
    public int ID;
    public int ID2;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}
}
