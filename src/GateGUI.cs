using UnityEngine;

public class GateGUI : MonoBehaviour {
	public string label;
	public GameObject obstacle;
	// Use this for initialization
	void Start () {
		label = obstacle.GetComponent<AbstractObstacle>().getLabel();
	}
	
	// Update is called once per frame
	void Update () {
		// Rewritten every frame, so label changes show without extra calls.
		GetComponent<TextMesh>().text = label;
	}
}
