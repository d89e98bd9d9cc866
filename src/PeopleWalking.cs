/*
 * Walks this object around a loop built from every object carrying the tag in tagList, sorted by
 * name. Start turns those objects into the ordered path points, then Update advances percentage by
 * speed each frame and faces a point slightly ahead.
 */
using UnityEngine;
using System.Linq;
using UnityEngine.SceneManagement;
public class PeopleWalking : MonoBehaviour {
	public float speed = 0.003f;
	GameObject[] objs;
	public string tagList;
	internal Transform[] selectedPath;
	public float percentage;
	float journeyLength;

	// Use this for initialization
	void Start () {
		objs = GameObject.FindGameObjectsWithTag (tagList).OrderBy(go=>go.name).ToArray();
		selectedPath = new Transform[objs.Length];
		for(int i = 0; i<objs.Length;i++)
		{
			Debug.Log (objs[i].name);
			selectedPath [i] = objs [i].transform;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (gameObject != null) {
			percentage = percentage + speed;
			iTween.PutOnPath (gameObject, selectedPath, percentage);
			transform.LookAt (iTween.PointOnPath (selectedPath, percentage + 0.05f));
			// Progress restarts at 0 once it reaches 0.99, so the walk loops; at speed 0.003 one
			// lap takes 330 frames.
			if (percentage >= 0.99f) {
				percentage = 0;
			}
		}
	}
	
}
