using System;

/// <summary>
/// Settings of the user interface.
/// </summary>
[Serializable]
public class UIData
{
    /// <summary>
    /// Volume from 0 to 1; full at first.
    /// </summary>
    public float musicVolume;

    public UIData()
    {
        this.musicVolume = 1f;
    }
}
