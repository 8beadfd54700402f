using System.Collections.Generic;

// Table from an enum's int value to a value of T
public class DictEnumKeyGenericVal<T> : Dictionary<int, T>
{
}
