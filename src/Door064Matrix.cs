/*
 * Slides the matrix up to local y 6.2 when its area is clicked. When the slide ends, it unlocks
 * the paper so the paper can bring the matrix back down. Door064Paper does the reverse, each side
 * locking itself and unlocking the other.
 */
using UnityEngine;

public class Door064Matrix : MonoBehaviour 
{
    public bool matrixisUsed;
    public Door064Paper papperController;
    private GameManager gameManager;

	void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void EnyAreaClick()
    {
        // Repeat clicks are ignored until the paper's tween clears this flag again.
        if (!matrixisUsed)
        {
            matrixisUsed = true;
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            LeanTween.moveLocalY(this.gameObject, 6.2f, 1f).setOnComplete(() =>
            {
                papperController.paperIsUsed = false;
            });
        }
    }
}
