// Marks the objects (map objects) that an AccountMsg may concern
public interface IAccountMsgParam
{
}
