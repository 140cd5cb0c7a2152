// Does the engine's part: builds the scene and runs frames on typed input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Pathfinding;

public class Program
{
    public static void Scene()
    {
        // Clearing the list drops every earlier object, so a repeated call rebuilds a fresh scene,
        // while the scripts' static fields keep their values.
        GameObject.all.Clear();
        GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
        // These prefabs start inactive, so Find and the frame loop skip them, and Instantiate
        // makes active clones of them.
        manager.GameOver = Inactive("GameOver");
        manager.drops = new[]{ Inactive("Drop0"), Inactive("Drop1") };

        InventoryManager inventory = new GameObject("Canvas").AddComponent<InventoryManager>();
        inventory.status = inventory.gameObject.AddComponent<Text>();
        inventory.equipment = ScriptableObject.CreateInstance<Inventory>();
        Item gun = ScriptableObject.CreateInstance<Item>();
        gun.shootSpeed = 10;
        gun.damage = 1;
        // Three slots: the gun, then two empty ones that Weapon.Calculate skips.
        inventory.equipment.itemList.AddRange(new[]{ gun, null, null });

        GameObject player = new GameObject("Player") { tag = "Player" };
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<SpriteRenderer>();
        player.AddComponent<Collider2D>();
        player.AddComponent<Player>();
        GameObject weapon = new GameObject("Weapon");
        // Parenting makes the weapon follow the player, as Transform.position adds the parent's
        // position.
        weapon.transform.parent = player.transform;
        weapon.AddComponent<SpriteRenderer>();
        weapon.AddComponent<Weapon>();

        GameObject enemy = new GameObject("Enemy");
        enemy.transform.position = new Vector3(15, 0, 0);
        enemy.AddComponent<Collider2D>();
        enemy.AddComponent<Enemy>();
        enemy.AddComponent<flip>();
        enemy.AddComponent<AIPath>();
        enemy.AddComponent<AIDestinationSetter>().target = player.transform;

        GameObject crate = new GameObject("Crate");
        crate.transform.position = new Vector3(0, 5, 0);
        crate.AddComponent<Collider2D>();
        crate.AddComponent<Health>().dropProbability = 100;
    }

    static GameObject Inactive(string name)
    {
        GameObject prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    // One input line, as README says.
    public static string Run(string line)
    {
        // The line holds six whitespace-separated numbers: horizontal and vertical axis, mouse x
        // and y, 1 to hold the left button, and the frame count; a missing or unparsable value
        // throws. For example "1 0 0 0 0 50" holds right for 50 frames of 0.02 s, which is one
        // second.
        float[] v = Array.ConvertAll(line.Split(), float.Parse);
        Input.horizontal = v[0];
        Input.vertical = v[1];
        Input.mousePosition = new Vector3(v[2], v[3], 0);
        Input.leftButton = v[4] == 1;
        for(int i = 0; i < v[5]; i++)
            PlayerLoop.Frame(0.02f);
        // The output is the status text, then each active object's name and position to two
        // decimals in creation order, such as " Player(3.8,-3.8)".
        return GameObject.Find("Canvas").GetComponent<Text>().text + string.Concat(GameObject.all.Where(g => g.activeSelf)
            .Select(g => $" {g.name}({g.transform.position.x:0.##},{g.transform.position.y:0.##})"));
    }

    public static void Main()
    {
        Scene();
        string line;
        while((line = Console.ReadLine()) != null)
            Console.WriteLine(Run(line));
    }
}
