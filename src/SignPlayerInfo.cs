/*
 * Shows the details of one player that the user's team can sign, and drives the sign button. A
 * name from the list is looked up among the signable players of the current league's user team. If
 * it is found, the player is stored, the button is turned on and the texts are filled. clear
 * resets the texts, turns the button off and turns off every toggle in the group.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SignPlayerInfo : MvcBehaviour  {

    /// <summary>
    /// Read by the sign button's lambda at click time, so a click signs whoever was selected last.
    /// </summary>
    private Player selectedPlayer;

    [SerializeField]
    private Text name;

    [SerializeField]
    private Text age;

    [SerializeField]
    private Text shooting;

    [SerializeField]
    private Text speed;

    [SerializeField]
    private Text passing;

    [SerializeField]
    private Text tackling;

    [SerializeField]
    private Text creativity;

    [SerializeField]
    private Text goalkeeping;

    [SerializeField]
    private Text price;

    [SerializeField]
    private Button sign;

    void Start () {
        sign.onClick.AddListener(() => SignPlayers.instance.signPlayers(selectedPlayer));
        sign.interactable = false;

        clear();
    }

    /// <summary>
    /// Turning the button off and clearing the player first means a failed lookup leaves nothing
    /// signable. The texts are not cleared, so they still show the previous player.
    /// </summary>
    public void populateSelected(string name)
    {
        sign.interactable = false;
        selectedPlayer = null;

        List<Player> signablePlayers = DataManager.instance.data.allLeagues.getCurrentLeague().getUserTeam().getSignablePlayers();

        foreach(Player p in signablePlayers)
        {
            // The first player with a matching name wins, and the loop stops there.
            if(p.name == name)
            {
                selectedPlayer = p;
                sign.interactable = true;
                break;
            }
        }

        // The button's state doubles as the found flag, because it was only turned on inside the
        // match branch.
        if (sign.IsInteractable())
        {
            populate(selectedPlayer);
        }
    }

    private void populate(Player player)
    {
        name.text = player.name;
        age.text = "AGE " + player.history.age;
        shooting.text = player.strength.shooting.sValue;
        speed.text = player.strength.speed.sValue;
        passing.text = player.strength.passing.sValue;
        tackling.text = player.strength.tackling.sValue;
        creativity.text = player.strength.creativity.sValue;
        goalkeeping.text = player.strength.goalkeeping.sValue;
        // The price is cut to an int and grouped with the culture's separator, so 1234567.8 shows
        // as "1,234,567".
        price.text = string.Format("{0:0,0}", (int)player.price.fValue);
    }

    public void clear()
    {
        name.text = "NAME";
        age.text = "AGE ";
        shooting.text = goalkeeping.text = creativity.text = tackling.text = passing.text = speed.text = price.text = "0";
        sign.interactable = false;

        // Needs an object tagged "SignToggleGroup" with a ToggleGroup in the scene, so the list's
        // selection is cleared along with the panel.
        GameObject.FindGameObjectWithTag("SignToggleGroup").gameObject.GetComponent<ToggleGroup>().SetAllTogglesOff();
    }
}
