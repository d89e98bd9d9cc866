// Small replacement for the iTween library, written from its callers in src/: only the path members they use.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class iTween {
	public static Vector3 PointOnPath(Transform[] path, float percent) => PointOnPath(path.Select(t => t.position).ToArray(), percent);
	/// <summary>
	/// Walks straight segments by distance; iTween itself follows a curved spline through the
	/// nodes.
	/// </summary>
	public static Vector3 PointOnPath(Vector3[] path, float percent) {
		float left = Math.Clamp(percent, 0f, 1f) * Enumerable.Range(1, path.Length - 1).Sum(i => Vector3.Distance(path[i - 1], path[i]));
		for (int i = 1; i < path.Length; i++) {
			float length = Vector3.Distance(path[i - 1], path[i]);
			if (length > 0 && left <= length) return Vector3.Lerp(path[i - 1], path[i], left / length);
			left -= length;
		}
		return path[path.Length - 1];
	}
	public static void PutOnPath(GameObject target, Transform[] path, float percent) => target.transform.position = PointOnPath(path, percent);
	public static void PutOnPath(GameObject target, Vector3[] path, float percent) => target.transform.position = PointOnPath(path, percent);
}

public class iTweenPath : MonoBehaviour {
	public List<Vector3> nodes = new List<Vector3>();
	public static Vector3[] GetPath(string requestedName) => GameObject.Find(requestedName).GetComponent<iTweenPath>().nodes.ToArray();
}
