/*
 * Tracks the layer-8 transforms currently inside this trigger and can pick the one nearest the
 * player in the XY plane.
 */
using UnityEngine;
using System.Collections.Generic;


public class MagnetTargetManager : MonoBehaviour {
	public List<Transform> mPotentialMagnetTargets  = new List<Transform>();
	
	void OnTriggerEnter (Collider collider)
	{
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
		// Starting at 999 means targets 999 or more units away are never chosen, and an empty list
		// returns null.
		float minimumDistance = 999;
		Transform closestTarget = null;
		float currentDistance = 0;
		
		Vector3 playerPosition = PlayerController.player.position;
		foreach(Transform target in mPotentialMagnetTargets)
		{
			// Z is dropped, so differences in depth do not affect which target wins.
			currentDistance = Vector2.Distance( new Vector2( playerPosition.x ,  playerPosition.y ), 
											    new Vector2( target.position.x,  target.position.y) );
			if(currentDistance < minimumDistance)
			{
				closestTarget = target;
				minimumDistance = currentDistance;
			}
		}
		
		return closestTarget;
	}
}
