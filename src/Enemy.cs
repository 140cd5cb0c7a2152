/*
 * Each frame the enemy takes the AIDestinationSetter's target when it has one, fires at that
 * target through Weapon.Fire if it is within 20 units and the cooldown has passed, and once curHP
 * reaches zero drops an item and destroys itself.
 */
using UnityEngine;

public class Enemy : MonoBehaviour
{
    public Transform target;
    //射速
    float shootSpeed = 2;
    private float timeStamp;
    public float curHP = 1;
    public float maxHP = 1;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag("Player").transform;
	    curHP = maxHP;
    }

    void Update()
    {
        if(gameObject.GetComponent<Pathfinding.AIDestinationSetter>().target != null)
            target = gameObject.GetComponent<Pathfinding.AIDestinationSetter>().target;
        CheckShoot();
        CheckDeath();
    }

    //射击的方法
    void CheckShoot()
    {
		Vector3 enemyPos = gameObject.transform.position;
		if (target != null && (target.position - enemyPos).magnitude < 20) 
		{
			// With shootSpeed 2 the cooldown is 1 / 2 = 0.5 seconds between shots.
			if (Time.time > timeStamp + 1 / shootSpeed) 
			{
				timeStamp = Time.time;// 刷新射击时间记录
				Weapon.Fire(gameObject, target.position, null);
			}
		}
    }

    void CheckDeath()
    {
        if(curHP <= 0)
        {
            GameManager.DropItem(40, gameObject.transform.position, 1);
            Destroy(gameObject);
        }
    }

}
