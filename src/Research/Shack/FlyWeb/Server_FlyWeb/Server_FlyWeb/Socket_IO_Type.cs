/// <summary>
/// Five socket operation kinds numbered 0 to 4; IO_Bind is the default.
/// </summary>
public enum Socket_IO_Type
{
    IO_Bind,
    IO_Accept,
    IO_Connect,
    IO_Read,
    IO_Write,
}
