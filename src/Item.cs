/*
 * Plain stat fields that equipment items carry and Weapon.Calculate adds up.
 */
using UnityEngine;
[CreateAssetMenu(fileName="New Item",menuName="Bag/New Item")]
public class Item : ScriptableObject{
    public float maxHP;
    public float speed;
    public float shootSpeed;
    public float damage;
}
