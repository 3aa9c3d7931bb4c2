/*
 * Lets a ball fall back once the player releases it. Start records the starting world position.
 * OnRelease turns off the collider and tweens the ball to local Y dropPositoin, then turns the
 * collider back on with a tick when it lands.
 */
using UnityEngine;

public class Door088SlideBall : MonoBehaviour
{
 
    private Vector2 startPosition;

    private GameManager gameManager;

    public float dropPositoin;
    
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
        startPosition = transform.position;
    }
	
	

    public void OnDown()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick,Camera.main.transform.position);
    }
    
    public void OnRelease()
    {
        GetComponent<Collider>().enabled = false;
        // Duration is the distance from the start divided by 3: a ball 1.5 units away takes 0.5
        // seconds, and one released at its start takes 0.
        LeanTween.moveLocalY(gameObject, dropPositoin,Vector2.Distance(startPosition,transform.position)/3).setOnComplete(() =>
        {
            AudioSource.PlayClipAtPoint(gameManager.sndTick,Camera.main.transform.position);
            GetComponent<Collider>().enabled = true;
        });
    }
    
}
