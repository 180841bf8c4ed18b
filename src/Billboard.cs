using UnityEngine;

public class Billboard : MonoBehaviour {
	// Update is called once per frame
	void Update () {
		if (Camera.main == null) {
			return ;
		}
		// Only the vertical difference is kept, so the look target sits level with the camera's
		// height above this object.
		var v = Camera.main.transform.position - this.transform.position;
		v.x = v.z = 0.0f;
		// Looking at position minus that offset makes the object face straight up or down, not
		// toward the camera.
		transform.LookAt(Camera.main.transform.position - v);
	}
}
