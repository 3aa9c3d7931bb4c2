/*
 * Tests the inventory through taps on items placed in room 1. A first tap on an enabled item picks
 * it into the first free cell, a second tap selects it and a third deselects it. Extracting,
 * destroying or cleaning up then removes an item, and the checks show which cells stay filled. The
 * constructor switches room 1 on before Play(1), so every test starts with the room's scripts
 * running and the inventory taken from the shared game manager.
 */
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
    readonly RoomController room;
    readonly InventoryController inventory;

    public InventoryTests()
    {
        // The room is activated by hand because Play(int), unlike Play(RoomController), only opens
        // the room and steps a frame.
        room = Scene.Room(gameManager, 1);
        room.gameObject.SetActive(true);
        inventory = gameManager.GetInventoryController();
        Play(1);
    }

    [Fact]
    public void AnEnabledItemGoesIntoTheFirstFreeCellAndADisabledOneStays()
    {
        // A tap on the disabled item moves nothing. Once it is enabled it lands in cells[1],
        // because Key already holds cells[0].
        PickedItem locked = Item("Locked", room.gameObject, pickable: false);
        PickedItem key = Item("Key", room.gameObject);
        Tap(locked.gameObject);
        Tap(key.gameObject);
        Assert.Equal(inventory.cells[0].transform, key.transform.parent);
        Assert.Equal(room.transform, locked.transform.parent);
        // AudioSource.played is the list of sound names the pickup is checked against.
        Assert.Contains("sndPushToInventory", AudioSource.played);
        locked.enabled = true;
        Tap(locked.gameObject);
        Assert.Equal(inventory.cells[1].transform, locked.transform.parent);
    }

    [Fact]
    public void SelectingAndDeselectingShowTheItemsTutorialStates()
    {
        PickedItem key = Item("Key", room.gameObject);
        // Distinct values show which event last set the room animator's State: pickup gives 4, the
        // second tap (select) 5 and the third (deselect) 6.
        key.stateOnPickup = 4;
        key.stateOnSelect = 5;
        key.stateOnDeselect = 6;
        Tap(key.gameObject);
        Assert.Equal(4, State(room));
        // Picking alone leaves no item active.
        Assert.Null(inventory.GetActiveItem());
        Tap(key.gameObject);
        Assert.Equal(key, inventory.GetActiveItem());
        Assert.Equal(inventory.cells[0], inventory.GetActiveCell());
        Assert.Equal(5, State(room));
        Tap(key.gameObject);
        Assert.Null(inventory.GetActiveItem());
        Assert.Equal(6, State(room));
    }

    [Fact]
    public void ExtractingTheSelectedItemDestroysItAndFreesItsCell()
    {
        PickedItem rat = Item("Rat", room.gameObject);
        PickedItem key = Item("Key", room.gameObject);
        // Rat is picked into cell 0 and selected, and Key is picked into cell 1. Extracting the
        // active cell with true destroys Rat, and Key is then found in cells[0] with cells[1]
        // empty.
        Use(rat);
        Tap(key.gameObject);
        inventory.GetActiveCell().ExtractItem(true);
        // Compared with == so that the object type's own equality decides whether the destroyed
        // item counts as null.
        Assert.True(rat == null);
        Assert.Null(inventory.GetActiveItem());
        Assert.Equal(inventory.cells[0].transform, key.transform.parent);
        Assert.Null(inventory.cells[1].item);
    }

    [Fact]
    public void DestroyItemRemovesAnItemThatIsNotSelected()
    {
        PickedItem machete = Item("Machete", room.gameObject);
        PickedItem key = Item("Key", room.gameObject);
        // Machete is only picked, into cell 0, while Key goes into cell 1 and is selected. After
        // Machete is destroyed, Key stays active and its cell is reported as cells[0].
        Tap(machete.gameObject);
        Use(key);
        machete.DestroyItem();
        Assert.True(machete == null);
        Assert.Equal(key, inventory.GetActiveItem());
        Assert.Equal(inventory.cells[0], inventory.GetActiveCell());
    }

    [Fact]
    public void CleanUpDestroysAnItemThatHasLeftItsCell()
    {
        PickedItem stone = Item("Stone", room.gameObject);
        PickedItem key = Item("Key", room.gameObject);
        Use(stone);
        Tap(key.gameObject);
        stone.Deselect();
        // Stone was deselected and moved off its cell, which is the case CleanUp handles: Stone is
        // destroyed and Key, picked second, ends in cells[0].
        stone.transform.position = new Vector3(1.1f, 1.1f, -2);
        inventory.CleanUp();
        Assert.Null(inventory.GetActiveItem());
        Assert.Equal(key, inventory.cells[0].item);
        Assert.Null(inventory.cells[1].item);
        Assert.True(stone == null);
    }
}
