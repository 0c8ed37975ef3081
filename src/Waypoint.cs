/*
 * Draws a yellow radius-1 wire sphere at this position as a gizmo.
 */
using UnityEngine;

public class Waypoint : MonoBehaviour {
  void OnDrawGizmos() {
    Gizmos.color = Color.yellow;
    Gizmos.DrawWireSphere(transform.position, 1);
  }
}
