using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// Map files: what the writers put down, the reader that sniffs the header reads back in the same order.
public class MapFileTests : System.IDisposable
{
	readonly CultureInfo culture = CultureInfo.CurrentCulture;

	public void Dispose()
	{
		CultureInfo.CurrentCulture = culture;
	}

	[Theory]
	[InlineData(false, "")]
	[InlineData(true, "")]
	[InlineData(true, "de-DE")]	// a device whose decimal separator is a comma
	public void ReaderReadsWhatTheWriterWrote(bool xml, string culture)
	{
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		string path = Path.Combine(Path.GetTempPath(), "LineRushTests", xml ? "map.xml" : "map.bytes");
		Directory.CreateDirectory(Path.GetDirectoryName(path));
		SimpleTreeFileWriter w = xml ? (SimpleTreeFileWriter)new SimpleTreeXmlWriter() : new SimpleTreeBinWriter();
		w.Create(path);
		w.CreateNode("MapFile");
		w.AddIntAttr("count", 2);
		w.CreateNode("Road");
		w.AddString("name", "road_a");
		w.AddVector3("pos", new Vector3(1f, 2.5f, -3f));
		w.CloseNode();
		w.CreateNode("Road");
		w.AddFloat("speed", 12.5f);
		w.AddArray("lanes", new[] { 0, 2 });
		w.CloseNode();
		w.CloseNode();
		w.Close();

		SimpleTreeFileReader r = SimpleTreeFileReader.CreateFromResource(File.ReadAllBytes(path));
		Assert.IsType(xml ? typeof(SimpleTreeXmlReader) : typeof(SimpleTreeBinReader), r);
		r.OpenNode("MapFile");
		Assert.Equal(2, r.GetIntAttr("count"));
		Assert.Equal(2, r.GetChildCount());
		r.OpenNode("Road");
		Assert.Equal("road_a", r.GetString("name"));
		Assert.Equal(new Vector3(1f, 2.5f, -3f), r.GetVector3("pos"));
		r.CloseNode();
		r.OpenNode("Road");
		Assert.Equal(12.5f, r.GetFloat("speed"));
		Assert.Equal(new[] { 0, 2 }, r.GetArray<int>("lanes"));
		r.CloseNode();
		r.CloseNode();
		r.Close();
	}
}
