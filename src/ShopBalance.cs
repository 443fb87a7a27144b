/*
 * Indexes shop item settings by name so they can be looked up directly.
 */
using System.Collections.Generic;
using UnityEngine;

public class ShopBalance
{
    public Dictionary<string, ShopItemBalance> items;
    
    public ShopBalance(ShopItemBalance[] itemsList)
    {
        items = new Dictionary<string, ShopItemBalance>();
        for (int i = 0; i< itemsList.Length;i++)
            AddItem(itemsList[i]);
    }
    
    public void AddItem(ShopItemBalance item)
    {
        // On a duplicate name the first item is kept and later ones are ignored.
        if (!items.ContainsKey(item.name))
            items.Add(item.name, item);
    }

    public ShopItemBalance GetItem(string name)
    {
        // A missing name gives null rather than throwing.
        if(items.ContainsKey(name))
            return items[name];
        else
            return null;

    }
}
