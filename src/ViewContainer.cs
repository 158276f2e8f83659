/*
 * Holds the four views that MvcApplication exposes through its view field.
 */
using UnityEngine;

public class ViewContainer : MvcBehaviour
{
    public FixturesView fixtures;
    public MatchView match;
    public MatchSummaryView matchSummary;
    public TrainingView training;
}
