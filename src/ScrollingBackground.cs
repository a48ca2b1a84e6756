/*
 * Creates a parallax effect by offsetting two background textures by this object's displacement
 * since Start, divided by a separate rate for each layer.
 */
using UnityEngine;

public class ScrollingBackground : MonoBehaviour {
	
	public GameObject mBackGroundFront;
	public GameObject mBackGroundBack;
	public float mFrontRate;
	public float mBackRate;
	Vector3 mStartPosition;
	
	// Use this for initialization
	void Start () {
		mStartPosition = transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		Vector2 currentPosition, frontOffset, backOffset;
		currentPosition = new Vector2(transform.position.x - mStartPosition.x, transform.position.y - mStartPosition.y);
		// A larger rate scrolls more slowly: moving 10 units with mFrontRate 20 shifts the texture
		// by 0.5, and the negation makes it scroll opposite to the motion.
		frontOffset = new Vector2(currentPosition.x / mFrontRate, currentPosition.y / mFrontRate);
		backOffset = new Vector2(currentPosition.x / mBackRate, currentPosition.y / mBackRate);
		
		mBackGroundFront.renderer.material.SetTextureOffset("_MainTex", -1 * frontOffset);
		mBackGroundBack.renderer.material.SetTextureOffset("_MainTex", -1 * backOffset);
	}
}
