/*
 * Fills a player's career totals with random numbers scaled by rating. Goalkeepers get zero goals,
 * cards and mom, while won, lost and age are drawn for every role.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerHistory
{
    public int age;
    public int goals;
    public int won, lost;
    public int yellow, red;
    public int mom;

    public PlayerHistory()
    {
        this.goals = this.won = this.lost = this.yellow = this.red = this.mom = this.age = 0;
    }

    public void updateWRTRating(Role role, int rating)
    {
        if (Role.GK == role)
        {
            this.goals = 0;
            this.yellow = 0;
            this.red = 0;
            this.mom = 0;
        }
        else
        {
            // The int Range excludes its max, so rating 4 draws 1 to 15 and adds 4, giving 5 to 19
            // goals.
            this.goals = Mathf.Abs(UnityEngine.Random.Range(1, rating * rating)) + rating;
            this.yellow = Mathf.Abs(UnityEngine.Random.Range(1, rating * rating / 2)) + (rating / 2);
            this.red = Mathf.Abs(UnityEngine.Random.Range(1, rating / 4)) + (rating / 4);
            // Reads won and lost before they are redrawn below, so it uses the values from the
            // previous call, or zero.
            this.mom = Mathf.Abs(UnityEngine.Random.Range(1, (this.won + this.lost) / 4));
        }

        this.won = Mathf.Abs(UnityEngine.Random.Range(1, rating * rating / 4)) + (rating / 4);
        this.lost = Mathf.Abs(UnityEngine.Random.Range(1, rating * rating / 4)) + (rating / 2);
        // Age is 20 to 31, because the max of 32 is excluded.
        this.age = Mathf.Abs(UnityEngine.Random.Range(20, 32));
    }
}
