using UnityEngine;

public class Door092Lever : MonoBehaviour
{
    public GameObject _light;
    public GameObject black;
    private GameManager gameManager;

    void Start()
    {
        gameManager = GameManager.Instance;
    }

    public void ClickLever()
    {
        AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);

        // Disabling the collider at once keeps a second click from starting another tween.
        // Door092Light reads this collider to tell that the lever has been pulled.
        GetComponent<Collider>().enabled = false;
        LeanTween.rotateZ(gameObject, 90, 0.2f).setOnComplete(delegate
        {
            LeanTween.alpha(_light, 0, 0.2f);
            LeanTween.alpha(black, 0.8f, 0.2f);
            enabled = false;
        });
    }

}
