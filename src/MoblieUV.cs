using UnityEngine;

public class MoblieUV : MonoBehaviour {

	public AnimationCurve UV_X;
	Renderer rn;
	private float offsetX;
	private float offsetY;
	void Start () {
		rn = GetComponent<Renderer>();
	}
	void Update () {
		if ( rn != null && UV_X != null ) {
			// Unscaled time drives the curve, so pausing timeScale does not stop it; the y offset
			// always stays zero.
			rn.material.SetTextureOffset("_MainTex", new Vector2(UV_X.Evaluate(Time.realtimeSinceStartup), offsetY));
		}
	}
}
