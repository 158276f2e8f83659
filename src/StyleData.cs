using System;

/// <summary>
/// A playing style and its percentage bonus per stat (may be negative), applied to the user team
/// in Team.getStrength.
/// </summary>
[Serializable]
public class StyleData
{
    public StyleType type;
    public Strength6Unit strength;

    /// <summary>
    /// For loading a saved game.
    /// </summary>
    public StyleData() { }

    public StyleData(StyleType type, Strength6Unit strength)
    {
        this.type = type;
        this.strength = strength;
    }
}
