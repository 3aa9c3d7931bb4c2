using UnityEngine;

public class Door094ClearGraffity : MonoBehaviour
{

    public float timer;
    public bool isBegan;
    private GameManager gameManager;
    public RoomController controller;
    public Door094Cop copController;

    // Use this for initialization
    void Start ()
	{
	    // Alpha starts at 1 and falls by 1 per second for each moving touch, so two fingers clear
	    // twice as fast. Going from 1 to 0.3 takes 0.7 s with one finger.
	    timer = 1f;
	    gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();
	}

    public void OnDownButton()
    {
        if (gameManager.GetDoorState() == GameManager.DoorState.Closed)
        {
            PickedItem rag = gameManager.GetInventoryController().GetActiveItem();

            if (rag != null && rag.gameObject.name.Equals("Rag"))
            {
                isBegan = true;
            }
        }
    }
	// Update is called once per frame
	void Update () {

        if (isBegan)
        {
            gameObject.GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, timer);
            foreach (Touch touch in Input.touches)
            {
                if (touch.phase == TouchPhase.Moved)
                {
                    timer -= 1f * Time.deltaTime;
                }
                else if (touch.phase == TouchPhase.Ended)
                {
                    // Lifting a finger stops rubbing until the next press, but timer keeps its
                    // value.
                    isBegan = false;
                }
            }
            if (timer <= 0.3f)
            {
                isBegan = false;
                GetComponent<Collider>().enabled = false;
                controller.tutorialAnimator.SetInteger("State", 0);
                AudioSource.PlayClipAtPoint(gameManager.sndMagic, Camera.main.transform.position);
                LeanTween.alpha(gameObject, 0, 0.3f).setOnComplete(delegate
                {
                    // Deactivation comes before CheckGraffity because Door094Cop reads each
                    // graffiti's activeSelf to judge progress.
                    gameObject.SetActive(false);
                    copController.CheckGraffity();
                });
                // Disabling stops Update, so this finishing block runs once.
                enabled = false;
            }
        }
    }
}
