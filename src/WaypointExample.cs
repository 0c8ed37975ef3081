using UnityEngine;

public class WaypointExample : MonoBehaviour {
  
  public Transform[] waypoints; 
  private int currentWaypoint;
  public int rate = 20;

  // Use this for initialization
  void Start() {
    MoveToWaypoint();
  }
    //This is run in the editor only
    void OnDrawGizmos()
    {
    }

  void MoveToWaypoint() {
    // At least one waypoint must be assigned.
    float distance = Vector3.Distance(transform.position, waypoints[currentWaypoint].position);
    // For example, 40 units at rate 20 gives 2 seconds.
    float time = distance / rate;

    // increment
    currentWaypoint ++;
    if(currentWaypoint > waypoints.Length - 2) {
      currentWaypoint = 0;
    } 
  }
}
