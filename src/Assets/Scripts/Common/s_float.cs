using System;

// A float kept XOR-masked in memory (protected against memory scanners), used as a plain float
[Serializable]
public struct s_float : IComparable<float>
{
	static readonly Random s_random = new Random();

	// a default value has key 0 and reads as 0
	int m_key;
	int m_masked;

	public s_float(float value)
	{
		m_key = s_random.Next() | 1;
		m_masked = BitConverter.SingleToInt32Bits(value) ^ m_key;
	}

	public float Value
	{
		get { return BitConverter.Int32BitsToSingle(m_masked ^ m_key); }
	}

	public static implicit operator float(s_float v) { return v.Value; }
	public static implicit operator s_float(float v) { return new s_float(v); }
	public static s_float operator ++(s_float v) { return new s_float(v.Value + 1f); }
	public static s_float operator --(s_float v) { return new s_float(v.Value - 1f); }

	public int CompareTo(float other) { return Value.CompareTo(other); }
	public override bool Equals(object obj) { return obj is s_float ? ((s_float)obj).Value == Value : Value.Equals(obj); }
	public override int GetHashCode() { return Value.GetHashCode(); }
	public override string ToString() { return Value.ToString(); }
	public string ToString(string format) { return Value.ToString(format); }
}
