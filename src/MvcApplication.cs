/*
 * Acts as a string-keyed event hub: listeners register under a name, TriggerEvent invokes every
 * listener under that name, and unknown names are ignored.
 */
using UnityEngine;
using UnityEngine.Events;
using System.Collections.Generic;

public class MvcApplication  : MonoBehaviour
{
	public ControllerContainer controller;
	public ViewContainer view;
	private Dictionary<string, UnityEvent> eventDictionary = new Dictionary<string, UnityEvent>();

	public void AddEventListener(string eventName, UnityAction listener)
	{
		UnityEvent thisEvent;
		// The UnityEvent for a name is created on first registration and then reused.
		if (eventDictionary.TryGetValue(eventName, out thisEvent)) {
			thisEvent.AddListener(listener);
		} else {
			thisEvent = new UnityEvent ();
			thisEvent.AddListener (listener);
			eventDictionary.Add (eventName, thisEvent);
		}
	}

	public void RemoveEventListener(string eventName, UnityAction listener)
	{
		UnityEvent thisEvent;
		// An unknown name does nothing, and an emptied UnityEvent stays in the dictionary.
		if (eventDictionary.TryGetValue(eventName, out thisEvent)) {
			thisEvent.RemoveListener (listener);
		} 
	}

	public void TriggerEvent(string eventName)
	{
		UnityEvent thisEvent;
		if (eventDictionary.TryGetValue(eventName, out thisEvent)) {
			thisEvent.Invoke ();
		}
	}
}
