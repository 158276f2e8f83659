using System;
using System.Collections.Generic;

/// <summary>
/// Commentary sentences for match events. The templates are static, so nothing of them is saved.
/// In a sentence {p1} stands for the player who did it and {p2} for the one who helped.
/// </summary>
[Serializable]
public class CommentaryData
{
    private const string P1 = "{p1}";
    private const string P2 = "{p2}";

    // Each template is 2-3 sentences shown one after another; the last one carries the event.
    private static readonly string[][] goalTemplates =
    {
        new string[] { "{p2} finds {p1} with a long ball...", "{p1} takes one touch and shoots...", "GOAL! {p1} scores!" },
        new string[] { "{p2} swings in a cross from the wing...", "GOAL! {p1} heads it into the net!" },
        new string[] { "{p1} wins the ball in midfield...", "A quick one-two with {p2}...", "GOAL! {p1} slots it past the keeper!" },
        new string[] { "{p2} rolls a free kick to {p1}...", "GOAL! {p1} curls it into the top corner!" }
    };

    private static readonly string[][] yellowCardTemplates =
    {
        new string[] { "{p1} slides in late on his man...", "Yellow card for {p1}!" },
        new string[] { "{p1} pulls back a shirt to stop the break...", "{p2} pleads with the referee...", "{p1} is booked!" },
        new string[] { "{p1} argues with the referee...", "The referee shows {p1} a yellow card!" }
    };

    private static readonly string[][] redCardTemplates =
    {
        new string[] { "{p1} goes in with both feet...", "Red card! {p1} is sent off!" },
        new string[] { "{p1} brings down the last man...", "{p2} can't believe it...", "{p1} sees red and has to leave!" },
        new string[] { "{p1} lashes out after a tackle...", "Straight red for {p1}!" }
    };

    private static readonly string[][] fillTemplates =
    {
        new string[] { "{p1} passes to {p2}...", "{p2} keeps the ball moving." },
        new string[] { "{p1} runs down the wing...", "His cross is cleared, {p2} waiting in vain." },
        new string[] { "{p2} lays it off to {p1}...", "{p1} tries his luck from distance...", "Wide of the post." },
        new string[] { "{p1} and {p2} hold the ball in midfield...", "Patient build-up play." }
    };

    public CommentaryData() { }

    /// <summary>
    /// A new list with the sentences of one template, chosen at random for the type; NONE gives an
    /// empty list.
    /// </summary>
    public List<string> getRandomCommentaryTemplate(MatchEventType type)
    {
        string[][] templates = null;
        switch (type)
        {
            case MatchEventType.GOAL: templates = goalTemplates; break;
            case MatchEventType.YELLOW_CARD: templates = yellowCardTemplates; break;
            case MatchEventType.RED_CARDS: templates = redCardTemplates; break;
            case MatchEventType.FILL: templates = fillTemplates; break;
        }
        if (templates == null)
        {
            return new List<string>();
        }
        return new List<string>(templates[UnityEngine.Random.Range(0, templates.Length)]);
    }

    /// <summary>
    /// Fills the markers of the names given; a null name leaves its marker as it is, so plain
    /// comments such as "Half Time!" come back unchanged.
    /// </summary>
    public static string replaceName(string p1, string p2, string sentence)
    {
        string s = sentence;
        if (p1 != null) s = s.Replace(P1, p1);
        if (p2 != null) s = s.Replace(P2, p2);
        return s;
    }
}
