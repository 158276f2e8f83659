using System;

/// <summary>
/// One shop slot: how much it gives and what it costs in dollars (0 for the free slot).
/// </summary>
[Serializable]
public class ShopUnit
{
    public int value;
    public float price;

    public ShopUnit() { }
    public ShopUnit(int value, float price)
    {
        this.value = value;
        this.price = price;
    }
}
