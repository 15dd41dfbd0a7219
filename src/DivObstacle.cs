/*
 * A gate that lets the player's number through only when it divides evenly by the gate's value,
 * and then divides it by that value.
 */
using UnityEngine;

public class DivObstacle : AbstractObstacle {
	public int value;
	public int passThreshold;
	public GameObject rallyPoint;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	public override bool canPass(int value) {
		return value%(this.value) == 0;
	}

	public override int modifyValue(int value) {
		// Integer division drops the remainder, so 7/3 gives 2.
		return value/this.value;
	}

	public override Vector3 getDestination() {
		return rallyPoint.transform.position;
	}

	public override string getLabel() {
		return "n/"+value;
	}

	public override string getMessage() {
		return string.Empty;
	}
}
