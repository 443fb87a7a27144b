/*
 * Serializable price and value settings for one shop item; ToString colours each field with
 * rich-text tags for console output.
 */
using UnityEngine;

[System.Serializable]
public class ShopItemBalance
{
    public string name;
    public int price;
    public float value;
    
    public override string ToString()
    {
        return string.Format("<color=green>ShopItem</color> Name:<color=yellow>{0}</color> Price:<color=yellow>{1}</color> Value:<color=yellow>{2}</color>", name, price, value);
    }
}
