// One queued call to the game server: NetManager packs it, posts RequestString to URL on a worker thread,
// then hands back the answer on the main thread (SetResponseStringData, Complete).
public abstract class HttpCommandBase
{
	private const float DEFAULT_TIME_OUT = 10f;

	private string path;
	private string url;
	protected string responseString;

	protected HttpCommandBase(string path)
	{
		this.path = path;
	}

	// full address, fixed in Pack on the main thread (the worker thread only reads it)
	public string URL
	{
		get { return url; }
	}

	public string RequestString { get; protected set; }

	public float TimeOut
	{
		get { return DEFAULT_TIME_OUT; }
	}

	public virtual void Pack()
	{
		url = GameObjectSingleton<NetManager>.Instance.URL + path;
	}

	public void SetResponseStringData(string data)
	{
		responseString = data;
	}

	public abstract void Complete();
}
