/*
 * Moves the camera toward the player at a fixed speed once the player leaves an outer box. It
 * stops once the player is back inside a smaller inner box, and keeps a separate direction state
 * for each axis.
 */
using UnityEngine;

public class FollowCamera : MonoBehaviour {
	
	public float m_MaxX;
	public float m_MaxY;
	public float m_MinX;
	public float m_MinY;
	public Vector3 m_CenterOffset;
	public float m_FollowSpeed;
	Transform m_CameraTransform;
	public Transform m_PlayerTransform;
	int m_CameraDirX;
	int m_CameraDirY;
	
	// Use this for initialization
	void Start () {
		m_CameraTransform = transform;
		// Camera speed matches the player's top speed; PlayerController.Awake sets
		// s_MaxPlayerSpeed before any Start runs.
		m_FollowSpeed = PlayerController.s_MaxPlayerSpeed;
		if(m_PlayerTransform == null)
		{
			m_PlayerTransform = PlayerController.player;
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Hysteresis example: with m_MaxX 10 and m_MinX 4, movement starts once the player is more
		// than 5 units off-centre and stops once they are within 2, so the camera does not jitter
		// at one edge.
		switch( m_CameraDirX )
		{
			case 0:
				if( m_PlayerTransform.position.x > m_CameraTransform.position.x + 0.5f * m_MaxX) m_CameraDirX = 1;
				else if( m_PlayerTransform.position.x < m_CameraTransform.position.x - 0.5f * m_MaxX ) m_CameraDirX = -1;
			break;
			
			case 1:
				if(m_PlayerTransform.position.x < m_CameraTransform.position.x + 0.5f * m_MinX) m_CameraDirX = 0;
			break;
			
			case -1:
				if(m_PlayerTransform.position.x > m_CameraTransform.position.x - 0.5f * m_MinX) m_CameraDirX = 0;
			break;
		}
		
		switch( m_CameraDirY )
		{
			case 0:
				if( m_PlayerTransform.position.y > m_CameraTransform.position.y + 0.5f * m_MaxY) m_CameraDirY = 1;
				else if( m_PlayerTransform.position.y < m_CameraTransform.position.y - 0.5f * m_MaxY ) m_CameraDirY = -1;
			break;
			
			case 1:
				if(m_PlayerTransform.position.y < m_CameraTransform.position.y + 0.5f * m_MinY) m_CameraDirY = 0;
			break;
			
			case -1:
				if(m_PlayerTransform.position.y > m_CameraTransform.position.y - 0.5f * m_MinY) m_CameraDirY = 0;
			break;
		}
		
		// The step is constant per second rather than eased, and a diagonal vector (1,1) moves
		// about 1.41 times faster; Translate works in the camera's local space.
		m_CameraTransform.Translate(new Vector3(m_CameraDirX, m_CameraDirY, 0) * Time.deltaTime * m_FollowSpeed);
	}
	
	void OnDrawGizmos()
	{
		Gizmos.color = Color.blue;
		// The blue box is the start-moving region and the red box is the stop region, both drawn
		// at full size because the checks use half of each.
		Gizmos.DrawWireCube(transform.position + m_CenterOffset, new Vector3(m_MaxX, m_MaxY, 100));
		Gizmos.color = Color.red;
		Gizmos.DrawWireCube(transform.position + m_CenterOffset, new Vector3(m_MinX, m_MinY, 100));
	}
}
