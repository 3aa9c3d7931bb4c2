/*
 * Resolves the goblin: using the MugItem here while the door is closed shows the mug and pena. It
 * swaps the key held in the hand for a loose key and rotates the hand away. This works only when
 * the penaItem sprite is not fully transparent. A second after the hand turns, HideGoblin fades
 * out and deactivates every object in itemsForHide. It then makes the key collectable and sets
 * tutorial state 5.
 */
using UnityEngine;

public class Door065Mug : MonoBehaviour
{
    private GameManager gameManager;
    public GameObject penaItem;
    public GameObject pena;
    public GameObject handKey;
    public GameObject key;
    public GameObject hand;
    public GameObject[] itemsForHide;
    public RoomController controller;

    void Start ()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
	
	public void ClickMug()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("MugItem"))
                {
                    // While penaItem's alpha is 0 the tap does nothing and the mug stays in the
                    // inventory.
                    if (penaItem.GetComponent<tk2dSprite>().color.a > 0f)
                    {
                        // The mug and hand colliders are turned off first so neither can be tapped
                        // again during the animation.
                        this.GetComponent<Collider>().enabled = false;
                        hand.GetComponent<Collider>().enabled = false;
                        controller.tutorialAnimator.SetInteger("State", 0);
                        gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                        this.GetComponent<Renderer>().enabled = true;
                        pena.SetActive(true);
                        key.SetActive(true);
                        handKey.SetActive(false);
                        LeanTween.rotateZ(hand, -80f, 0.5f).setOnComplete(() =>
                        {
                            // HideGoblin is found by its string name one second after the hand
                            // reaches -80 degrees.
                            Invoke("HideGoblin", 1f);
                            AudioSource.PlayClipAtPoint(gameManager.sndHey, Camera.main.transform.position);
                        });
                    }
                }
            }
        }
    }
	
    void HideGoblin()
    {
        foreach (GameObject item in itemsForHide)
        {
            // C# gives each foreach pass a fresh item, so every fade callback deactivates its own
            // object.
            LeanTween.alpha(item, 0f, 0.5f).setOnComplete(() =>
            {
                item.SetActive(false);
            });
        }
        // The key is enabled right away, before the half-second fades finish.
        key.GetComponent<Collider>().enabled = true;
        controller.tutorialAnimator.SetInteger("State", 5);
    }


}
