/*
 * Asset holding a list of Item entries, creatable from the editor menu.
 */
using System.Collections.Generic;
using UnityEngine;
[CreateAssetMenu(fileName="New Inventory",menuName="Bag/New Inventory")]
public class Inventory : ScriptableObject{
    public List<Item> itemList=new List<Item>();
}
