/*
 * Holds the four controllers that MvcApplication exposes through its controller field.
 */
using UnityEngine;

public class ControllerContainer : MvcBehaviour
{
    public FixturesController fixtures;
    public MatchController match;
    public MatchSummaryController matchSummary;
    public TrainingController training;
}
