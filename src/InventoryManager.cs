/*
 * Maps ids to items, parsing the Items text resource into Item records on the first lookup and
 * reusing that list afterwards.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 物品管理：第一次用到时从Resources/Items读取所有物品
/// </summary>
public class InventoryManager {

    public static readonly InventoryManager Instance = new InventoryManager();
    private List<Item> itemList;

    public Item GetItemById(int id)
    {
        if (itemList == null)
        {
            ParseItems();
        }
        // No match gives null; with duplicate ids the earliest line wins.
        return itemList.Find(item => item.ID == id);
    }

    //每行一个物品：id,图片路径
    void ParseItems()
    {
        itemList = new List<Item>();
        foreach (string line in Resources.Load<TextAsset>("Items").text.Split('\n'))
        {
            // Lines without exactly two fields are skipped; a non-numeric id makes int.Parse
            // throw.
            string[] fields = line.Trim().Split(',');
            if (fields.Length == 2)
            {
                itemList.Add(new Item { ID = int.Parse(fields[0]), Sprite = fields[1] });
            }
        }
    }
}

public class Item {
    public int ID;
    public string Sprite;
}
