/*
 * Sends a NavMeshAgent at speed 8 through the Targets waypoints in order. It advances when within
 * 2 units of the current waypoint and wraps from the last back to the first. Targets needs at
 * least one element.
 */
using UnityEngine;

public class Traffic : MonoBehaviour {

	private NavMeshAgent agent;
	public GameObject[] Targets;
	private const float agentspeed = 8.0f;
	public GameObject temp;
	
	private int counter;
	// Use this for initialization
	void Start () {
		agent = GetComponent<NavMeshAgent>();
		agent.speed = agentspeed;
		counter = 0;
	}
	
	// Update is called once per frame
	void Update () {
		temp = Targets[counter];
		agent.SetDestination(temp.transform.position);
		
		if (Vector3.Distance(transform.position, temp.transform.position) < 2f) {
			if( counter == Targets.Length -1 ) {
				counter = 0;
			} else {
				counter++;
			}
		}
	}
}
