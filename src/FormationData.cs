using System;

/// <summary>
/// A formation and its percentage bonus per stat, applied to the user team in Team.getStrength.
/// </summary>
[Serializable]
public class FormationData
{
    public FormationType type;
    public Strength6Unit strength;

    /// <summary>
    /// For loading a saved game.
    /// </summary>
    public FormationData() { }

    public FormationData(FormationType type, Strength6Unit strength)
    {
        this.type = type;
        this.strength = strength;
    }
}
