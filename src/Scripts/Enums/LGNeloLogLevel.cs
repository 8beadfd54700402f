/// <summary>
/// Five log levels valued 0 to 4 in declared order, debug being 2.
/// </summary>
public enum LGNeloLogLevel
{
	infomation,
	warning,
	debug,
	error,
	fatal
}
