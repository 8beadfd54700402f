/// <summary>
/// Implementers return a string from one parameterless method, ReadJson.
/// </summary>
public interface IJsonReadContract
{
    string ReadJson();
}
