// Marks the protocol objects shared by client and server binary messages
public interface ICommonBinaryContract
{
}
