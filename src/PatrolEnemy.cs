/*
 * Moves the child tagged Death along the children tagged Node, in the order
 * GetComponentsInChildren returns them. At the last node it either wraps to the first or reverses.
 * With fewer than two nodes it logs every frame instead of moving.
 */
using UnityEngine;

public class PatrolEnemy : MonoBehaviour {
	
	[System.Serializable]
	public enum PatrolType { Looping, Reverse };
	public float m_MoveSpeed;
	public PatrolType m_PatrolType;
	private int m_IndexDirection = 1;
	private int m_TargetNode = 0;
	System.Collections.Generic.List <Transform> m_Nodes = new System.Collections.Generic.List<Transform>();
	bool m_IsBugged = false;
	private Transform m_CubeTransform;
	
	// Use this for initialization
	void Start () 
	{
		foreach(Transform childNode in GetComponentsInChildren<Transform>())
		{
			if(childNode.tag == "Node")
				m_Nodes.Add( childNode );
			
			if(childNode.tag == "Death")
				m_CubeTransform = childNode;
		}
		
		if(m_Nodes.Count < 2)
		{
			m_IsBugged = true;
		}
		else
		{
			// Placing the cube on node 0 means target 0 counts as reached on the first frame.
			m_CubeTransform.position = m_Nodes[0].position;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(m_IsBugged)
		{
			Debug.Log("There are not enough nodes " + transform.name );
		}
		else
		{
			Vector3 direction = m_Nodes[m_TargetNode].position - m_CubeTransform.position;
			m_CubeTransform.Translate( direction.normalized * m_MoveSpeed * Time.deltaTime);
			
			
			// Arrival uses this frame's step length as the tolerance; at speed 4 and 0.02 s that
			// is 0.08 units.
			if(Vector3.Distance ( m_CubeTransform.position, m_Nodes[m_TargetNode].position) < m_MoveSpeed * Time.deltaTime)
			{
				
				m_TargetNode += m_IndexDirection;
				switch( m_PatrolType )
				{
					case PatrolType.Looping:
						if(m_TargetNode == m_Nodes.Count)
						{
							m_TargetNode = 0;
						}
						break;
						
					case PatrolType.Reverse:
						// With 3 nodes, reaching node 2 makes the index 3, which flips direction
						// and sets it back to 2; the cube is already there, so the next frame
						// advances to 1.
						if(m_TargetNode == m_Nodes.Count||m_TargetNode == -1)
						{
							m_IndexDirection *= -1;
							m_TargetNode += m_IndexDirection;
						}
						break;
				}
			}
		}
	}
}
