using UnityEngine;

/// <summary>
/// The six slots of one shop tab, in slot order.
/// </summary>
public class ShopTabUI : MonoBehaviour
{
    public ShopUnitUI units1, units2, units3, units4, units5, units6;
}
