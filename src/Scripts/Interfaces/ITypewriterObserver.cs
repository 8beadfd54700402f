/// <summary>
/// Implementers receive a trigger string through one callback method.
/// </summary>
public interface ITypewriterObserver
{
	void OnTypewriterTrigger_Encountered(string trigger);
}
