using UnityEngine;

public class UV : MonoBehaviour {
	public float scrollSpeed = 5f;
	public float countX = 4;
	public float countY = 4;

	private float offsetX;
	private float offsetY;
	// 一个Tick的基本时间量
	private const float FTime = 1.0f;
	// 临时计算用的Tick
	private float tempTime = FTime;
	// 映射在屏幕上单个小单位贴图的UV大小
	private Vector2 singleTexSize;
	private Material myMat;

	// Use this for initialization
	void Start () {
		myMat = GetComponent<Renderer>().material;
		if (myMat == null) {
			return ;
		}
		// With countX = 4, each frame covers 0.25 of the texture width.
		singleTexSize = new Vector2(1 / countX, 1 / countY);
		GetComponent<Renderer>().material.mainTextureScale = singleTexSize;
		// (0.0f, 1.0f) 向量对应左上角UV坐标
		offsetX = 0f;
		// Starting at 1 - 0.25 = 0.75 selects the top row, since UV y grows upward.
		offsetY = 1 - singleTexSize.y;
		myMat.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
	}

	public void ReStart() {
		myMat = GetComponent<Renderer>().material;
		if (myMat == null) {
			return ;
		}
		offsetX = 0f;
		offsetY = 1f - singleTexSize.y;
		tempTime = FTime;

		myMat.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
	}

	// Update is called once per frame
	void Update () {
		if (!this.enabled || myMat == null) {
			return ;
		}
		// At scrollSpeed 5, a frame advances about every 0.2 seconds.
		tempTime -= Time.deltaTime * scrollSpeed;
		if (tempTime < 0) {
			tempTime = FTime;
			offsetX += singleTexSize.x;
			// Compared against 0.99 rather than 1 so float error after repeated adds still wraps
			// at the row end.
			if (offsetX > 0.99f) {
				offsetX = 0;
				// 如果偏移超过Y方向图片的个数，从头开始
				offsetY -= singleTexSize.y;
				// A -0.01 margin keeps the bottom row at offset near zero from being skipped.
				if (offsetY < -0.01f) {
					// 1f对应原图左上角坐标
					offsetY = 1f - singleTexSize.y;
				}
			}
			myMat.SetTextureOffset("_MainTex", new Vector2(offsetX, offsetY));
		}	
	}
}
