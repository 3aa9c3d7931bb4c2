/*
 * Builds a bonfire from inventory items. MakeBonfire reads the name of the active inventory item,
 * and for each of five parts it removes the item, shows the matching part, enables the collider of
 * the matching items entry and sets a tutorial state. Check sets isActive once all five parts are
 * shown; Door073MakeFire waits for this before it allows rubbing. A held TorchItem is deselected,
 * not removed. It shows torchFlameItem, enables the torch collider and turns off this component
 * and its collider.
 */
using UnityEngine;

public class Door073Bonfire : MonoBehaviour {

    public RoomController controller;
    private GameManager gameManager;
    public GameObject wood1, wood2, wood3, stick1, dryGrass, torchFlameItem, torch;
    /// <summary>
    /// Indexes used: 0 wood1, 1 wood2, 2 wood3, 3 dry grass, 4 stick1, so at least five entries are
    /// needed.
    /// </summary>
    public GameObject[] items;

    /// <summary>
    /// Set to true only by Check and never cleared here.
    /// </summary>
    public bool isActive = false;

    void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }

    public void MakeBonfire()
    {
        // When the door is not closed, nothing but Check runs.
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem pickedItem = gameManager.GetInventoryController().GetActiveItem();

            // The item names differ, so at most one of these branches matches in a call.
            if (pickedItem != null && pickedItem.name.Equals("DryGrassItem"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

                dryGrass.SetActive(true);
                items[3].GetComponent<Collider>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 7);
            }

            if (pickedItem != null && pickedItem.name.Equals("Wood1Item"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

                wood1.SetActive(true);
                items[0].GetComponent<Collider>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 4);
            }

            if (pickedItem != null && pickedItem.name.Equals("Wood2Item"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

                wood2.SetActive(true);
                items[1].GetComponent<Collider>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 5);
            }

            if (pickedItem != null && pickedItem.name.Equals("Wood3Item"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

                wood3.SetActive(true);
                items[2].GetComponent<Collider>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 6);
            }

            if (pickedItem != null && pickedItem.name.Equals("Stick1Item"))
            {
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                AudioSource.PlayClipAtPoint(gameManager.sndTick, Camera.main.transform.position);

                stick1.SetActive(true);
                items[4].GetComponent<Collider>().enabled = true;
                controller.tutorialAnimator.SetInteger("State", 8);
            }

            if (pickedItem != null && pickedItem.name.Equals("TorchItem"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);

                pickedItem.Deselect();
                // The torch stays in the inventory; after deselecting it, its stateOnSelect is set
                // to 10.
                pickedItem.stateOnSelect = 10;

                controller.tutorialAnimator.SetInteger("State", 2);
                torchFlameItem.SetActive(true);

                torch.GetComponent<Collider>().enabled = true;
                GetComponent<Collider>().enabled = false;
                this.enabled = false;

            }

        }

        // Runs on every call, including calls that placed nothing.
        Check();
    }

    private void Check()
    {
        // All five parts must be active, in any order of placing.
        if (wood1.activeSelf && wood2.activeSelf && wood3.activeSelf &&
            dryGrass.activeSelf && stick1.activeSelf)
        {
            isActive = true;
        }
    }
}
