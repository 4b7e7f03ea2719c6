using UnityEngine;

public class FadeInSprite : MonoBehaviour {

	private float alpha;
	private tk2dSprite sprite;

	// Use this for initialization
	void Start () {
		this.sprite = this.GetComponent<tk2dSprite> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Alpha rises by 1 per second from 0 and stops once it passes 1.
		if (this.alpha > 1) {
			return;
		}
		this.alpha += Time.deltaTime;;
		Color color = this.sprite.color;
		color.a = this.alpha;
		this.sprite.color = color;
	
	}
}
