/*
 * Keeps the running score behind a static instance, which Collectable and Goal reach. Start takes
 * the HUD icon from a material, and OnGUI draws it next to the score out of the goal's target.
 */
using UnityEngine;

public class CollectableManager : MonoBehaviour {
	
	public static CollectableManager instance;

	[System.NonSerialized]
	public int m_Score = 0;
	
	public Material m_MaterialReference;
	private Texture m_HudTexture;
	
	void Awake()
	{
		// Each Awake overwrites the static, so the last manager to wake is the one used.
		instance = this;
	}
	
	public void ResetScore()
	{
		m_Score = 0;
	}
	
	public void AddScore ()	
	{
		m_Score++;
	}
	
	public void AddScore (int addition)
	{
		m_Score += addition;
	}
	
	public void SetScore(int score)
	{
		m_Score = score;
	}
	
	public int GetScore()
	{
		return m_Score;
	}
	
	void Start()
	{
		m_HudTexture = m_MaterialReference.mainTexture;
	}
	
	void OnGUI()
	{
		
		//Texture representing the collectables
		GUI.Label(new Rect(0, 0, Screen.width * 0.2f, Screen.height * 0.2f), m_HudTexture);
		
		//Text counting collectables
		GUI.Label(new Rect((Screen.width * 0.1f), 0 , (Screen.width * 0.1f), (Screen.height * 0.1f)), "x " + m_Score + " / " + Goal.instance.mCollectablesGoal);
	}
	
}
