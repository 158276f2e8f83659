using System;
using UnityEngine.UI;

/// <summary>
/// The widgets of one shop slot.
/// </summary>
[Serializable]
public class ShopUnitUI
{
    public Text value;
    public Text price;
    public Button button;
}
