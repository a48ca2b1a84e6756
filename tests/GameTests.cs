/*
 * Drives the example level through the engine's Frame loop and checks the scripts' visible
 * results: score, HUD labels, goal state and level changes, camera following, patrol order, player
 * movement, checkpoints, the magnet, background scrolling and textures. The constructor reloads
 * level 0 for each test, which clears the scene and rebuilds every object, so each test starts
 * from the same layout but shares static script state. Most tests move the player or send messages
 * directly, then step whole frames with Frames; Visits builds its own small scene instead.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state (instance, player, Application.loadedLevel).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts in level 0, built as the example builds it, and drives the stand-in's frames.
/// </summary>
public class GameTests
{
	readonly PlayerController mController;

	public GameTests()
	{
		// With two levels, the goal test can see level 0 go to 1 and then wrap back to 0.
		Application.levelCount = 2;
		Application.s_LevelLoader = Level.Build;
		Application.LoadLevel(0);
		// Input is static, so keys held at the end of an earlier test would otherwise carry over.
		Input.s_Keys = "";
		mController = PlayerController.playerController;
	}

	static GameObject Find(string name)
	{
		// First throws when no object has the name; with duplicates it returns the earliest built,
		// such as the pickup at x 3.
		return Engine.s_Objects.First(sceneObject => sceneObject.name == name);
	}

	static void Frames(int count, string keys = "")
	{
		Input.s_Keys = keys;
		for(int i = 0; i < count; i++)
			Engine.Frame();
	}

	[Fact]
	public void PlayerTriggerCollectsPickupValue()
	{
		GameObject pickup = Find("Pickup");
		pickup.GetComponent<Collectable>().m_CollectableValue = 2;
		// The overlap is only seen in the next frame's physics step, which sends OnTriggerEnter to
		// both objects.
		PlayerController.player.position = pickup.transform.position;
		Frames(1);
		Assert.Equal(2, CollectableManager.instance.GetScore());
		Assert.DoesNotContain(pickup, Engine.s_Objects);
	}

	[Fact]
	public void PickupIgnoresPlayerSolidColliderAndOtherTriggers()
	{
		GameObject pickup = Find("Pickup");
		// The player's GetComponent<Collider> is the solid box from Box, not the trigger added
		// after it, and the magnet's collider is a trigger on another object; neither may count.
		pickup.SendMessage("OnTriggerEnter", Find("Player").GetComponent<Collider>());
		pickup.SendMessage("OnTriggerEnter", Find("Magnet").GetComponent<Collider>());
		Assert.Equal(0, CollectableManager.instance.GetScore());
		Assert.Contains(pickup, Engine.s_Objects);
	}

	[Fact]
	public void HudDrawsTextureAndCount()
	{
		CollectableManager.instance.AddScore(2);
		Frames(1);
		Assert.Equal(new object[] { CollectableManager.instance.m_MaterialReference.mainTexture, "x 2 / 3" }, GUI.s_Labels);
	}

	[Fact]
	public void OpenGoalLoadsNextLevelAndWrapsAfterLast()
	{
		foreach(int next in new[] { 1, 0 })
		{
			// Set on each pass, since LoadLevel rebuilds the scene and the example shows the score
			// back at 0 after a load.
			CollectableManager.instance.SetScore(3);
			Frames(1);
			Assert.Equal(Goal.GoalState.Open, Goal.instance.mGoalState);
			Assert.Same(Goal.instance.mOpenMaterial, Goal.instance.mRenderer.material);
			PlayerController.player.position = Goal.instance.transform.position;
			Frames(1);
			Assert.Equal(next, Application.loadedLevel);
		}
	}

	[Fact]
	public void GoalOpensOnExactScoreOnlyAndClosedGoalIgnoresPlayer()
	{
		CollectableManager.instance.SetScore(4);
		PlayerController.player.position = Goal.instance.transform.position;
		Frames(1);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(Goal.GoalState.Closed, Goal.instance.mGoalState);
		Assert.Same(Goal.instance.mClosedMaterial, Goal.instance.mRenderer.material);
	}

	[Fact]
	public void CameraFollowsWithHysteresisAndDrawsBothBoxes()
	{
		Transform camera = Level.s_Background.transform;
		// m_MaxX 10 and m_MinX 2: following starts beyond 5 units and stops within 1.
		PlayerController.player.position = new Vector3(4.9f, 0.5f, 0);
		Frames(1);
		Assert.Equal(0, camera.position.x);
		PlayerController.player.position = new Vector3(5.1f, 0.5f, 0);
		Frames(1);
		// Once past 5 units, the camera moves one frame at top player speed, s_MaxPlayerSpeed *
		// 0.02.
		Assert.Equal(PlayerController.s_MaxPlayerSpeed * Time.deltaTime, camera.position.x, 4);
		Frames(40);
		// After 40 more frames it has closed to within 1 unit but stopped no more than one step
		// inside it.
		Assert.InRange(5.1f - camera.position.x, 1 - PlayerController.s_MaxPlayerSpeed * Time.deltaTime, 1);
		camera.gameObject.SendMessage("OnDrawGizmos");
		// A blue box of m_MaxX by m_MaxY, then a red one of m_MinX by m_MinY, both centred on the
		// camera.
		Assert.Equal(new[] { (Color.blue, camera.position, new Vector3(10, 6, 100)), (Color.red, camera.position, new Vector3(2, 2, 100)) }, Gizmos.s_WireCubes);
	}

	/// <summary>
	/// Builds a patrol over nodes (0,0), (2,0) and (2,2) and returns the nodes its Death cube reaches, in order.
	/// </summary>
	static List<int> Visits(PatrolEnemy.PatrolType patrolType, int nodeCount)
	{
		Engine.EndScene();
		GameObject enemy = new GameObject("Enemy");
		PatrolEnemy patrol = enemy.AddComponent<PatrolEnemy>();
		patrol.m_PatrolType = patrolType;
		patrol.m_MoveSpeed = 10;
		// It is built before the nodes and moved to (5, 5) after parenting, far from every node,
		// so no node counts as reached at the start.
		GameObject cube = new GameObject("Cube") { tag = "Death" };
		cube.transform.parent = enemy.transform;
		Vector3[] nodes = { new Vector3(0, 0, 0), new Vector3(2, 0, 0), new Vector3(2, 2, 0) };
		foreach(Vector3 position in nodes.Take(nodeCount))
		{
			GameObject node = new GameObject("Node") { tag = "Node" };
			node.transform.position = position;
			node.transform.parent = enemy.transform;
		}
		cube.transform.position = new Vector3(5, 5, 0);
		List<int> visits = new List<int>();
		for(int i = 0; i < 60; i++)
		{
			Engine.Frame();
			// This is the index of the first node within 0.25; staying near one node over several
			// frames records it once.
			int near = Array.FindIndex(nodes, node => Vector3.Distance(node, cube.transform.position) < 0.25f);
			if(near >= 0 && (visits.Count == 0 || visits[visits.Count - 1] != near))
				visits.Add(near);
		}
		return visits;
	}

	[Fact]
	public void PatrolLoopsOrReversesAndLogsWithFewerThanTwoNodes()
	{
		Assert.Equal(new[] { 0, 1, 2, 0, 1 }, Visits(PatrolEnemy.PatrolType.Looping, 3).Take(5));
		Assert.Equal(new[] { 0, 1, 2, 1, 0, 1 }, Visits(PatrolEnemy.PatrolType.Reverse, 3).Take(6));
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		// With one node, nothing is reached and the message is logged once per frame, 60 times.
		Assert.Empty(Visits(PatrolEnemy.PatrolType.Looping, 1));
		Assert.Equal(60, log.ToString().Split("There are not enough nodes Enemy").Length - 1);
	}

	[Fact]
	public void PlayerJumpsLandsRunsAndTurns()
	{
		Frames(1, " ");
		Assert.Equal(PlayerController.PlayerState.Jumping, mController.mPlayerState);
		Assert.True(PlayerController.player.position.y > 0.5f);
		Frames(60);
		Assert.Equal(PlayerController.PlayerState.Running, mController.mPlayerState);
		Assert.Equal(0.5f, PlayerController.player.position.y);
		Frames(1, "d");
		// One frame of right from rest gives 50 * 0.02 = 1.
		Assert.Equal(mController.mPlayerAcceleration * Time.deltaTime, mController.mPlayer.velocity.x);
		Frames(12, "a");
		Assert.Equal(-mController.mMaxPlayerSpeed, mController.mPlayer.velocity.x);
		Assert.Equal(-1, mController.mPlayerTexture.transform.localScale.x);
	}

	[Fact]
	public void PlayerNearTopSpeedAndOneClampedJumpPerLanding()
	{
		Rigidbody body = mController.mPlayer;
		GameObject player = mController.gameObject;
		Input.s_Keys = "d";
		// FixedUpdate is sent directly, so no physics step or gravity changes the velocity between
		// checks.
		body.velocity = new Vector3(9.8f, 0, 0);
		player.SendMessage("FixedUpdate");
		// Near top speed, acceleration is halved: 9.8 + 50 * 0.5 * 0.02 = 10.3.
		Assert.Equal(9.8f + mController.mPlayerAcceleration * .5f * Time.deltaTime, body.velocity.x);
		Input.s_Keys = "a";
		body.velocity = new Vector3(-9.8f, 0, 0);
		player.SendMessage("FixedUpdate");
		Assert.Equal(-mController.mMaxPlayerSpeed, body.velocity.x);
		Input.s_Keys = "";
		body.velocity = new Vector3(9.8f, 0, 0);
		player.SendMessage("FixedUpdate");
		// With no keys, the speed decays by 10 * 0.02 to 9.6.
		Assert.Equal(9.8f - mController.mPlayerDeacceleration * Time.deltaTime, body.velocity.x);

		Input.s_Keys = " ";
		body.velocity = new Vector3(0, 0, 0);
		player.SendMessage("FixedUpdate");
		Assert.Equal(mController.mPlayerJumpSpeed, body.velocity.y);
		player.SendMessage("FixedUpdate");
		// A second FixedUpdate while still holding jump leaves the upward speed at mMaxPlayerJump,
		// 5.
		Assert.Equal(mController.mMaxPlayerJump, body.velocity.y);
		// Touching the layer-8 target does not count as landing, while the object tagged Ground
		// does.
		player.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Target") });
		Assert.Equal(PlayerController.PlayerState.Jumping, mController.mPlayerState);
		player.SendMessage("OnCollisionEnter", new Collision { gameObject = Find("Ground") });
		Assert.Equal(PlayerController.PlayerState.Running, mController.mPlayerState);
		player.SendMessage("FixedUpdate");
		// After landing, the jump speed is added again to the 5 left over: 5 + 10 = 15.
		Assert.Equal(mController.mMaxPlayerJump + mController.mPlayerJumpSpeed, body.velocity.y);
	}

	[Fact]
	public void CheckpointLightsAndDeathRespawnsOneUnitAboveIt()
	{
		RespawnAestheticsManager checkpoint = Find("Checkpoint").GetComponent<RespawnAestheticsManager>();
		Frames(1);
		Assert.Equal(0, checkpoint.mLight.intensity);
		Input.s_Keys = "a";
		// Walking left passes the checkpoint at x -3 and reaches the trap at -7; the loop ends
		// when the checkpoint's animation plays, within 100 frames.
		for(int i = 0; i < 100 && !checkpoint.mAnimation.isPlaying; i++)
			Engine.Frame();
		Assert.Equal(0.5f, checkpoint.mLight.intensity);
		Assert.True(checkpoint.mActiveParticle.isPlaying);
		// Respawn is one unit above the checkpoint, at (-3, 1.5, 0).
		Assert.Equal(checkpoint.transform.position + Vector3.up, PlayerController.player.position);
	}

	[Fact]
	public void DeathWithoutCheckpointReturnsToStartAndNewCheckpointDimsLast()
	{
		GameObject player = mController.gameObject;
		Frames(1);
		player.transform.position = new Vector3(-7, 3, 0);
		player.SendMessage("OnTriggerEnter", Find("Trap").GetComponent<Collider>());
		// With no checkpoint touched, the player returns to where it was built, (0, 0.5, 0).
		Assert.Equal(new Vector3(0, 0.5f, 0), player.transform.position);

		RespawnAestheticsManager first = Find("Checkpoint").GetComponent<RespawnAestheticsManager>();
		// This checkpoint is added after the last frame, so its scripts have had Awake but not
		// Start.
		RespawnAestheticsManager second = Level.Checkpoint(new Vector3(5, 0.5f, 0), new Material());
		player.SendMessage("OnTriggerEnter", first.GetComponent<Collider>());
		player.SendMessage("OnTriggerEnter", second.GetComponent<Collider>());
		Assert.Equal(0, first.mLight.intensity);
		Assert.False(first.mActiveParticle.isPlaying);
		Assert.False(first.mActive);
		Assert.True(second.mActive);
	}

	[Fact]
	public void MagnetTracksLayerEightTargetsOnly()
	{
		MagnetTargetManager magnet = Find("Magnet").GetComponent<MagnetTargetManager>();
		// At x 6, the target at (7, 2.5) lies inside the magnet's 6 by 6 box; at x 0 it does not.
		PlayerController.player.position = new Vector3(6, 0.5f, 0);
		Frames(1);
		Assert.Equal(new[] { Find("Target").transform }, magnet.mPotentialMagnetTargets);
		PlayerController.player.position = new Vector3(0, 0.5f, 0);
		Frames(1);
		Assert.Empty(magnet.mPotentialMagnetTargets);
	}

	[Fact]
	public void BackgroundScrollsAgainstCameraTravelByRate()
	{
		Frames(1);
		Transform camera = Level.s_Background.transform;
		camera.position = camera.position + new Vector3(10, 0, 0);
		// The player is put under the camera so that the follow script leaves the camera at x 10.
		PlayerController.player.position = new Vector3(10, 0.5f, 0);
		Frames(1);
		// Moving 10 units with rate 20 offsets the texture by 0.5, against the travel.
		Assert.Equal(-10f / 20, Level.s_Background.mBackGroundFront.renderer.material.GetTextureOffset("_MainTex").x);
		Assert.Equal(-10f / 40, Level.s_Background.mBackGroundBack.renderer.material.GetTextureOffset("_MainTex").x);
	}

	[Fact]
	public void UpdateTexturesGivesEveryMaterialItsTexture()
	{
		TextureManager art = Find("Manager").GetComponent<TextureManager>();
		foreach(FieldInfo material in typeof(TextureManager).GetFields().Where(field => field.FieldType == typeof(Material)))
		{
			// Each material field is paired with the texture field of the same name, with Material
			// replaced by Texture.
			object texture = typeof(TextureManager).GetField(material.Name.Replace("Material", "Texture")).GetValue(art);
			Assert.NotNull(texture);
			Assert.Same(texture, ((Material)material.GetValue(art)).mainTexture);
		}
	}

	[Fact]
	public void ExamplePlaysThroughPickupsAndGoalToNextLevel()
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		// 70 frames holding right, enough to walk over all three pickups and into the goal at x
		// 14.
		Console.SetIn(new StringReader(string.Concat(Enumerable.Repeat("d\n", 70))));
		Program.Main();
		// Main prints the HUD only when its text changes, so each count appears once.
		Assert.Contains("HUD x 3 / 3\n", output.ToString());
		Assert.Contains("Level 1 loaded\nHUD x 0 / 3\n", output.ToString());
		Assert.EndsWith("score 0, goal Closed\n", output.ToString());
	}
}
