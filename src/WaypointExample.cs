using System.Collections;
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
    Vector3 target = waypoints[currentWaypoint].position;

    // increment
    currentWaypoint ++;
    if(currentWaypoint > waypoints.Length - 1) {
      currentWaypoint = 0;
    } 
    StartCoroutine(Move(target, time));
  }

  // Moves the object to the waypoint over that time, then on to the next one.
  IEnumerator Move(Vector3 target, float time) {
    Vector3 start = transform.position;
    for (float t = 0; t < time; t += Time.deltaTime) {
      transform.position = Vector3.Lerp(start, target, t / time);
      yield return null;
    }
    transform.position = target;
    MoveToWaypoint();
  }
}
