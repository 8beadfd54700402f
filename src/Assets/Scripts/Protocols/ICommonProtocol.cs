/// <summary>
/// Joins three binary contracts and adds a read-only ushort Id.
/// </summary>
public interface ICommonProtocol : IBinaryWriteContract, IBinaryReadContract, ICommonBinaryContract
{
	ushort Id
	{
		get;
	}
}
