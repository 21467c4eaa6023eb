using System;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Talks to the game server. A response goes to every callback registered for its type, then to
/// the callback of the request that asked for it, when one was given.
/// </summary>
public class ConnectionHandler : Singleton<ConnectionHandler>
{
	private readonly List<Delegate> responseCallbacks = new List<Delegate>();

	public void SendNotification(object msg)
	{
		GameServer.Receive(msg);
	}

	public void SendRequest<T>(object msg, Action<T> callback)
	{
		object response = GameServer.Receive(msg);
		if (response == null)
		{
			return;
		}
		foreach (Action<T> registered in responseCallbacks.OfType<Action<T>>().ToList())
		{
			registered((T)response);
		}
		if (callback != null)
		{
			callback((T)response);
		}
	}

	/// <summary>
	/// The owner is the object the callback belongs to.
	/// </summary>
	public void RegisterResponseCallback<T>(Action<T> callback, object owner)
	{
		responseCallbacks.Add(callback);
	}
}
