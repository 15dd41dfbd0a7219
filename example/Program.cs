// The editor's part: builds the level in code and runs frames from typed lines `KEY FRAMES` (a
// KeyCode name, or - for no key), printing what the player sees after each line.
using System;
using System.Linq;
using UnityEngine;

public static class Program {
	/// <summary>
	/// Runs one frame to build the level, then plays one stdin line at a time and prints its
	/// report, until the input ends.
	/// </summary>
	public static void Main() {
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			Console.Write(Play(line));
	}

	/// <summary>
	/// LoadLevel only queues the index, so the level is built at the end of this RunFrame. The
	/// scene is cleared first, then Build runs, and the new scripts' Start runs on the next frame.
	/// </summary>
	public static void Start() {
		Input.held.Clear();
		Application.levelLoader = Build;
		Application.LoadLevel(0);
		Application.RunFrame();
	}

	/// <summary>
	/// The key stays held for every frame of the line and is released at the next line. An unknown
	/// key name or a missing count throws. A count of 0 runs no frames but still reports. The boxes
	/// come from the last frame run.
	/// </summary>
	public static string Play(string line) {
		string[] words = line.Split(' ');
		Input.held.Clear();
		if (words[0] != "-")
			Input.held.Add(Enum.Parse<KeyCode>(words[0]));
		for (int i = int.Parse(words[1]); i > 0; i--)
			Application.RunFrame();
		GameObject[] scene = GameObject.scene.ToArray();
		return "level " + Application.loadedLevel
			+ " player " + Show(scene.First(g => g.GetComponent<PlayerControls>()))
			+ " camera " + Show(scene.First(g => g.GetComponent<Camera>()))
			+ " texts " + string.Join(" ", scene.Select(g => g.GetComponent<TextMesh>()).Where(t => t).Select(t => t.text))
			+ string.Concat(GUI.drawn.Select(box => "\nbox: " + box.Replace('\n', ' '))) + "\n";
	}

	/// <summary>
	/// Prints one decimal per axis, for example "(30.0, 0.0, 0.0)".
	/// </summary>
	static string Show(GameObject g) {
		Vector3 p = g.transform.position;
		return string.Format("({0:F1}, {1:F1}, {2:F1})", p.x, p.y, p.z);
	}

	/// <summary>
	/// Every level has the same layout, and level only sets nextLevel. Trigger boxes are 20 wide in
	/// x, so the gates at x=0 span -10..10 and the side gate spans 20..40.
	/// </summary>
	static void Build(int level) {
		GameObject player = new GameObject();
		player.AddComponent<CharacterController>();
		PlayerControls controls = player.AddComponent<PlayerControls>();
		controls.value = 6;
		controls.nextLevel = level + 1;
		Camera camera = Place(0, 150, 0).AddComponent<Camera>();
		camera.gameplayHeight = 150;
		camera.follow = player;
		PlayerGUI gui = Text(0, 0).AddComponent<PlayerGUI>();
		gui.player = player;
		gui.cam = camera.gameObject;
		SubtractObstacle subtract = Gate(0, 20).AddComponent<SubtractObstacle>();
		subtract.value = 3;
		subtract.passThreshold = 1;
		subtract.rallyPoint = Place(0, 0, 30);
		DivObstacle divide = Gate(0, 50).AddComponent<DivObstacle>();
		divide.value = 3;
		divide.rallyPoint = Place(0, 0, 60);
		DivObstacle side = Gate(30, 20).AddComponent<DivObstacle>();
		side.value = 4;
		side.rallyPoint = Place(30, 0, 30);
		Trigger(0, 80).tag = "Finish";
	}

	/// <summary>
	/// The label sits at the same x and z as the gate's trigger, raised to y=5.
	/// </summary>
	static GameObject Gate(float x, float z) {
		GameObject gate = Trigger(x, z);
		Text(x, z).AddComponent<GateGUI>().obstacle = gate;
		return gate;
	}

	/// <summary>
	/// Touch checks half the size on each axis, so a point counts as inside within 10 in x, 5 in y
	/// and 1 in z of the centre.
	/// </summary>
	static GameObject Trigger(float x, float z) {
		GameObject trigger = Place(x, 0, z);
		trigger.AddComponent<Collider>().size = new Vector3(20, 10, 2);
		return trigger;
	}

	static GameObject Text(float x, float z) {
		GameObject text = Place(x, 5, z);
		text.AddComponent<TextMesh>();
		return text;
	}

	/// <summary>
	/// The GameObject constructor adds itself to GameObject.scene, so creating the object is enough
	/// to place it in the level.
	/// </summary>
	static GameObject Place(float x, float y, float z) {
		GameObject g = new GameObject();
		g.transform.position = new Vector3(x, y, z);
		return g;
	}
}
