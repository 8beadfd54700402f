using System;
using JsonFx.Json;

// A typed server call: the request goes out as JSON, the answer is read into TRes and given to the callback.
public class LRServer<TReq, TRes> : HttpCommandBase where TReq : ReqBase where TRes : ResBase
{
	private TReq req;
	private Action<TRes> callback;

	private LRServer(string path, TReq req, Action<TRes> callback) : base(path)
	{
		this.req = req;
		this.callback = callback;
	}

	public static void Request(string path, TReq req, Action<TRes> callback)
	{
		GameObjectSingleton<NetManager>.Instance.PushHttpCommand(new LRServer<TReq, TRes>(path, req, callback));
	}

	public override void Pack()
	{
		base.Pack();
		// the runtime type, so that a subclass sent as its base (ReqGetQuestReward) keeps its fields
		RequestString = JsonWriter.Serialize((object)req);
	}

	public override void Complete()
	{
		TRes res = JsonReader.Deserialize<TRes>(responseString);
		if (callback != null)
		{
			callback(res);
		}
	}
}
