/*
 * Keeps this object across scene loads and sets up ads when it starts; ShowUnityVideo runs a
 * coroutine that shows an ad once one is ready.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Advertisements;

public class UnityAdsSample : MonoBehaviour {

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(this.gameObject);
        Advertisement.Initialize("YOUR_GAME_ID", false);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void ShowUnityVideo()
    {
        StartCoroutine(ShowAdWhenReady());
    }

    IEnumerator ShowAdWhenReady()
    {
        // Checks once per frame, so the wait never blocks the game.
        while (!Advertisement.isReady(null))
        {
            yield return null;
        }

        Advertisement.Show();
    }
}
