// Stand-in for the LINE game SDK (renamed ZaldaTra in this project): its request/response models, the product list
// model of the billing service, the login result and the phase names. The SDK's enums (ZaldaTraCommand/Error/
// Status/UILanguage) are in src eNum.cs.
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ZaldaTra
{
	public enum ZaldaTraPhase
	{
		SANDBOX,
		ALPHA,
		REAL
	}

	public class ZaldaTraRequestDataModel
	{
		public string serviceId;
		public string transactionId;
		public string request;
	}

	public class ZaldaTraResponseModel
	{
		public int status;
		public int command;
		public string transactionId;
		public string serviceId;
		public JSONNode RstMsg;
		public bool isCache;
	}

	public class ZaldaTraPurchaseProductsModel
	{
		public ArrayList productIds = new ArrayList();

		public string ToJson()
		{
			return new JObject { { "productIds", JArray.FromObject(productIds) } }.ToString(Formatting.None);
		}
	}

	// The SDK's login result holder; LineManager creates one and reads the login from the response instead.
	public class ZaldaTraLoginResult
	{
	}
}
