using System.IO;

// A protocol object that reads itself from binary
public interface IBinaryReadContract
{
	void Read(BinaryReader reader);
}
