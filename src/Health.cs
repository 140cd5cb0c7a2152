/*
 * Every frame checks curHP, and once it is zero or below calls GameManager.DropItem with the
 * configured drop fields and destroys the object.
 */
using UnityEngine;

public class Health : MonoBehaviour
{
    public float curHP = 1;
    public float maxHP = 1;
    private float timeStamp;

    public int dropType;
    public int dropProbability;

    void Start()
    {
	    curHP = maxHP;
    }

    void Update()
    {
        CheckDeath();
    }

    void CheckDeath()
    {
        if(curHP <= 0)
        {
            GameManager.DropItem(dropProbability, gameObject.transform.position, dropType);
            Destroy(gameObject);
        }
    }

}
