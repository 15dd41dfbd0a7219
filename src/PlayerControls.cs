/*
 * Moves the player with the arrow keys and handles gates. Entering a gate judges the current
 * number, applies the gate's change, and glides the player to the gate's rally point before
 * control returns.
 */
using UnityEngine;

public class PlayerControls : MonoBehaviour {
	public int nextLevel;
	public float movementSpeed;
	public float boost;
	public int value;
	public bool gameOver, levelComplete;
	private bool autoTravel;
	private Vector3 destination;
	// Use this for initialization
	void Start () {
		levelComplete = false;
		autoTravel = false;
		gameOver = false;
		// This replaces any speed set in the scene.
		movementSpeed = 100.0f;
	}
	
	// Update is called once per frame
	void Update () {
		// Any number of zero or below ends the game, whatever set it.
		if (value <= 0)
			gameOver = true;
		if (levelComplete && Input.GetKey(KeyCode.Return))
			Application.LoadLevel(nextLevel);
		if (Input.GetKey(KeyCode.Space))
			Application.LoadLevel(Application.loadedLevel);	

		CharacterController controller = GetComponent<CharacterController>();
		float movement = movementSpeed*Time.deltaTime;
		if (!autoTravel && !gameOver) {
			if (Input.GetKey(KeyCode.UpArrow))
				controller.Move(new Vector3(0f, 0f, movement));
			if (Input.GetKey(KeyCode.DownArrow))
				controller.Move(new Vector3(0f, 0f, -1f * movement));
			if (Input.GetKey(KeyCode.LeftArrow))
				controller.Move(new Vector3( -1f * movement, 0f, 0f));
			if (Input.GetKey(KeyCode.RightArrow))
				controller.Move(new Vector3(movement, 0f, 0f));
		}
		else if (autoTravel) {
			// Gliding continues even after game over. Arrival ignores height and counts once the
			// player is within 1.4 units on both x and z.
			if (isCloseEnough(transform.position,destination)){
				autoTravel = false;
			}
			else{
				// Each frame covers a fifth of the remaining distance.
				transform.position = Vector3.Lerp(transform.position,destination,0.2f);
			}
		}
	}
	void OnTriggerEnter(Collider other){
		// Finishing also sets gameOver, which stops manual movement.
		if(other.gameObject.tag == "Finish" && getValue().Equals(1)) {
			levelComplete = true;
			gameOver = true;
		}else if(!autoTravel){
			// Triggers entered during a glide are ignored.
			AbstractObstacle obstacle = other.gameObject.GetComponent<AbstractObstacle>();
			if (obstacle){
				// The gate judges the number before changing it. With a divide-by-3 gate, 6 passes
				// and becomes 2, but 7 ends the game and still becomes 2.
				gameOver = !obstacle.canPass(value);
				value = obstacle.modifyValue(value);
				destination = obstacle.getDestination();
				autoTravel = true;
			}
		}
	}
	bool isCloseEnough(Vector3 from,Vector3 to){
		Vector3 diff = to - from;
		return (Mathf.Abs(diff.x) < 1.4f) && (Mathf.Abs(diff.z) < 1.4f);
	}
	public int getValue(){
		return value;
	}
}
