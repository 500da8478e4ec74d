/*
 * Keeps a list of listeners and hands each event to every one of them, in the order they
 * registered.
 */
using System.Collections;

public class EventNotifier 
{
	public ArrayList listeners = new ArrayList();
	
	public void RegisterListener(EventListener listener)
	{
		listeners.Add(listener);
	}
	
	public void UnRegisterListener(EventListener listener)
	{
		listeners.Remove(listener);
	}
	
	public void notify(Event_EVRAREX eventOccurred)
	{
		foreach(EventListener listener in listeners)
		{
			listener.EventOccurred(eventOccurred);
		}
	}
}
