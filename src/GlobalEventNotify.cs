/*
 * A singleton event hub keyed by integer event ids. Persistent handlers are registered by
 * UIEventType and stay until removed. Once handlers are added by id and are dropped at the next
 * Fire of that id. A list is created the first time an id is touched, even by a remove or a fire.
 */
using System;
using System.Collections.Generic;

public enum UIEventType
{
	GetUserinfo_Success = 1,
	MONEYUPDATE = 2,
}

public class GlobalEventNotify : LMMonoSingleton<GlobalEventNotify>
{
	private Dictionary<int, List<Action<int, object>>> mListeners = new Dictionary<int, List<Action<int, object>>>();
	private Dictionary<int, List<Action<int, object>>> mOnceListeners = new Dictionary<int, List<Action<int, object>>>();

	public void RegisterEvent(UIEventType type, Action<int, object> handler)
	{
		GetList(mListeners, (int)type).Add(handler);
	}

	public void UnRegisterEvent(UIEventType type, Action<int, object> handler)
	{
		GetList(mListeners, (int)type).Remove(handler);
	}

	public void addOnceEventListener(int eventId, Action<int, object> handler)
	{
		GetList(mOnceListeners, eventId).Add(handler);
	}

	public void removeEventListener(int eventId, Action<int, object> handler)
	{
		GetList(mOnceListeners, eventId).Remove(handler);
		GetList(mListeners, eventId).Remove(handler);
	}

	public void Fire(int eventId, object body)
	{
		List<Action<int, object>> once = GetList(mOnceListeners, eventId);
		// Handlers run from a copy, and the once list is cleared before any handler runs. A
		// handler that adds or removes handlers during Fire therefore affects only later fires.
		// Persistent handlers run before once handlers.
		List<Action<int, object>> handlers = new List<Action<int, object>>(GetList(mListeners, eventId));
		handlers.AddRange(once);
		once.Clear();
		foreach (Action<int, object> handler in handlers)
		{
			handler(eventId, body);
		}
	}

	private static List<Action<int, object>> GetList(Dictionary<int, List<Action<int, object>>> listeners, int eventId)
	{
		List<Action<int, object>> list;
		if (!listeners.TryGetValue(eventId, out list))
		{
			list = new List<Action<int, object>>();
			listeners[eventId] = list;
		}
		return list;
	}
}
