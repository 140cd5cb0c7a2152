/*
 * Keeps the static difficult and sceneNumber values, and clones a drop prefab by type wherever a
 * random roll from 0 to 99 falls below the given chance.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static float difficult = 1;
    public static int sceneNumber = 1;
    public GameObject GameOver;
    // Drop prefabs, by type.
    public GameObject[] drops;

    public static void DropItem(int probability, Vector3 position, int type)
    {
        if(Random.Range(0, 100) < probability)
        {
            Instantiate(GameObject.Find("GameManager").GetComponent<GameManager>().drops[type], position, Quaternion.identity);
        }
    }
}
