/*
 * Plays a laugh when the girl is tapped, then ignores further taps for two seconds: isPlay blocks
 * repeats until the invoked Timer clears it.
 */
using UnityEngine;

public class Door056Girl : MonoBehaviour {
    bool isPlay = false;
    private GameManager gameManager;

    // Use this for initialization
    void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void LaughGirl()
    {
        if (!isPlay)
        {
            isPlay = true;
            AudioSource.PlayClipAtPoint(gameManager.sndChildeLaugh, Camera.main.transform.position);

            Invoke("Timer", 2f);
        }
    }

    void Timer()
    {
        isPlay = false;
    }
}
