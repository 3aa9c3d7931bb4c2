/*
 * Lights the candle when the item named Matches is applied to it while the door is closed. The
 * match leaves its cell, the flame is shown and set swaying, and the candle's own PickedItem
 * component is enabled.
 */
using UnityEngine;

public class Door025Candle : MonoBehaviour
{
    GameManager gameManager;
    public GameObject flame;

    #region MonoBehaviour
    private void Start()
    {
        gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
    }
    #endregion

    #region Methods
    public void MakeFire()
    {
        if ( gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem selectedObject = gameManager.GetInventoryController().GetActiveItem();

            if(selectedObject != null && selectedObject.gameObject.name.Equals("Matches"))
            {
                AudioSource.PlayClipAtPoint(gameManager.sndMatches, Camera.main.transform.position);
                gameManager.GetInventoryController().GetActiveCell().ExtractItem(true);
                flame.SetActive(true);
                Fire();
                GetComponent<PickedItem>().enabled = true;
            }
        }
    }

    public void Fire()
    {
        // Rocks the flame to 5 degrees over 1 s, then to -5 over 1 s, and calls itself from the
        // last callback, so the sway never ends.
        LeanTween.rotateZ(flame, 5, 1).setOnComplete(()=> 
        {
            LeanTween.rotateZ(flame, -5, 1).setOnComplete(()=> 
            {
                Fire();
            });
        });
    }
    #endregion
    
}
