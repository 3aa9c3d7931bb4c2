/*
 * Plays the owl sound at most once per second: isPlaying blocks repeats until PauseSound clears
 * it, which Invoke calls by name one second later.
 */
using UnityEngine;

public class Door031Owl : MonoBehaviour {
    private GameManager gameManager;
    private bool isPlaying;
	void Start () {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void OwlSound()
    {
        if (!isPlaying)
        {
            isPlaying = true;
            AudioSource.PlayClipAtPoint(gameManager.sndOwl, Camera.main.transform.position);
            Invoke("PauseSound", 1f);
        }     
           
        
    }

   void PauseSound()
    {
        isPlaying = false;
    }
   
}
