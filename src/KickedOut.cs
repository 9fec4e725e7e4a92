/*
 * On load, a saved Home above 1 is reset to 1, Due and DaysDue are cleared and the kicked-out
 * panel is shown until OK hides it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
public class KickedOut : MonoBehaviour {
    public Canvas KickoutCanv;
    public Button OK;
    // Use this for initialization
    void Start () {
        if (PlayerPrefs.GetInt("Home") > 1) {
            PlayerPrefs.SetInt("Home", 1);
            KickoutCanv.enabled = true;
            PlayerPrefs.SetInt("Due",0);
            PlayerPrefs.SetInt("DaysDue",0);
        }
        OK.onClick.AddListener(OKExecc);
    }
    void OKExecc() {
        KickoutCanv.enabled = false;
    }
    // Update is called once per frame
    void Update () {
	
	}
}
