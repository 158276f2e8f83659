// Stand-in for the store's billing: no store here, so every purchase answers unpaid. Only a test's
// own call may set it to paid (paid is internal, seen by the Tests assembly alone).
public static class Billing
{
    internal static bool paid;

    /// <summary>True when the store charged the player for the product.</summary>
    public static bool purchase(string productId)
    {
        return paid;
    }
}
