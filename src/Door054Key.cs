/*
 * Handles taking the key once. It hides the hand, enables the key's collider and plays a sound. It
 * then fades the gin out over one second, deactivates it, and clicks the key's PickedItem.
 */
using UnityEngine;

public class Door054Key : MonoBehaviour
{
    private GameManager gameManager;
    public RoomController controller;

    public GameObject gin;
    public GameObject hand;

    /// <summary>
    /// Set on the first call, so any later call to TakeKey does nothing.
    /// </summary>
    bool isActive;

    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void TakeKey()
    {
        if (!isActive)
        {
            isActive = true;
            hand.SetActive(false);
            gameObject.GetComponent<Collider>().enabled = true;
            AudioSource.PlayClipAtPoint(gameManager.sndHey, Camera.main.transform.position);
            LeanTween.alpha(gin, 0, 1).setOnComplete(() =>
                {
                    gin.SetActive(false);
                });
            
            gameObject.GetComponent<PickedItem>().Click();
        }
    }
}
