/*
 * Carries an editor-set uiString_id, and its methods are all empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class Language : MonoBehaviour
{
    public int uiString_id;

    void UpdateString()
    {

    }

    void Start ()
    {
	
	}

    void Update()
    {

    }
}
