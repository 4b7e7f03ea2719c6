/*
 * Once FadeIN is called, lowers a TextMesh's alpha at intensity per second until it hits zero,
 * then clamps it there and makes the alpha rise again.
 */
using UnityEngine;

public class FadeOutAndDestroy : MonoBehaviour {

	TextMesh target;
	public float intensity = 1.0f;
	Color color;
	bool  isFading;
	void Start () {
		target = GetComponent<TextMesh>();
		color = target.color;
	
	}
	
	// Update is called once per frame
	void Update () {
		if(isFading)
			color.a += offset * intensity * Time.deltaTime;
		if (color.a < 0)
		{
			color.a = 0;
			offset =1f;
		}

		target.color = color;
	}

	public void FadeIN(){
	
		isFading = true;
		color = target.color;

	}
	private float offset=-1;
}
