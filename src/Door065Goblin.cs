/*
 * Swings the goblin's hand to 25 degrees and back to 10 degrees with a roar on each tap. isUsed
 * ignores taps until both half-second rotations finish, so swings never overlap.
 */
using UnityEngine;

public class Door065Goblin : MonoBehaviour
{
    private bool isUsed;
    public GameObject hand;
    private GameManager gameManager;

    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
	public void GoblinHand()
    {
        if (!isUsed)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndRoar, Camera.main.transform.position);
            isUsed = true;
            LeanTween.rotateZ(hand, 25f, 0.5f).setOnComplete(() =>
            {
                LeanTween.rotateZ(hand, 10f, 0.5f).setOnComplete(() =>
                {
                    isUsed = false;
                });
            });
        }
    }
}
