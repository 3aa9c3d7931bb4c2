/*
 * Runs a hiding puzzle in room 84. Clicking the ground with the Box, Bat or Hat item takes that
 * item out of its inventory cell. Any click with an active item schedules ItemBack two seconds
 * later. ItemBack spawns a new copy from the prefab for each of box, bat and hat whose field is
 * null and tweens it back into place. Once all three fields are null in the same check, the key
 * rises and drops instead and the ground stops responding.
 */
using UnityEngine;

public class Door084Ground : MonoBehaviour
{
    public RoomController controller;
    private GameManager gameManager;

    /// <summary>
    /// Scene objects that ItemBack checks against null. A destroyed Unity object also compares
    /// equal to null.
    /// </summary>
    public GameObject box, bat, hat;
    public GameObject itemWrapper, key;
    public GameObject boxPrefab, batPrefab, hatPrefab;

    private bool isUsed = false;

    // Use this for initialization
    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void HideToGround()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
            if (gameManager.GetInventoryController().GetActiveItem() != null)
            {
                // Names with and without the (Clone) suffix are accepted because Instantiate gives
                // spawned copies that suffix.
                if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Box")
                    || gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Box(Clone)"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                }
                else if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Bat")
                    || gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Bat(Clone)"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                }
                else if (gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Hat")
                    || gameManager.GetInventoryController().GetActiveItem().gameObject.name.Equals("Hat(Clone)"))
                {
                    gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                }
                // isUsed allows only one pending ItemBack, so more clicks during the 2 s wait add
                // nothing. A click with any other active item still schedules it.
                if (!isUsed)
                {
                    isUsed = true;
                    Invoke("ItemBack", 2f);
                }
            }
        }
    }

    private void ItemBack()
    {
        // isUsed is cleared first so that the next click can schedule another check.
        isUsed = false;
        // The key appears only when all three are gone together. Placing box, bat and hat within
        // the 2 s after the first click reveals it. Placing only box and hat brings a new box and
        // hat back.
        if (box == null && bat == null && hat == null)
        {
            GetComponent<Collider>().enabled = false;
            AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
            // The key tweens up to local Y 0 in 0.7 s, then down to -1.7 in 0.5 s, with a sound
            // when it lands.
            LeanTween.moveLocalY(key, 0f, 0.7f).setOnComplete(() =>
            {
                LeanTween.moveLocalY(key, -1.7f, 0.5f).setOnComplete(() =>
                {
                    AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                });
                // Disabled when the rise ends; the drop tween has already started by then.
                this.enabled = false;
            });
        }
        else
        {
            if (box == null)
            {
                Instantiate(boxPrefab);
                // The new copy is found by its (Clone) name to refill the field. It is parented to
                // the ground's parent, so the tween targets below are local to that parent.
                box = GameObject.Find("Box(Clone)");
                box.transform.SetParent(transform.parent);
                // Each spawned object tweens to a midpoint in 0.7 s, then to its resting spot in
                // 0.5 s, with a sound when it arrives.
                LeanTween.moveLocal(box, new Vector3(-0.5f, -0.5f, 0f), 0.7f).setOnComplete(() =>
                {
                    LeanTween.moveLocal(box, new Vector3(-1.8f, -2.5f, 0f), 0.5f).setOnComplete(() =>
                    {
                        AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    });
                });
            }
            if (bat == null)
            {
                Instantiate(batPrefab);
                bat = GameObject.Find("Bat(Clone)");
                bat.transform.SetParent(transform.parent);
                LeanTween.moveLocal(bat, new Vector3(0.8f, -0.5f, 0f), 0.7f).setOnComplete(() =>
                {
                    LeanTween.moveLocal(bat, new Vector3(1.6f, -1.3f, 0f), 0.5f).setOnComplete(() =>
                    {
                        AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    });
                });
            }
            if (hat == null)
            {
                Instantiate(hatPrefab);
                hat = GameObject.Find("Hat(Clone)");
                hat.transform.SetParent(transform.parent);
                LeanTween.moveLocal(hat, new Vector3(0.8f, -0.5f, 0f), 0.7f).setOnComplete(() =>
                {
                    LeanTween.moveLocal(hat, new Vector3(1.85f, -2.4f, 0f), 0.5f).setOnComplete(() =>
                    {
                        AudioSource.PlayClipAtPoint(gameManager.sndTouch, Camera.main.transform.position);
                    });
                });
            }
        }

    }
}
