/*
 * Builds the whole scene in one pass and links the objects as the inspector would. Every object
 * comes from Box, which adds a collider only for a positive x size and a renderer only for a
 * material, so zero-size boxes act as bare markers and parents. The index is only printed, so
 * every level number gets this same layout.
 */
using System;
using UnityEngine;

/// <summary>
/// Does the engine's part of loading a scene: builds the one level with the real scripts, joined as
/// the inspector would join them, with values tuned for 50 steps a second.
/// </summary>
public static class Level
{
	public static ScrollingBackground s_Background;

	public static void Build(int index)
	{
		Console.WriteLine("Level " + index + " loaded");
		TextureManager art = new GameObject("Manager").AddComponent<TextureManager>();
		// Texture fields get a fresh blank texture and every other public field a fresh material,
		// so each public field must be one of those two types.
		foreach(System.Reflection.FieldInfo field in typeof(TextureManager).GetFields())
			field.SetValue(art, field.FieldType == typeof(Texture) ? (object)new Texture { name = "blank" } : new Material());
		CollectableManager manager = art.gameObject.AddComponent<CollectableManager>();
		manager.m_MaterialReference = art.CollectableHUDMaterial;

		// The top face is at y 0; Rest sets a unit box standing on it to -0.5 + 0.5 * (1 + 1) =
		// 0.5.
		Box("Ground", new Vector3(0, -0.5f, 0), new Vector3(60, 1, 1), false, art.FloorMaterial).tag = "Ground";

		GameObject player = Box("Player", new Vector3(0, 0.5f, 0), new Vector3(1, 1, 1), false, null);
		player.tag = "Player";
		// A second, trigger collider of the default unit size, beside the solid one that Box added
		// first.
		player.AddComponent<Collider>().isTrigger = true;
		GameObject sprite = Box("Sprite", player.transform.position, new Vector3(0, 0, 0), false, art.PlayerMaterial);
		sprite.transform.parent = player.transform;
		// As a child of the player it never contacts the player, since the engine skips an
		// object's contacts with its own children.
		GameObject magnet = Box("Magnet", player.transform.position, new Vector3(6, 6, 1), true, null);
		magnet.transform.parent = player.transform;
		magnet.AddComponent<MagnetTargetManager>();
		PlayerController controller = player.AddComponent<PlayerController>();
		controller.mPlayer = player.AddComponent<Rigidbody>();
		controller.mPlayerTexture = sprite;
		controller.mPlayerAcceleration = 50;
		controller.mPlayerDeacceleration = 10;
		controller.mPlayerAirAcceleration = 25;
		controller.mPlayerJumpSpeed = 10;
		controller.mMaxPlayerJump = 5;

		GameObject camera = new GameObject("Camera");
		camera.transform.position = new Vector3(0, 0.5f, -10);
		FollowCamera follow = camera.AddComponent<FollowCamera>();
		// These are also the widths and heights of the blue and red gizmo boxes.
		follow.m_MaxX = 10;
		follow.m_MinX = 2;
		follow.m_MaxY = 6;
		follow.m_MinY = 2;
		s_Background = camera.AddComponent<ScrollingBackground>();
		s_Background.mBackGroundFront = Box("Front", camera.transform.position, new Vector3(0, 0, 0), false, new Material());
		s_Background.mBackGroundBack = Box("Back", camera.transform.position, new Vector3(0, 0, 0), false, new Material());
		s_Background.mBackGroundFront.transform.parent = camera.transform;
		s_Background.mBackGroundBack.transform.parent = camera.transform;
		// A camera move of 10 units shifts the back layer's offset by 10 / 40 = 0.25, against the
		// travel.
		s_Background.mFrontRate = 20;
		s_Background.mBackRate = 40;

		// Pickups at x 3, 6 and 9, matching the goal's target of 3.
		for(int x = 3; x <= 9; x += 3)
			Box("Pickup", new Vector3(x, 0.5f, 0), new Vector3(1, 1, 1), true, art.CollectableMaterial).AddComponent<Collectable>();
		// It is inside the magnet when the player is at x 6: 2 * |dx| = 2 < 6 + 1 and 2 * |dy| = 4
		// < 6 + 1.
		Box("Target", new Vector3(7, 2.5f, 0), new Vector3(1, 1, 1), true, null).layer = 8;

		GameObject goal = Box("Goal", new Vector3(14, 0.5f, 0), new Vector3(1, 1, 1), true, art.GoalClosedMaterial);
		Goal goalScript = goal.AddComponent<Goal>();
		goalScript.mCollectablesGoal = 3;
		goalScript.mRenderer = goal.renderer;
		goalScript.mClosedMaterial = art.GoalClosedMaterial;
		goalScript.mOpenMaterial = art.GoalOpenMaterial;

		Checkpoint(new Vector3(-3, 0.5f, 0), art.RespawnMaterial);
		Box("Trap", new Vector3(-7, 0.5f, 0), new Vector3(1, 1, 1), true, art.TrapMaterial).tag = "Death";

		GameObject enemy = new GameObject("Enemy");
		enemy.AddComponent<PatrolEnemy>().m_MoveSpeed = 4;
		foreach(GameObject child in new[] { Box("Node", new Vector3(-10, 0.5f, 0), new Vector3(0, 0, 0), false, null), Box("Node", new Vector3(-14, 0.5f, 0), new Vector3(0, 0, 0), false, null), Box("Death", new Vector3(-12, 0.5f, 0), new Vector3(1, 1, 1), true, art.EnemyMaterial) })
		{
			// Tags each child by its name, so the bare boxes become Node and the cube becomes
			// Death.
			child.tag = child.name;
			child.transform.parent = enemy.transform;
		}

		art.UpdateTextures();
	}

	/// <summary>
	/// A checkpoint tagged Respawn, its particle, light, renderer and animation on the one object.
	/// </summary>
	public static RespawnAestheticsManager Checkpoint(Vector3 position, Material material)
	{
		GameObject checkpoint = Box("Checkpoint", position, new Vector3(1, 1, 1), true, material);
		checkpoint.tag = "Respawn";
		RespawnAestheticsManager aesthetics = checkpoint.AddComponent<RespawnAestheticsManager>();
		aesthetics.mActiveParticle = checkpoint.AddComponent<ParticleSystem>();
		aesthetics.mLight = checkpoint.AddComponent<Light>();
		aesthetics.mActivateTextureRenderer = checkpoint.renderer;
		aesthetics.mAnimation = checkpoint.AddComponent<Animation>();
		return aesthetics;
	}

	/// <summary>
	/// An object with a box collider (none when the size is zero) and a renderer when it has a material.
	/// </summary>
	static GameObject Box(string name, Vector3 position, Vector3 size, bool isTrigger, Material material)
	{
		GameObject box = new GameObject(name);
		box.transform.position = position;
		// Only x is checked, so a zero x size means no collider whatever y and z are.
		if(size.x > 0)
		{
			Collider collider = box.AddComponent<Collider>();
			collider.size = size;
			collider.isTrigger = isTrigger;
		}
		if(material != null)
			box.AddComponent<Renderer>().material = material;
		return box;
	}
}
