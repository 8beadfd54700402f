/*
 * Declares dialog result codes and an OS type, with ANDROID as 0 and IOS as 1.
 */
using UnityEngine;




public enum MNDialogResult
{
	YES,
	NO,
	RATED,
	REMIND,
	DECLINED,
	CLOSED
};




public enum OsType
{
	ANDROID = 0, 
	IOS
}
