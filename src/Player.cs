using UnityEngine;

public class Player : MonoBehaviour {

    public GameObject GameWin;
    bool isGameCompleted = false;

    public void LevleComplete()
    {
        GameWin.SetActive(true);
        Time.timeScale = 0.001f;

	    AdsManager.Instance.ShowCustomBannerAtRight ();
	    AdsManager.Instance.ShowInterstitial ();
    }

    void OnTriggerEnter(Collider obj)
    {

        if (obj.gameObject.tag == "EndPoint" && !isGameCompleted && !game_gui.levelcmoplete)
        {
            isGameCompleted = true;
            game_gui.levelcmoplete = true;
            // The win dialog opens one scaled second after the first EndPoint contact. Later
            // contacts, and a race an opponent has already finished, are ignored.
            Invoke("LevleComplete", 1f);
            print("Player");

        }

    }
}
