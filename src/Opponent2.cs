using UnityEngine;

public class Opponent2 : MonoBehaviour {


    public GameObject failed2;
    bool isGameOver = false;

	public void LevleFailed1()
    {
        failed2.SetActive(true);
        Time.timeScale = 0.001f;

	    AdsManager.Instance.ShowHeyzappUnity ();
    }

    /// <summary>
    /// Only the first EndPoint contact of the race counts, the player's or an opponent's. The fail
    /// dialog opens one scaled second later.
    /// </summary>
    void OnTriggerEnter(Collider  obj)
    {
        
        if (obj.gameObject.tag == "EndPoint" && !isGameOver && !game_gui.levelcmoplete)
        {
            isGameOver = true;
            game_gui.levelcmoplete = true;
            Invoke("LevleFailed1", 1f);
            print("opponent2");

        }

    }
}
