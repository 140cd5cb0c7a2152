using UnityEngine;
using Pathfinding;

public class flip : MonoBehaviour
{
    
    public AIPath aiPath;
    // Start is called before the first frame update
    void Start()
    {
        aiPath=gameObject.GetComponent<AIPath>();
    }

    // Update is called once per frame
    void Update()
    {
        // The 0.01 dead zone keeps the facing unchanged while almost stationary; moving right uses
        // a negative x scale.
        if(aiPath.desiredVelocity.x>=0.01f)
        {
            transform.localScale=new Vector3(-1f,1f,1f);
        }
        else if(aiPath.desiredVelocity.x<=-0.01f)
        {
            transform.localScale=new Vector3(1f,1f,1f);
        }
    }
}
