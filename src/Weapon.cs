/*
 * Sums three equipment slots into a new item, skipping empty ones, and Fire takes an item's damage
 * off whatever Player, Enemy or Health it hits.
 */
using UnityEngine;

public class Weapon : MonoBehaviour
{
    public static Item Calculate(Item a, Item b, Item c)
    {
        Item sum = ScriptableObject.CreateInstance<Item>();
        foreach(Item item in new[]{a, b, c})
        {
            if(item == null)
                continue;
            sum.maxHP += item.maxHP;
            sum.speed += item.speed;
            sum.shootSpeed += item.shootSpeed;
            sum.damage += item.damage;
        }
        return sum;
    }

    // A hit-scan shot: the collider at the target takes the damage, unless it is the shooter's own.
    public static void Fire(GameObject shooter, Vector3 target, Item stats)
    {
        Collider2D hit = Physics2D.OverlapPoint(target);
        if(hit == null || hit.gameObject == shooter)
            return;
        // A null item deals a flat 10.
        float damage = stats == null ? 10 : stats.damage;
        // Player HP is one static value, so hitting any Player object lowers it; an object with
        // several of these components loses HP in each.
        if(hit.GetComponent<Player>() != null)
            Player.curHP -= damage;
        if(hit.GetComponent<Enemy>() != null)
            hit.GetComponent<Enemy>().curHP -= damage;
        if(hit.GetComponent<Health>() != null)
            hit.GetComponent<Health>().curHP -= damage;
    }
}
