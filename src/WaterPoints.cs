/*
 * Picks the child of this object nearest the player, treating the children as a set of candidate
 * points.
 */
using UnityEngine;

public class WaterPoints : MonoBehaviour {

    public Transform ClosePoint(Transform player) {
        Transform closePoint = null;
        for (int i = 0; i < transform.childCount; i++) {
            float dist = Vector3.Distance(player.position,transform.GetChild(i).position);
            // The first child seeds the result, ties keep the earlier child, and having no
            // children returns null.
            if(i==0) {
                closePoint = transform.GetChild(i);
            } else if(dist < Vector3.Distance(player.position,closePoint.position)) {
                closePoint = transform.GetChild(i);
            }
        }
        return closePoint;
    }
}
