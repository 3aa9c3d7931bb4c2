/*
 * Bobs this object forever between local heights 0.32 and 0.28, taking two seconds each way, by
 * starting the next tween from each completion callback.
 */
using UnityEngine;

public class Door054Gin : MonoBehaviour {

	void Start () {

        MoveGin();
	}

    void MoveGin()
    {
        LeanTween.moveLocalY(gameObject, 0.32f, 2f).setOnComplete(() =>
         {
             LeanTween.moveLocalY(gameObject, 0.28f, 2f).setOnComplete(() => { Repeat(); });
         });
    }

    void Repeat()
    {
        MoveGin();
    }
}
