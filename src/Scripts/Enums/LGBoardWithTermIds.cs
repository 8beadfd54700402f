/// <summary>
/// Two term ids valued 0 and 1; ToString returns each name unchanged.
/// </summary>
public enum LGBoardWithTermIds
{
	LGAPP_ebiz_rules,
	LGRUSH_PaymentAct
}
