/*
 * Contract for objects notified when an Event_EVRAREX occurs.
 */
using UnityEngine;

public interface EventListener
	{
	void EventOccurred(Event_EVRAREX eventOccurred);
	}
