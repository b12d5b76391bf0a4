using UnityEngine;

public class OpponentsScript : MonoBehaviour {

    public GameObject failed;
    bool isGameOver = false;

    public void LevleFailed()
    {
        failed.SetActive(true);
        Time.timeScale = 0.001f;
	    AdsManager.Instance.ShowCustomBannerAtRight ();
	    AdsManager.Instance.ShowUnityAddAndHeyzapp ();
    }

    /// <summary>
    /// This opponent reaching the EndPoint first fails the race. The flags stop later contacts, and
    /// a race the player or another opponent has already finished, from queuing more dialogs.
    /// </summary>
    void OnTriggerEnter(Collider  obj)
    {
        if (obj.gameObject.tag == "EndPoint" && !isGameOver && !game_gui.levelcmoplete)
        {
            print("EndPoint");
            isGameOver = true;
            game_gui.levelcmoplete = true;
            Invoke("LevleFailed", 1f);
            print("opponent1");

        }

    }
}
