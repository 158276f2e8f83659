/*
 * Makes one list row act as a toggle in the nearest parent ToggleGroup, so selecting a row shows
 * that player in the info panel.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SignPlayerUnit : MonoBehaviour  {
    
    void Start () {
        gameObject.GetComponent<Toggle>().group = gameObject.transform.GetComponentInParent<ToggleGroup>();
        gameObject.GetComponent<Toggle>().onValueChanged.AddListener(toggle);
    }

    private void toggle(bool result)
    {
        if (result)
        {
            SoundManager.instance.tap();
            // The name is read from the "Name Panel/Name" child text, and events that turn the row
            // off are ignored.
            SignPlayers.instance.playerInfo.populateSelected(gameObject.transform.FindChild("Name Panel").gameObject.transform.FindChild("Name").gameObject.transform.GetComponent<Text>().text);
        }
    }
}
