using UnityEngine;
using System.Collections.Generic;


public class MagnetTargetManager : MonoBehaviour {
	public List<Transform> mPotentialMagnetTargets  = new List<Transform>();
	
	void OnTriggerEnter (Collider collider)
	{
		// Only layer 8 objects are tracked. Entry and exit must filter the same way so the list
		// stays in step.
		if( collider.gameObject.layer == 8 )
			mPotentialMagnetTargets.Add( collider.transform );
	}
	
	void OnTriggerExit (Collider collider)
	{
		if( collider.gameObject.layer == 8 )
			mPotentialMagnetTargets.Remove( collider.transform );
	}
	
	Transform FindClosestMagnetTarget()
	{	
		// Targets 999 or more units away are never picked. Returns null when the list is empty or
		// nothing is closer.
		float minimumDistance = 999;
		Transform TempMinTransform = null;
		float currentDistance = 0;
		
		Vector3 TempPosition = PlayerController.player.transform.position;
		foreach(Transform trans in mPotentialMagnetTargets)
		{
			// Distance uses only x and y, so depth is ignored.
			currentDistance = Vector2.Distance( new Vector2( TempPosition.x ,  TempPosition.y ), 
											    new Vector2( trans.position.x,  trans.position.y) );
			if(currentDistance < minimumDistance)
			{
				TempMinTransform = trans;
				minimumDistance = currentDistance;
			}
		}
		
		if (TempMinTransform != null)
			return TempMinTransform;
		else
		{
			return null;
		}
			
	}
}
