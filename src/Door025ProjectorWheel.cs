/*
 * Spins the wheel one full turn every 4 s, in two 180-degree tweens, with no end. Before each new
 * turn the rotation is reset to identity, so every turn starts again from zero.
 */
using UnityEngine;

public class Door025ProjectorWheel : MonoBehaviour
{

    #region Methods
    public void RotateWheel()
    {
        LeanTween.rotateZ(gameObject, 180, 2).setOnComplete(()=> 
        {
            LeanTween.rotateZ(gameObject, 360, 2).setOnComplete(()=> 
            {
                gameObject.transform.localRotation = Quaternion.identity;
                RotateWheel();
            });
        });
        
    }
    #endregion
    
}
