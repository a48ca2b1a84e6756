/*
 * Adds m_CollectableValue to the shared score and destroys itself when a Player-tagged trigger
 * collider enters it.
 */
using UnityEngine;

public class Collectable : MonoBehaviour
{
	
	public int m_CollectableValue = 1;
	
	void OnTriggerEnter(Collider collider)
	{
		if(collider.tag == "Player" && collider.isTrigger)
		{
			CollectableManager.instance.AddScore(m_CollectableValue);
			Destroy(gameObject);
		}
	}
	
}
