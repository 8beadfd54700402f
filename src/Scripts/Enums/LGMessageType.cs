/// <summary>
/// Eleven message kinds, valued 0 through 10 in declared order.
/// </summary>
public enum LGMessageType
{
	heart_send_1,
	heart_send_2,
	heart_send_3,
	heart_request_1,
	heart_request_2,
	invite_1,
	invite_2,
	rankup_1,
	rankup_2,
	partytime_request_1,
	partytime_request_2
}
