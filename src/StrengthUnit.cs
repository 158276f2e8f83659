using System;

/// <summary>
/// One stat: its value and the string shown for it. A struct, so fields holding it need no
/// allocation.
/// </summary>
[Serializable]
public struct StrengthUnit
{
    public float fValue;
    public string sValue;
}
