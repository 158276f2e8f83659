/*
 * Describes a squad member: identity, two roles, six strength values, a generated history, and a
 * price and rating derived from strength. setStaticData fills the identity and strength, picks the
 * shirt from the default role, and rewrites each strength's display text in the short K form. It
 * then calls populate, which gets the price and rating from StaticData and rebuilds the history
 * from that rating. Shirt holds the four role shirt names, and PlayerActivity keeps cards, goals
 * and fills, all starting empty.
 */
using System;

[Serializable]
public struct Shirt
{
    public static string ST = "ShirtST";
    public static string M = "ShirtM";
    public static string D = "ShirtD";
    public static string GK = "ShirtGK";
}

public class PlayerActivity
{
    public bool redCard, yellowCard;
    public int goals;
    public int fills;
    public PlayerActivity()
    {
        this.redCard = this.yellowCard = false;
        this.goals = this.fills = 0;
    }
}

[Serializable]
public class Player
{
    public string name;
    public int avatar;
    public string shirt;
	public Role defaultRole, actingRole;
    public PlayerState state;
    public PlayerStrength strength;
    public PlayerHistory history;
    public StrengthUnit price;
    public int rating;

    public PlayerActivity activity;

    //suspension
    public Suspension suspension;

    public Player()
    {
        this.name = "none";
        this.avatar = 0;
        this.state = PlayerState.Playing;
        this.shirt = string.Empty;
        // Both roles start as ST, and setStaticData later sets both to the given role.
        this.actingRole = this.defaultRole = Role.ST;
        this.strength = new PlayerStrength();
        this.history = new PlayerHistory();
        this.price.fValue = 0f;
        this.price.sValue = "0";
        this.rating = 0;

        this.suspension = new Suspension();
        this.activity = new PlayerActivity();
    }

    public void setStaticData(string name, int avatar, PlayerState state, Role role, PlayerStrength strength)
    {
        this.name = name;
        this.avatar = avatar;
        this.state = state;
        this.actingRole = this.defaultRole = role;
        // The strength object is stored by reference, so the text rewrites below also change the
        // caller's instance.
        this.strength = strength;
        // A role outside these four cases leaves shirt as it was.
        switch (this.defaultRole)
        {
            case Role.ST: this.shirt = Shirt.ST; break;
            case Role.M: this.shirt = Shirt.M; break;
            case Role.D: this.shirt = Shirt.D; break;
            case Role.GK: this.shirt = Shirt.GK; break;
        }
        
        this.strength.shooting.sValue = this.toString(this.strength.shooting.fValue);
        this.strength.speed.sValue = this.toString(this.strength.speed.fValue);
        this.strength.creativity.sValue = this.toString(this.strength.creativity.fValue);
        this.strength.passing.sValue = this.toString(this.strength.passing.fValue);
        this.strength.tackling.sValue = this.toString(this.strength.tackling.fValue);
        this.strength.goalkeeping.sValue = this.toString(this.strength.goalkeeping.fValue);

        populate();
    }

    /// <summary>
    /// Below 1000 the value is cut to a whole number, so 742.9 gives "742". From 1000 up it is
    /// divided by 1000, e.g. 1500 becomes 1.5, then passed to MyUtils.RoundUp with 2, and K is
    /// added.
    /// </summary>
    string toString(float value)
    {
        string temp = ((int)(value)).ToString();
        if (value >= 1000) temp = MyUtils.RoundUp(value / 1000, 2).ToString() + "K";
        return temp;
    }

    /// <summary>
    /// The rating must come before the history, which is rebuilt from it and overwrites any earlier
    /// history values.
    /// </summary>
    public void populate()
    {
        this.price.fValue = StaticData.getRandomPlayerPrice(this.strength);
        this.price.sValue = this.toString(this.price.fValue);
        this.rating = StaticData.getRating(this.strength);
        this.history.updateWRTRating(this.defaultRole, this.rating);
    }	
}
