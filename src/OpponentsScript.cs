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
    /// This opponent reaching the EndPoint fails the race. The flag stops later contacts from
    /// queuing more dialogs.
    /// </summary>
    void OnTriggerEnter(Collider  obj)
    {
        if (obj.gameObject.tag == "EndPoint" && !isGameOver)
        {
            print("EndPoint");
            isGameOver = true;
            Invoke("LevleFailed", 1f);
            print("opponent1");

        }

    }
}
