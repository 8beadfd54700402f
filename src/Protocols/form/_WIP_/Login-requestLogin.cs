using UnityEngine;

public class LoginBonus
{
	public int		accumulatePresent;
	public string	accumulatePresentMsg;
	public int		accumulateRewardAmount;	// ログインボーナスによって手に入れた宝石数
}
