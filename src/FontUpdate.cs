/*
 * Keeps a UI Text's font in step with the language index stored in PlayerPrefs under "Language",
 * checking once every GameDefine.perWorldTime seconds rather than every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class FontUpdate : MonoBehaviour
{
    /// <summary>
    /// Indexed directly by the stored language value, so it covers indexes 0 to 2.
    /// </summary>
    private Font[] ziti = new Font[3];
    private float timekeeping;

    void Start()
    {
        ziti[0] = (Font)Resources.Load("font/benmo");
        ziti[1] = (Font)Resources.Load("font/fanti");
        ziti[2] = (Font)Resources.Load("font/benmo");
    }

    void Update()
    {
        timekeeping += Time.deltaTime;
        if (timekeeping >= GameDefine.perWorldTime)
        {
            timekeeping = 0.0f;
            int lang = PlayerPrefs.GetInt("Language");
            // Assigns only when the font differs and the loaded font exists, so a Resources.Load
            // that found nothing leaves the current font in place.
            if (transform.GetComponent<Text>().font != ziti[lang]
                && ziti[lang] !=null)
            {
                transform.GetComponent<Text>().font = ziti[PlayerPrefs.GetInt("Language")];
            }
        }
    }


}
