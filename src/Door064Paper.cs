/*
 * Pulls the matrix back down to local y -0.1 when the paper is clicked, then unlocks the matrix;
 * it mirrors Door064Matrix's lock handoff.
 */
using UnityEngine;

public class Door064Paper : MonoBehaviour
{
    public bool paperIsUsed;
    public Door064Matrix matrixController;
    public GameObject keyboard;
    private GameManager gameManager;

    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void ClickPaper()
    {
        if (!paperIsUsed)
        {
            // The click counts only once the keyboard sits at world x below -4; otherwise it is
            // ignored and nothing is locked.
            if(keyboard.transform.position.x < -4f)
            {
                paperIsUsed = true;
                AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
                LeanTween.moveLocalY(matrixController.gameObject, -0.1f, 1f).setOnComplete(() =>
                {
                    matrixController.matrixisUsed = false;
                });
            }
        }
    }
}
