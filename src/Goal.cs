/*
 * Serves as the level exit. It stays closed until the shared score exactly equals
 * mCollectablesGoal, then switches to the open material, and a player entering it afterwards loads
 * the next scene.
 */
using UnityEngine;

public class Goal : MonoBehaviour {
	
	public static Goal instance;

	[System.Serializable]
	public enum GoalState { Closed, Open }
	public GoalState mGoalState;

	public int mCollectablesGoal = 1;
	public Renderer mRenderer;

	public Material mClosedMaterial;
	public Material mOpenMaterial;

	private void Awake ()
	{
		instance = this;
	}

	private void Start ()
	{
		mRenderer.material = mClosedMaterial;
	}

	private void Update ()
	{
		if(mCollectablesGoal == CollectableManager.instance.GetScore())
			OpenGoal();
	}

	private void OnTriggerEnter (Collider collider)
	{
		if(mGoalState == GoalState.Open && collider.tag == "Player")
			FinishLevel();
	}

	private void FinishLevel ()
	{
		// On the last scene in the build it wraps back to scene 0; otherwise it loads the next
		// index.
		if(Application.loadedLevel == (Application.levelCount - 1))
			Application.LoadLevel(0);
		else
			Application.LoadLevel(Application.loadedLevel + 1);
	}

	private void OpenGoal ()
	{
		mRenderer.material = mOpenMaterial;
		mGoalState = GoalState.Open;
	}
}
