// A small working replacement for the A* Pathfinding Project: straight paths on an open map.
using UnityEngine;

namespace Pathfinding;

public class AIDestinationSetter : MonoBehaviour
{
    public Transform target;
}

public class AIPath : MonoBehaviour
{
    const float speed = 3;
    public Vector3 desiredVelocity;

    void Update()
    {
        Transform target = GetComponent<AIDestinationSetter>().target;
        Vector3 offset = target == null ? new Vector3() : target.position - transform.position;
        desiredVelocity = offset.magnitude > 1 ? offset.normalized * speed : new Vector3();
        transform.position += desiredVelocity * Time.deltaTime;
    }
}
