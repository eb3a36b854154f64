/*
 * Collects picked-up items by looking each id up in InventoryManager, so an unknown id adds null.
 */
using System.Collections.Generic;

/// <summary>
/// 背包：保存拾取的物品
/// </summary>
public class Knapsack {

    public static readonly Knapsack Instance = new Knapsack();
    public List<Item> items = new List<Item>();

    public void StoreItem(int id)
    {
        items.Add(InventoryManager.Instance.GetItemById(id));
    }
}
