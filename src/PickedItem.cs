using UnityEngine;

/// <summary>
/// An object that can be picked into the inventory; while the component is enabled, a tap picks
/// it up. In its cell a tap selects it, and a second tap deselects it. The state fields are the
/// tutorial states shown on pickup, select and deselect (-1 leaves the tutorial as it is).
/// </summary>
public class PickedItem : MonoBehaviour
{
    public int stateOnSelect = -1;
    public int stateOnPickup = -1;
    public int stateOnDeselect = -1;
    private RoomController room;

    void OnEnable()
    {
        tk2dUIItem uiItem = GetComponent<tk2dUIItem>();
        if (uiItem)
        {
            uiItem.OnClick += Click;
        }
    }

    void OnDisable()
    {
        tk2dUIItem uiItem = GetComponent<tk2dUIItem>();
        if (uiItem)
        {
            uiItem.OnClick -= Click;
        }
    }

    /// <summary>
    /// The player's tap: picks the object up, or selects or deselects it in its cell.
    /// </summary>
    public void Click()
    {
        GameManager gameManager = GameManager.Instance;
        InventoryController inventory = gameManager.GetInventoryController();
        InventoryCell cell = HoldingCell();
        if (cell != null)
        {
            if (inventory.GetActiveItem() == this)
            {
                Deselect();
            }
            else
            {
                inventory.Select(cell);
                ShowTutorialState(stateOnSelect);
            }
        }
        else
        {
            room = GetComponentInParent<RoomController>();
            if (!inventory.PickUp(this))
            {
                return;
            }
            AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
            ShowTutorialState(stateOnPickup);
        }
    }

    public void Deselect()
    {
        InventoryCell cell = HoldingCell();
        if (cell != null)
        {
            cell.SetAsDeselected();
        }
        ShowTutorialState(stateOnDeselect);
    }

    /// <summary>
    /// Takes the item out of its cell, selected or not, and destroys it.
    /// </summary>
    public void DestroyItem()
    {
        InventoryCell cell = HoldingCell();
        if (cell != null)
        {
            cell.ExtractItem(true);
        }
        else
        {
            Destroy(gameObject);
        }
    }

    InventoryCell HoldingCell()
    {
        InventoryCell cell = transform.parent != null ? transform.parent.GetComponent<InventoryCell>() : null;
        return cell != null && cell.Holds(this) ? cell : null;
    }

    void ShowTutorialState(int state)
    {
        if (state >= 0 && room != null && room.tutorialAnimator != null)
        {
            room.tutorialAnimator.SetInteger("State", state);
        }
    }
}
