using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The inventory bar: the cells that the scene gives it, in order, and the selected item.
/// </summary>
public class InventoryController : MonoBehaviour
{
    public InventoryCell[] cells = new InventoryCell[0];
    private InventoryCell activeCell;

    /// <summary>
    /// The selected item, or null when nothing is selected.
    /// </summary>
    public PickedItem GetActiveItem()
    {
        return activeCell != null ? activeCell.item : null;
    }

    public InventoryCell GetActiveCell()
    {
        return activeCell;
    }

    /// <summary>
    /// Drops every item that has left its cell (used up, destroyed or moved away), destroying a
    /// moved one, and moves the rest up so that the free cells are at the end.
    /// </summary>
    public void CleanUp()
    {
        PickedItem selected = GetActiveItem();
        List<PickedItem> kept = new List<PickedItem>();
        foreach (InventoryCell cell in cells)
        {
            if (cell.Holds(cell.item))
            {
                kept.Add(cell.item);
            }
            else if (cell.item != null)
            {
                Destroy(cell.item.gameObject);
            }
            cell.item = null;
        }
        activeCell = null;
        for (int i = 0; i < kept.Count; i++)
        {
            cells[i].Put(kept[i]);
            if (kept[i] == selected)
            {
                activeCell = cells[i];
            }
        }
    }

    /// <summary>
    /// Puts the item into the first free cell; false when every cell is taken.
    /// </summary>
    public bool PickUp(PickedItem item)
    {
        foreach (InventoryCell cell in cells)
        {
            if (cell.item == null)
            {
                cell.Put(item);
                return true;
            }
        }
        return false;
    }

    public void Select(InventoryCell cell)
    {
        activeCell = cell;
    }
}
