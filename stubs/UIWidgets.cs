// Stand-in for the UIWidgets asset: Tabs and CenteredSlider, with no drawing.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace UIWidgets
{
    public class Tab
    {
        public string Name;
        public GameObject TabObject;
    }

    public class Tabs : MonoBehaviour
    {
        public class TabSelectEvent : UnityEvent<int> { }

        /// <summary>The tabs, filled by the host when it builds the scene.</summary>
        public List<Tab> TabObjects = new List<Tab>();

        public TabSelectEvent OnTabSelect = new TabSelectEvent();

        /// <summary>Shows the named tab's object, hides the others and reports the tab's index.</summary>
        public void SelectTab(string tabName)
        {
            int index = TabObjects.FindIndex(t => t.Name == tabName);
            if (index < 0) return;
            for (int i = 0; i < TabObjects.Count; i++) TabObjects[i].TabObject.SetActive(i == index);
            OnTabSelect.Invoke(index);
        }
    }

    public class CenteredSlider : MonoBehaviour
    {
        public int Value;
    }
}
