/*
 * Holds the whole saved game state as one serializable object, and its constructor builds a fresh
 * default for every section. Formations and playing styles are each kept as a list that pairs a
 * type with a Strength6Unit. Each list sits beside a selected type that starts on the 442
 * formation and the balanced style. The selected type is a separate field, so the lists themselves
 * mark nothing as chosen.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

[Serializable]
public class Data
{
    public bool userPrefs;
    public AllLeagues allLeagues;
    public IapData iapData;
    public MatchEventData matchEventData;
    public MapData mapData;
    public UIData uiData;
    public MoneyData moneyData;
    public TrainingData trainingData;
    public TicketsData ticketsData;
    public ShopData shopData;

    public Vector2 goals;

    /// <summary>
    /// Only the type is stored here; its Strength6Unit is in the formationData entry of the same
    /// type.
    /// </summary>
    public FormationType selectedFormationType;
    public List<FormationData> formationData;

    public StyleType selectedStyleType;
    public List<StyleData> styleData;

    public CommentaryData commentary;

    public bool isRated;

    public Data()
    {
        this.userPrefs = false;
        this.allLeagues = new AllLeagues();
        this.iapData = new IapData();
        this.matchEventData = new MatchEventData();
        this.mapData = new MapData();
        this.uiData = new UIData();
        this.moneyData = new MoneyData();
        this.trainingData = new TrainingData();
        this.ticketsData = new TicketsData();
        this.shopData = new ShopData();
        this.goals = Vector2.zero;


        this.selectedFormationType = FormationType._442;
        this.formationData = new List<FormationData>();
        // Five entries, one per formation type; every formation value here is zero or positive.
        this.formationData.Add(new FormationData(FormationType._442, new Strength6Unit(5, 0, 0, 0, 0, 0)));
        this.formationData.Add(new FormationData(FormationType._433, new Strength6Unit(0, 5, 0, 0, 0, 0)));
        this.formationData.Add(new FormationData(FormationType._343, new Strength6Unit(10, 0, 0, 0, 0, 0)));
        this.formationData.Add(new FormationData(FormationType._451, new Strength6Unit(5, 0, 10, 0, 5, 0)));
        this.formationData.Add(new FormationData(FormationType._352, new Strength6Unit(15, 0, 5, 0, 0, 0)));


        this.selectedStyleType = StyleType.BALANCED;
        this.styleData = new List<StyleData>();
        // Six styles; unlike the formations, some of these values are negative, e.g. ATTACK pairs
        // 25 and 20 with -5 and -10.
        this.styleData.Add(new StyleData(StyleType.BALANCED, new Strength6Unit(0, 0, 0, 5, 0, 0)));
        this.styleData.Add(new StyleData(StyleType.DEFENSIVE, new Strength6Unit(-10, 0, 0, 5, 10, 5)));
        this.styleData.Add(new StyleData(StyleType.KEEP_THE_BALL, new Strength6Unit(-10, 0, 5, 20, 0, 0)));
        this.styleData.Add(new StyleData(StyleType.HARD_TACKLING, new Strength6Unit(-5, 0, -5, 0, 30, 0)));
        this.styleData.Add(new StyleData(StyleType.COUNTER_ATTACK, new Strength6Unit(5, 5, 5, 5, 5, 0)));
        this.styleData.Add(new StyleData(StyleType.ATTACK, new Strength6Unit(25, 20, 0, 0, -5, -10)));

        this.commentary = new CommentaryData();

        // Both flags, userPrefs and isRated, start false on a new game.
        this.isRated = false;
    }
}
