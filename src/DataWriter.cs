using System.IO;
using System.Text;

/// <summary>
/// Writes little-endian binary data into memory.
/// </summary>
public sealed class DataWriter
{
	private readonly MemoryStream stream = new MemoryStream();

	private readonly BinaryWriter writer;

	public DataWriter()
	{
		writer = new BinaryWriter(stream, Encoding.Unicode);
	}

	public void addInt32(int value)
	{
		writer.Write(value);
	}

	public void WriteFloat(float value)
	{
		writer.Write(value);
	}

	public void addByte(byte value)
	{
		writer.Write(value);
	}

	public void addBool(bool value)
	{
		writer.Write(value);
	}

	public void WriteBytes(byte[] value)
	{
		writer.Write(value);
	}

	/// <summary>
	/// The length as an int, then each char as two bytes.
	/// </summary>
	public void addCharArray(string value)
	{
		writer.Write(value.Length);
		writer.Write(value.ToCharArray());
	}

	public void addHex(Hex value)
	{
		writer.Write(value.Q);
		writer.Write(value.R);
	}

	public byte[] ToArray()
	{
		writer.Flush();
		return stream.ToArray();
	}
}

/// <summary>
/// Reads what DataWriter writes, in the same order. Reading past the end throws.
/// </summary>
public sealed class DataReader
{
	private readonly BinaryReader reader;

	public DataReader(byte[] data)
	{
		reader = new BinaryReader(new MemoryStream(data), Encoding.Unicode);
	}

	public int getInt32()
	{
		return reader.ReadInt32();
	}

	/// <summary>
	/// A 16-bit unsigned value.
	/// </summary>
	public ushort ReadUInt16()
	{
		return reader.ReadUInt16();
	}

	public float ReadFloat()
	{
		return reader.ReadSingle();
	}

	public byte getByte()
	{
		return reader.ReadByte();
	}

	public bool getBool()
	{
		return reader.ReadBoolean();
	}

	public byte[] ReadBytes(int count)
	{
		byte[] bytes = reader.ReadBytes(count);
		if (bytes.Length != count)
		{
			throw new EndOfStreamException();
		}
		return bytes;
	}

	public string getCharArray()
	{
		int length = reader.ReadInt32();
		return new string(reader.ReadChars(length));
	}

	public Hex getHex()
	{
		int q = reader.ReadInt32();
		return new Hex(q, reader.ReadInt32());
	}
}
