using System;

/// <summary>
/// A player's suspension: while status is true he adds nothing to the team; daysLeft counts the
/// fixtures still to sit out.
/// </summary>
[Serializable]
public class Suspension
{
    public bool status;
    public int daysLeft;

    public Suspension()
    {
        reset();
    }

    public void reset()
    {
        this.status = false;
        this.daysLeft = 0;
    }
}
