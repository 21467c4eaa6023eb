// Stand-in for the game's server, which can't run here: it answers in process, records every
// message it gets, and answers requests from the state that a run sets.
using System.Collections.Generic;
using Com.Dorvoro.Mango.Pvp.Messages;
using Newtonsoft.Json;

public static class GameServer
{
	public static readonly List<object> received = new List<object>();
	/// <summary>
	/// The chest state that ChestsRequest gets; while null, the request stays unanswered.
	/// </summary>
	public static ChestsResponse chests;
	public static int reward;
	public static int percentSaved;

	/// <summary>
	/// Returns the answer to a request, or null for a notification. The chest state goes out as a
	/// copy, as over the wire.
	/// </summary>
	public static object Receive(object msg)
	{
		received.Add(msg);
		if (msg is ChestsRequest)
		{
			return JsonConvert.DeserializeObject<ChestsResponse>(JsonConvert.SerializeObject(chests));
		}
		if (msg is AdRequest)
		{
			return new AdResponse { Reward = reward, PercentSaved = percentSaved };
		}
		if (msg is AdWatchedRequest)
		{
			return new AdWatchedResponse();
		}
		return null;
	}
}
