/*
 * Keeps the camera above the followed object at a height the player can adjust, easing toward that
 * point each frame instead of snapping to it.
 */
using UnityEngine;

public class Camera : MonoBehaviour {
	public float gameplayHeight;
	public GameObject follow;
	private float MAX_H = 270.0f;
	private float MIN_H = 80.0f;
	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKey(KeyCode.PageDown)){
			// While a key is held, the height changes by one unit per frame and stays within 80 to
			// 270.
			gameplayHeight = Mathf.Max(MIN_H,gameplayHeight-1.0f);
		}
		if (Input.GetKey(KeyCode.PageUp)){
			gameplayHeight = Mathf.Min(MAX_H,gameplayHeight+1.0f);
		}
		Vector3 target = new Vector3(follow.transform.position.x,gameplayHeight,follow.transform.position.z);
		transform.position = Vector3.Lerp(transform.position,target,0.1f);
	}
}
