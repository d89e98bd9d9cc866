/*
 * Runs a pick-up and drop-off mission with a countdown. Entering a trigger only sets a flag, and
 * the next Update does the work. That Update reads the time limit and the pick progress from
 * PlayerPrefs, then calls ShowToast for the trigger named by collidername. A Pick trigger stores
 * its progress in PlayerPrefs and starts the countdown. A Drop trigger that comes after a pick
 * stops the timer, and one second later HideToast finishes the level. It banks the coins and
 * unlocks the next level. If the countdown reaches 00:00 first, the game pauses and the game-over
 * screen appears.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {
	
	public string collidername;
	bool enterCollider = false;


	public GameObject PickPoint;
	public SpriteRenderer[] point;
	public Sprite missionDone;
	public GameObject MidPoint;
	public GameObject DropPoint;
	public Transform Vehicle;
	public GameObject pickToast;
	public GameObject midToast;
	public GameObject dropToast;
	public GameObject refillToast;
	public GameObject unloadToast;
	public TextMesh TimerText;
	public GameObject GameComplete;
	public GameObject GameOver;

	bool startcounter;
	int CountSeconds = 0;
	float initialTime;
	float restSeconds;
	int roundedRestSeconds;
	int seconds;
	int minutes;
	string textTimeString;

	bool check_pick = false;
	bool check_mid = false;

	public GameObject steering;
	public GameObject gearBox;
	public GameObject pauseButton;
	public GameObject cameraButton;


	
	void Start () {

		check_pick = false;
		check_mid = true;
		PlayerPrefs.SetInt("check_pick",0);

	}

	void Update () {
		if (enterCollider == true) 
		{
			float dis = Vector3.Distance(Vehicle.position, transform.position);
		
		
			// Clearing the flag first means each trigger entry is handled in only one frame.
			enterCollider = false;

			// The mission length in seconds is read fresh from PlayerPrefs each time a trigger is
			// entered.
			CountSeconds = PlayerPrefs.GetInt("Timer");
			print (CountSeconds);
		
			if(PlayerPrefs.GetInt("check_pick") == 1)
			{
				check_pick = true;
			}

			if(PlayerPrefs.GetInt("Mid") == 1){
				check_mid = false;
			}


			print ("in update");
			
			ShowToast ();

		} 	
		// Until the countdown starts, initialTime keeps following the clock, so elapsed time is
		// zero at the moment Pick sets startcounter.
		if(startcounter == false){
			initialTime = Time.time;
		}else{
			float t = Time.time - initialTime;
			
			restSeconds = CountSeconds - t;
			// Rounding up keeps the display from showing zero early. For example, 90 seconds minus
			// 0.4 elapsed gives 89.6, which rounds to 90 and shows 01:30.
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);	
			 seconds = roundedRestSeconds % 60;
			 minutes = roundedRestSeconds / 60;
			textTimeString = string.Format("{0:00}:{1:00}", minutes, seconds);
			
			TimerText.text = textTimeString;
			
			// Once restSeconds falls to 0 or below, its ceiling is 0 or negative, so minutes and
			// seconds are both at most 0.
			if(minutes <= 0 && seconds <= 0){
				Time.timeScale = 0.0f;
				startcounter = false;
				GameOver.SetActive(true);
				HideItemsOnLevelEnd();
				GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");
			}
			
		}
	}
	
	void OnTriggerEnter(Collider other){
		enterCollider = true;
		Debug.Log ("Enter Collider: " + other);
	}
	void OnTriggerStay(Collider other){
		
		
	}

	
	void onTriggerExit(Collider other){
		Debug.Log ("Exit Collider: " + other);
		
	}
	void ShowToast (){


		if (string.Compare (collidername, "Drop") == 0) {


			Debug.Log ("CollisionDetection: Drop");

			Debug.Log("CollisionDetection: Drop check_pick: " + check_pick);
			Debug.Log("CollisionDetection: Drop check_mid:"+ check_mid);

			// The drop only counts after a pick has been recorded and check_mid is still true.
			if (check_pick && check_mid){
			
				PickPoint.SetActive(false);

				TimerText.active = false;
				startcounter = false;
				dropToast.SetActive(true);

				point[0].sprite = missionDone;
				point[1].sprite = missionDone;
				point[2].sprite = missionDone;
				point[3].sprite = missionDone;

			}				
					
		}
			
		if (string.Compare (collidername, "Pick") == 0) {
			PlayerPrefs.SetInt("check_pick", 1);
			pickToast.SetActive(true);
			startcounter = true;
		}
		// HideToast runs one second later. It checks the same collidername and flags again to
		// decide which toast to close.
		Invoke ("HideToast", 1f);
		
	}
	
	void HideToast(){

		if (string.Compare (collidername, "Pick") == 0) {
			pickToast.SetActive (false);
		}
		if (string.Compare (collidername, "Drop") == 0 && check_pick && check_mid) {
			dropToast.SetActive (false);
			Time.timeScale = 0.0f;
			GameComplete.SetActive (true);
	
			HideItemsOnLevelEnd();
			GameObject.Find("UnityAds").SendMessage("ShowUnityVideo");


			print("StaticVariables.UnlockedLevel" + StaticVariables.UnlockedLevel);
			print(" StaticVariables.CurrentLevel" + StaticVariables.CurrentLevel );
			print("StaticVariables.CurrentMap" + StaticVariables.CurrentMap);
			PlayerPrefs.SetInt("check_pick",0);

		
			// The coins left at the end of the level are added to the running total.
			PlayerPrefs.SetInt("TotalCoin", PlayerPrefs.GetInt("TotalCoin") + PlayerPrefs.GetInt("Coin"));
			// Map 2 level numbers sit 10 below the unlocked count. For example, UnlockedLevel 13
			// with CurrentLevel 3 unlocks level 14.
			if (StaticVariables.CurrentMap == 2 && StaticVariables.UnlockedLevel > 10)
            {

                print("in level 2");
                if (StaticVariables.UnlockedLevel - 10 == StaticVariables.CurrentLevel)
                {
                    StaticVariables.UnlockedLevel++;
                    print("value is " + StaticVariables.UnlockedLevel);
                    PlayerPrefs.SetInt("UnlockedLevel", StaticVariables.UnlockedLevel);
                }
            }
		    else if (StaticVariables.UnlockedLevel == StaticVariables.CurrentLevel) {

			StaticVariables.UnlockedLevel++;
			PlayerPrefs.SetInt("UnlockedLevel", StaticVariables.UnlockedLevel);


			}



		}
		
	}
	void Hide(){
		unloadToast.SetActive (false);
		refillToast.SetActive (false);
		
	}

	void HideItemsOnLevelEnd()
	{
		steering.SetActive(false);
		gearBox.SetActive(false);
		pauseButton.SetActive(false);
		cameraButton.SetActive(false);

		GameObject truck = GameObject.Find("Truck");

		// Vector3.Lerp clamps 1.5 to 1, so this returns Vector3.zero and the truck stops.
		truck.GetComponent<Rigidbody>().velocity = Vector3.Lerp (truck.transform.position, Vector3.zero, 1.5f);
			
	}
		

}
