/*
 * Sums the three equipment slots into one item and applies it: maxHP on top of the player's base,
 * equipment and shoot speed, and speedPercentage 0.5 while beSlow is set; then the status text
 * shows current over maximum HP.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryManager : MonoBehaviour
{
    // Three slots; null when empty.
    public Inventory equipment;
    public Text status;

    public Item[] GetEquipment()
    {
        return equipment.itemList.ToArray();
    }

    public static void UpdateStatus()
    {
        InventoryManager manager = GameObject.Find("Canvas").GetComponent<InventoryManager>();
        Player player = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>();
        Item[] equipments = manager.GetEquipment();
        // The list needs at least three entries, or indexing throws.
        Item sum = Weapon.Calculate(equipments[0], equipments[1], equipments[2]);
        Player.maxHP = Player.basicMaxHP + sum.maxHP;
        player.EquipmentSpeed = sum.speed;
        player.shootSpeed = sum.shootSpeed;
        Player.speedPercentage = Player.beSlow ? 0.5f : 1;
        manager.status.text = "HP " + Player.curHP + "/" + Player.maxHP;
    }
}
