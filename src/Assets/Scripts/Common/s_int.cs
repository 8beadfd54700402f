using System;

// An int kept XOR-masked in memory (protected against memory scanners), used as a plain int
[Serializable]
public struct s_int : IComparable<int>
{
	static readonly Random s_random = new Random();

	// a default value has key 0 and reads as 0
	int m_key;
	int m_masked;

	public s_int(int value)
	{
		m_key = s_random.Next() | 1;
		m_masked = value ^ m_key;
	}

	public int Value
	{
		get { return m_masked ^ m_key; }
	}

	public static implicit operator int(s_int v) { return v.Value; }
	public static implicit operator s_int(int v) { return new s_int(v); }
	public static s_int operator ++(s_int v) { return new s_int(v.Value + 1); }
	public static s_int operator --(s_int v) { return new s_int(v.Value - 1); }

	public int CompareTo(int other) { return Value.CompareTo(other); }
	public override bool Equals(object obj) { return obj is s_int ? ((s_int)obj).Value == Value : Value.Equals(obj); }
	public override int GetHashCode() { return Value.GetHashCode(); }
	public override string ToString() { return Value.ToString(); }
	public string ToString(string format) { return Value.ToString(format); }
}
