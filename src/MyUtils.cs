using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class MyUtils
{
    /// <summary>
    /// Shuffles the list in place (Fisher-Yates).
    /// </summary>
    public static void Shuffle<T>(List<T> list)
    {
        for (int i = list.Count - 1; i > 0; i--)
        {
            int j = UnityEngine.Random.Range(0, i + 1);
            T temp = list[i];
            list[i] = list[j];
            list[j] = temp;
        }
    }

    /// <summary>
    /// Rounds upward to the given decimal places: 1.234 to 2 places gives 1.24. Worked in decimal,
    /// so a value that already fits (1.5, 1.23) stays as it is.
    /// </summary>
    public static float RoundUp(float value, int digits)
    {
        decimal scale = 1m;
        for (int i = 0; i < digits; i++)
        {
            scale *= 10m;
        }
        decimal d = (decimal)value;
        return (float)(Math.Ceiling(d * scale) / scale);
    }

    /// <summary>
    /// Below 1000 the value is truncated, 999.9 gives "999"; from 1000 it shows as thousands
    /// rounded up to 2 places, 1234 gives "1.24K".
    /// </summary>
    public static string toString(float value)
    {
        string s = ((int)value).ToString();
        if (value >= 1000)
            s = RoundUp(value / 1000, 2).ToString() + "K";
        return s;
    }

    /// <summary>
    /// Shows the bottom of the scroll view.
    /// </summary>
    public static void ScrollToBottom(this ScrollRect scrollRect)
    {
        scrollRect.normalizedPosition = new Vector2(0, 0);
    }
}
