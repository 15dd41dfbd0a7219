/*
 * A gate that subtracts its value from the player's number and passes only if the result stays at
 * or above the threshold.
 */
using UnityEngine;

public class SubtractObstacle : AbstractObstacle {
	public int value;
	public int passThreshold;
	public GameObject rallyPoint;
	
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {}

	public override bool canPass(int value) {
		// With value 5 and threshold 1, a player at 7 drops to 2 and passes.
		return value - this.value >= passThreshold;
	}

	public override int modifyValue(int value) {
		return value-this.value;
	}

	public override Vector3 getDestination() {
		return rallyPoint.transform.position;
	}

	public override string getLabel() {
		return "-"+value;
	}

	public override string getMessage() {
		return string.Empty;
	}
}
