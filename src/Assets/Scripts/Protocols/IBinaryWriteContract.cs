using System.IO;

// A protocol object that writes itself in binary
public interface IBinaryWriteContract
{
	void Write(BinaryWriter writer);
}
