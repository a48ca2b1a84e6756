/*
 * Pairs a texture with a material for each game element, and UpdateTextures copies every texture
 * onto its paired material in one call.
 */
using UnityEngine;

public class TextureManager : MonoBehaviour {

	public Texture PlayerTexture;
	public Material PlayerMaterial;
	
	public Texture FloorTexture;
	public Material FloorMaterial;
	
	public Texture TrapTexture;
	public Material TrapMaterial;
	
	public Texture CollectableTexture;
	public Material CollectableMaterial;

	public Texture CollectableHUDTexture;
	public Material CollectableHUDMaterial;
	
	public Texture EnemyTexture;
	public Material EnemyMaterial;

	public Texture RespawnTexture;
	public Material RespawnMaterial;

	public Texture GoalOpenTexture;
	public Material GoalOpenMaterial;

	public Texture GoalClosedTexture;
	public Material GoalClosedMaterial;

	/// <summary>
	/// Setting mainTexture on a shared material changes every renderer that uses it. An unassigned
	/// material throws partway through, which leaves the pairs after it unchanged.
	/// </summary>
	public void UpdateTextures()
	{
		PlayerMaterial.mainTexture = PlayerTexture;
		FloorMaterial.mainTexture = FloorTexture;
		TrapMaterial.mainTexture = TrapTexture;
		CollectableMaterial.mainTexture = CollectableTexture;
		CollectableHUDMaterial.mainTexture = CollectableHUDTexture;
		EnemyMaterial.mainTexture = EnemyTexture;
		RespawnMaterial.mainTexture = RespawnTexture;
		GoalOpenMaterial.mainTexture = GoalOpenTexture;
		GoalClosedMaterial.mainTexture = GoalClosedTexture;
	}
}
