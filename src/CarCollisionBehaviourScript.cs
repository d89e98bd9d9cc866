/*
 * Holds a coin balance in PlayerPrefs that starts at 1000 each time this object starts and drops
 * by 50 on each collision with anything not tagged NotCollide. Once the balance reaches zero
 * outside level 0, it freezes the game and shows the game-over screen.
 */
using UnityEngine;

public class CarCollisionBehaviourScript : MonoBehaviour {

	public TextMesh Coin;
	public GameObject CollisionAudio;
	public GameObject GameOver;
	public GameObject steering;
	public GameObject cameraBtn;
	public GameObject gearBox;
	public GameObject googleAnalytics;


	void Start () {

		PlayerPrefs.SetInt("Coin", 1000);
		
	}
	void Update()
	{
		Coin.text = "" + PlayerPrefs.GetInt("Coin");
		// The activeSelf check makes the game-over steps run once rather than every frame. For
		// example, 1000 / 50 means the twentieth hit brings the balance to 0.
		if (PlayerPrefs.GetInt ("Coin") <= 0 && PlayerPrefs.GetInt ("CurrentLevel") != 0 && !GameOver.activeSelf) {

			Time.timeScale = 0;
			GameOver.SetActive(true);
			steering.SetActive(false);
			cameraBtn.SetActive(false);
			gearBox.SetActive(false);
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
			 						
		
		}
	}
	void OnCollisionEnter(Collision collision) 
	{
		if(collision.gameObject.tag != "NotCollide")
		{
			CollisionAudio.SetActive (false);
			// Turning the audio object off and on again lets a sound that plays on enable restart
			// on every hit.
			CollisionAudio.SetActive (true);

			Debug.Log (collision.gameObject.name);

			PlayerPrefs.SetInt ("Coin", PlayerPrefs.GetInt ("Coin") - 50);
		}
	}
}
