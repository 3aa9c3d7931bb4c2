/*
 * Slides the board aside and back. HideBoard moves it to local X 5 and ShowBoard moves it back to
 * 0, each over one second. The isHide flag makes each call do nothing when the board is already in
 * that position.
 */
using UnityEngine;

public class Door087Board : MonoBehaviour
{
    private bool isHide;
    public GameObject button;
    private GameManager gameManager;
    public RoomController controller;
    public GameObject backBoard;
    
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag ("GameManager").GetComponent<GameManager>();
    }

    public void HideBoard()
    {
        if (!isHide)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory,Camera.main.transform.position);
            // The back board is switched off before the slide starts, and the button is switched
            // on only when the slide ends, so neither is enabled here during the move.
            backBoard.GetComponent<Collider>().enabled = false;
            isHide = true;
            LeanTween.moveLocalX(gameObject, 5f,1f).setOnComplete(() =>
            {
                button.GetComponent<Collider>().enabled = true;
            });
        }
    }

    public void ShowBoard()
    {
        if (isHide)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory,Camera.main.transform.position);
            // Mirrors HideBoard: the button is switched off first, and the back board becomes
            // clickable again only after the board is back at X 0.
            button.GetComponent<Collider>().enabled = false;
            isHide = false;
            LeanTween.moveLocalX(gameObject, 0f,1f).setOnComplete(() =>
            {
                backBoard.GetComponent<Collider>().enabled = true;
            });
        }
    }
}
