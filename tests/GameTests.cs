/*
 * Each test drives Program's level through Program.Start and Program.Play, then reads state back
 * from GameObject.scene and GUI.drawn. Start clears the scene and rebuilds level 0, so no test
 * depends on another's positions. The frame counts assume that 18 frames of RightArrow move the
 * player 30 units, which is 100 units per second at deltaTime 1/60.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static, as Unity's is, so every test that drives frames stays in this class.
public class GameTests {
	static T Find<T>() where T : Component {
		return GameObject.scene.Select(g => g.GetComponent<T>()).First(c => c);
	}

	static PlayerControls Player() {
		return Find<PlayerControls>();
	}

	static bool Drawn(string box) {
		return GUI.drawn.Any(text => text.StartsWith(box));
	}

	[Fact]
	public void ArrowKeysSteerUntilTheGameIsOver() {
		Program.Start();
		// Reaches x=30, the centre of the side gate.
		Program.Play("RightArrow 18");
		Assert.Equal(30f, Player().transform.position.x, 3);
		// Twelve frames reach z=20, which is inside the side gate's box. The test expects that
		// gate to end the game and the left arrow to move nothing afterwards.
		Program.Play("UpArrow 12");
		Program.Play("LeftArrow 30");
		Assert.True(Player().gameOver);
		Assert.Equal(30f, Player().transform.position.x, 3);
	}

	[Fact]
	public void SubtractGateTakesItsValueAndCarriesThePlayer() {
		Program.Start();
		Program.Play("UpArrow 12");
		// The player is inside the subtract gate here. The x position stays 0 because the test
		// expects the player to be carried toward the rally point at z=30.
		Program.Play("RightArrow 10");
		Assert.Equal(3, Player().value);
		Assert.False(Player().gameOver);
		Assert.Equal(0f, Player().transform.position.x);
		Assert.InRange(Player().transform.position.z, 28.6f, 30f);
	}

	[Fact]
	public void DivideGateThenFinishCompletesTheLevel() {
		Program.Start();
		Program.Play("UpArrow 100");
		Assert.Equal(1, Player().value);
		Assert.True(Player().levelComplete);
		Assert.True(Drawn("Level completed"));
		// Return loads nextLevel, which Build set to 0+1.
		Program.Play("Return 1");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void FailedGateEndsTheGameAndSpaceRestarts() {
		Program.Start();
		Application.LoadLevel(1);
		// This frame builds the level queued by LoadLevel(1).
		Program.Play("- 1");
		Program.Play("RightArrow 18");
		Program.Play("UpArrow 12");
		Assert.True(Player().gameOver);
		Assert.True(Drawn("Game over"));
		Program.Play("Space 1");
		// The frame after Space rebuilds level 1, so the value is back to 6.
		Program.Play("- 1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(6, Player().value);
		Assert.False(Player().gameOver);
	}

	[Fact]
	public void FinishWithAnotherValueDoesNothing() {
		Program.Start();
		// At x=-20 the player misses every gate, whose boxes span -10..10 and 20..40. Forty-eight
		// frames up then reach z=80, inside the Finish box, with the value still 6.
		Program.Play("LeftArrow 12");
		Program.Play("UpArrow 48");
		Program.Play("RightArrow 12");
		Assert.Equal(6, Player().value);
		Assert.False(Player().levelComplete);
		Assert.False(Player().gameOver);
	}

	[Fact]
	public void CameraFollowsAndHoldsItsHeight() {
		Program.Start();
		Program.Play("RightArrow 60");
		Program.Play("PageUp 200");
		Camera cam = Find<Camera>();
		Assert.Equal(100f, cam.transform.position.x, 1);
		Assert.Equal(270f, cam.gameplayHeight);
		Program.Play("PageDown 300");
		Assert.Equal(80f, cam.gameplayHeight);
		Assert.Equal(80f, cam.transform.position.y, 1);
	}

	[Fact]
	public void LabelsShowTheValueAndTheGates() {
		Program.Start();
		Program.Play("UpArrow 13");
		// The labels follow scene order: the player's, then the subtract, divide and side gates'.
		Assert.Equal(new[] { "3", "-3", "n/3", "n/4" }, GameObject.scene.Select(g => g.GetComponent<TextMesh>()).Where(t => t).Select(t => t.text));
		Assert.True(Drawn("Arrow keys to control."));
	}

	[Fact]
	public void GateAndValueRules() {
		Program.Start();
		SubtractObstacle subtract = Find<SubtractObstacle>();
		// With a value of 3 and a passThreshold of 1, a value of 3 is expected to fail and 4 to
		// pass.
		Assert.False(subtract.canPass(3));
		Assert.True(subtract.canPass(4));
		Player().value = 0;
		Program.Play("- 1");
		Assert.True(Player().gameOver);
	}
}
