using System;

/// <summary>
/// Sprite names of one map button: normal, pressed and locked. A struct, so MapData sets the
/// array elements without new.
/// </summary>
[Serializable]
public struct String3
{
    public string normal;
    public string pressed;
    public string locked;
}
