/*
 * Shows the player's current number on a text mesh each frame. Also draws the controls hint and a
 * centred box for level complete or game over.
 */
using UnityEngine;

public class PlayerGUI : MonoBehaviour {
	public GameObject player,cam;
	// Use this for initialization
	void Start () {}
	
	// Update is called once per frame
	void Update () {
		GetComponent<TextMesh>().text = player.GetComponent<PlayerControls>().getValue().ToString();
	}
	void OnGUI(){
		GUI.Box (new Rect(0,0,150,50), "Arrow keys to control.\n PgUp/PgDown to zoom.");
		// On an 800-pixel-wide screen, the box's left edge is at (800-390)/2 = 205.
		float boxWidth = 390.0f;
		float boxHeight = 50.0f;
		// This is checked before gameOver because finishing sets both flags.
		if (player.GetComponent<PlayerControls>().levelComplete)
			GUI.Box (new Rect((Screen.width-boxWidth)/2.0f,(Screen.height-boxHeight)/2.0f,boxWidth,boxHeight), "Level completed\nPress enter to proceed to the next level");
		else if (player.GetComponent<PlayerControls>().gameOver)
			GUI.Box (new Rect((Screen.width-boxWidth)/2.0f,(Screen.height-boxHeight)/2.0f,boxWidth,boxHeight), "Game over - You must remain an integer and don't go below 1\nPress space to restart");
	}
}
