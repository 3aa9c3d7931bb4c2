using UnityEngine;

/// <summary>
/// One cell of the inventory bar (tagged "Cell1", "Cell2", ...): the item it holds. A tap on the
/// cell selects or deselects its item, whatever the rooms have done to the item's own collider.
/// </summary>
public class InventoryCell : MonoBehaviour
{
    public PickedItem item;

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

    void Click()
    {
        if (item != null)
        {
            item.Click();
        }
    }

    /// <summary>
    /// Uses up the cell's item: it leaves the inventory and, with destroyItem, its object is
    /// destroyed. The items after it move up.
    /// </summary>
    public void ExtractItem(bool destroyItem = true)
    {
        PickedItem used = item;
        SetAsDeselected();
        item = null;
        if (destroyItem && used != null)
        {
            Destroy(used.gameObject);
        }
        GameManager.Instance.GetInventoryController().CleanUp();
    }

    /// <summary>
    /// Clears the selection; the item stays in the cell.
    /// </summary>
    public void SetAsDeselected()
    {
        InventoryController inventory = GameManager.Instance.GetInventoryController();
        if (inventory.GetActiveCell() == this)
        {
            inventory.Select(null);
        }
    }

    public void Put(PickedItem newItem)
    {
        item = newItem;
        newItem.transform.SetParent(transform);
        newItem.transform.localPosition = Vector3.zero;
        newItem.transform.localScale = new Vector3(0.8f, 0.8f, 1);
    }

    /// <summary>
    /// Whether the item still sits in this cell.
    /// </summary>
    public bool Holds(PickedItem candidate)
    {
        return candidate != null && candidate.transform.parent == transform
            && candidate.transform.localPosition.x == 0 && candidate.transform.localPosition.y == 0;
    }
}
