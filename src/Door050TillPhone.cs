using UnityEngine;

/// <summary>
/// Phone in room 50. Shaking the device long enough moves the receiver aside.
/// </summary>
public class Door050TillPhone : MonoBehaviour {

	//Подключение скрипта GameManager и контроллеров
	private GameManager gameManager;
	private float elapsedTime = 0f;
	private float elapsedResetTime = 0f;
    	private Vector3 currentAcceleration = Vector3.zero;
    	float timeToShake = 1.5f; //время действия
	public RoomController controller;
	private bool isUsed;

    	void Start ()
	{
		// The reading at start is the reference. Later readings are compared with it, not with the
		// previous frame.
		currentAcceleration = Input.acceleration;
                
    	//При запуске сцены...
        	//При старте любой сцены, мы должны получить доступ
        	//к главному менеджеру игры (Тэг "GameManager")
        	gameManager = GameObject.FindGameObjectWithTag("GameManager").GetComponent<GameManager>();

    	}
    	void Update () 
	{	

	// Shaking counts only while room 50 is the active room.
	if (gameManager.GetActiveRoomId() == 50)
	{
        // The angle in degrees between the start reading and the current one. Anything above 25
        // counts as shaking.
        float deviceAngle = Vector3.Angle(currentAcceleration, Input.acceleration);
        if (currentAcceleration.Equals(Input.acceleration))
			deviceAngle = 0;

        // Тут можно уменьшить/увеличить чувствительность тряски
        if (deviceAngle > 25)
        {
            elapsedResetTime = 0f;
            elapsedTime += Time.deltaTime;
            // For example, a tilt past 25 degrees kept for more than 1.5 s fires, while a calm
            // spell longer than 0.5 s clears both timers.
            if (elapsedTime > timeToShake)
            {
                // Тряска сработала или была продолжительна
                    if (!isUsed)
			{
				// isUsed limits ShowRag to one call, because Update keeps running until the
				// receiver tween ends.
				isUsed = true;
				ShowRag();
			}
            }
        }
        else
        {
            elapsedResetTime += Time.deltaTime;
            if (elapsedResetTime > 0.5f)
            {
                // В течении половины секунды тряска не началась, поэтому можно сбросить timers.
                elapsedTime = 0f;
                elapsedResetTime = 0f;
            }
        }
	}
    }

	public void ShowRag()
	{
	//сдвигаем трубку и поворачиваем её
        controller.tutorialAnimator.SetInteger("State", 0);
		AudioSource.PlayClipAtPoint(gameManager.sndPushToInventory, Camera.main.transform.position);
		LeanTween.moveLocal(gameObject, new Vector2(-0.7f, 1.85f), 0.8f).setOnComplete(() =>
		{
			AudioSource.PlayClipAtPoint(gameManager.sndClick, Camera.main.transform.position);
			LeanTween.rotateZ(gameObject, 0, 0.3f);
			controller.tutorialAnimator.SetInteger("State", 2);
			enabled = false;
		});
	}

}
