/*
 * Defines the write side that mirrors SimpleTreeFileReader. Subclasses implement Create, node
 * nesting through CreateNode/CloseNode, the primitive attribute and child-value writers, and
 * Close. This base turns Unity structs into float lists in component order and arrays into
 * comma-joined invariant-culture strings. Calls are expected in the order Create, then balanced
 * CreateNode … Add* … CloseNode groups, then Close.
 */
using UnityEngine;
using System.Text;
using System.Globalization;

/// <summary>
/// Simple Tree ファイル書き出しクラス
/// </summary>
public abstract class SimpleTreeFileWriter
{
    /// <summary>
    /// ファイル書き込みのインターフェース
    /// </summary>
    /// <param name="path"></param>
    public abstract void Create(string path);
    /// <summary>
    /// Ends the output started by Create; in the XML subclass this is the point where the document
    /// is actually written.
    /// </summary>
    public abstract void Close();

    /// <summary>
    /// ノード作成
    /// </summary>
    /// <param name="name"></param>
    public abstract void CreateNode(string name);
	/// <summary>
	/// Returns to the parent node, so each CreateNode needs a matching CloseNode for later adds to
	/// land on the right element.
	/// </summary>
	public abstract void CloseNode();

	/// <summary>
	/// 通常データ追加（Attribute）
	/// </summary>
	/// <param name="name">タグ名</param>
	/// <param name="d">データ</param>
	public abstract void AddBoolAttr(string name, bool d);
	public abstract void AddByteAttr(string name, byte d);
	public abstract void AddSIntAttr(string name, short d);
	public abstract void AddIntAttr(string name, int d);
	public abstract void AddFloatAttr(string name, float d);
	public abstract void AddStringAttr(string name, string d);

    /// <summary>
    /// 通常データ追加（Node）
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <param name="d">データ</param>
    public abstract void AddBool(string name, bool d);
    public abstract void AddByte(string name, byte d);
    public abstract void AddSInt(string name, short d);
    public abstract void AddInt(string name, int d);
    public abstract void AddFloat(string name, float d);
    public abstract void AddString(string name, string d);

    /// <summary>
    /// 浮動小数点リストを追加
    /// </summary>
    /// <param name="name"></param>
    /// <param name="vals"></param>
    protected abstract void AddFloatsAttr(string name, params float[] vals);
    /// <summary>
    /// Receives components in the order the struct helpers below pass them; readers expect that
    /// same order back.
    /// </summary>
    protected abstract void AddFloats(string name, params float[] vals);

    #region 書き込み専用のアクセサ

    /// <summary>
    /// Attributeの追加
    /// </summary>
    /// <param name="name"></param>
    /// <param name="d"></param>
    public void AddColorAttr(string name, Color d)
	{
        // r,g,b,a order is the order GetColorAttr and GetColor read back.
        AddFloatsAttr( name, d.r, d.g, d.b, d.a );
	}
	public void AddVector2Attr(string name, Vector2 d)
	{
        AddFloatsAttr(name, d.x, d.y);
    }
	public void AddVector3Attr(string name, Vector3 d)
	{
        AddFloatsAttr(name, d.x, d.y, d.z);
    }
	public void AddVector4Attr(string name, Vector4 d)
	{
        AddFloatsAttr(name, d.x, d.y, d.z, d.w);
    }
	public void AddQuaternionAttr(string name, Quaternion d)
	{
        // Quaternion components go out as x,y,z,w, matching the reader's Quaternion constructor
        // order.
        AddFloatsAttr(name, d.x, d.y, d.z, d.w);
    }
    public void AddArrayAttr<T>(string name, T[] ds) where T : struct
    {
        // Stores the whole array as one comma-joined attribute string that GetArrayAttr parses
        // back.
        AddStringAttr(name, ArrayToString<T>(ds));
    }
    public void AddValuesAttr<T>(string name, params T[] ds) where T : struct
    {
        // Same output as AddArrayAttr, but takes the values as a params list, e.g.
        // AddValuesAttr("ids", 1, 2, 3) writes "1,2,3".
        AddStringAttr(name, ArrayToString<T>(ds));
    }

    /// <summary>
    /// Nodeの追加
    /// </summary>
    /// <param name="name"></param>
    /// <param name="d"></param>
    public void AddColor(string name, Color d)
    {
        AddFloats(name, d.r, d.g, d.b, d.a);
    }
    public void AddVector2(string name, Vector2 d)
    {
        AddFloats(name, d.x, d.y);
    }
    public void AddVector3(string name, Vector3 d)
    {
        AddFloats(name, d.x, d.y, d.z);
    }
    public void AddVector4(string name, Vector4 d)
    {
        AddFloats(name, d.x, d.y, d.z, d.w);
    }
    public void AddQuaternion(string name, Quaternion d)
    {
        AddFloats(name, d.x, d.y, d.z, d.w);
    }
    public void AddArray<T>(string name, T[] ds) where T : struct
    {
        AddString(name, ArrayToString<T>(ds));
    }
    public void AddValues<T>(string name, params T[] ds) where T : struct
    {
        AddString(name, ArrayToString<T>(ds));
    }

    /// <summary>
    /// ','区切りで配列を出力
    /// </summary>
    public string ArrayToString<T>(T[] ds) where T : struct
    {
		// Null and empty arrays both become empty text, which the reader's StringToArray turns
		// back into null.
		if ( ds == null || ds.Length == 0 ) { return string.Empty; }
        // Invariant culture keeps '.' as the decimal mark and matches the reader's parsing; e.g.
        // {1.5f, 2f} becomes "1.5,2".
        StringBuilder builder = new StringBuilder(System.Convert.ToString(ds[0], CultureInfo.InvariantCulture));
        for (int i = 1; i < ds.Length; i++)
        {
            builder.Append(',').Append(System.Convert.ToString(ds[i], CultureInfo.InvariantCulture));
        }
        return builder.ToString();
    }
    #endregion
}
