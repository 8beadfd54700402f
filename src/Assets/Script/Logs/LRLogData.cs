using System;
using Newtonsoft.Json;

// Base of the Growthy log records: the public L_* fields, sent as one JSON object
public abstract class LRLogData
{
	public string L_TIME;

	// stamps the record with the client time; each record calls it first in its constructor
	protected void PreSerialize()
	{
		L_TIME = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");
	}

	public override string ToString()
	{
		return JsonConvert.SerializeObject(this);
	}
}
