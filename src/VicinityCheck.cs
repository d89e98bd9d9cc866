/*
 * Moves this object along the iTweenPath found under pathGameObj, adding speed to percentage every
 * frame and turning to face a point 0.05 further along. Percentage wraps to 0 once it reaches 1.
 */
using UnityEngine;

public class VicinityCheck : MonoBehaviour {
    public float speed = 0.003f;
    private iTweenPath path;
    public float percentage;
    private bool istween = false;
    private bool isStopTween = false;
    public GameObject pathGameObj;

    // Use this for initialization
    void Start () {
        // Takes the first iTweenPath on pathGameObj or its children; Update then resolves the
        // points by that component's name each frame.
        path = pathGameObj.GetComponentInChildren<iTweenPath>();
    }

    // Update is called once per frame
    void Update () {
        istween = true;
        percentage = percentage + speed;
        iTween.PutOnPath(this.gameObject, iTweenPath.GetPath(path.name), percentage);
        transform.LookAt(iTween.PointOnPath(iTweenPath.GetPath(path.name), percentage + 0.05f));
        if (percentage >= 1)
        {
            percentage = 0;
        }
    }

    void stopTweenState(bool tweenState)
    {
        isStopTween = tweenState;
    }


}
