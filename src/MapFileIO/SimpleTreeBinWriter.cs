/*
 * Writes a binary tree without names to a file, for SimpleTreeBinReader to read back in the same
 * order. CreateNode writes a two-byte child count placeholder, records its offset and pushes it on
 * a stack. Each child value or nested node added afterwards raises the count of the innermost open
 * node, while attributes do not. CloseNode seeks back to patch the final count into the
 * placeholder, then returns to the end of the file. Every CreateNode therefore needs a matching
 * CloseNode before Close.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class SimpleTreeBinWriter : SimpleTreeFileWriter
{
    /// <summary>
    /// 書き出しストリーム
    /// </summary>
    BinaryWriter writer;

    /// <summary>
    /// Entries are structs, so a change is made by popping, editing and pushing back, as OnAddChild
    /// does.
    /// </summary>
    private Stack<NodeInfo> currentStack;
	
    private struct NodeInfo
    {
        public int seek;
        public ushort childCount;
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SimpleTreeBinWriter() : base()
    {
        this.writer = null;
        this.currentStack = null;
    }

    public SimpleTreeBinWriter(string path) : this()
    {
        Create( path );
    }

    /// <summary>
    /// ファイル作成
    /// </summary>
    /// <param name="path"></param>
    public override void Create(string path)
    {
        // FileMode.Create replaces any existing file at the path.
        writer = new BinaryWriter(new FileStream(path, FileMode.Create));
        currentStack = new Stack<NodeInfo>();
    }

    /// <summary>
    /// ファイル書き込みのインターフェース
    /// </summary>
    public override void Close()
    {
        writer.Close();
        writer = null;
    }

    /// <summary>
    /// ノード作成
    /// </summary>
    /// <param name="name"></param>
    public override void CreateNode(string name)
    {
        //ノードを作成
        WriteNode(name);

        //親に自分を数えさせる
        if (currentStack.Count > 0)
        {
            // The root node has no parent, so only nested nodes are counted.
            OnAddChild();
        }

        //現在のデータをプッシュ
        var info = new NodeInfo();
        // This is the offset of the placeholder, for example 10 if the node starts after 10 bytes;
        // CloseNode later overwrites these two bytes with the real child count.
        info.seek = (int)writer.Seek(0, SeekOrigin.Current);
        info.childCount = 0;
        writer.Write(info.childCount);

        //自分の情報をスタックに
        currentStack.Push(info);
    }

    /// <summary>
    /// ノードを閉じる
    /// </summary>
    public override void CloseNode()
    {
        var info = currentStack.Pop();
        //ポインタを戻して、ノード数を書き込む。
        writer.Seek(info.seek, SeekOrigin.Begin);
        // For a node with one int attribute and two int children, the bytes are a count of 0, four
        // attribute bytes and eight child bytes; here the 0 becomes 2.
        writer.Write(info.childCount);
        //ポインタを戻す
        writer.Seek(0, SeekOrigin.End);
    }

    /// <summary>
    /// 通常データ追加
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <param name="d">データ</param>
	public override void AddBoolAttr(string name, bool d)
	{
        WriteAttr(name);
        writer.Write(d);
    }
	public override void AddByteAttr(string name, byte d)
	{
        WriteAttr(name);
        writer.Write(d);
    }
	public override void AddSIntAttr(string name, short d)
	{
        WriteAttr(name);
        writer.Write(d);
    }
	public override void AddIntAttr(string name, int d)
	{
        WriteAttr(name);
        writer.Write(d);
    }
	public override void AddFloatAttr(string name, float d)
	{
        WriteAttr(name);
        writer.Write(d);
    }
	public override void AddStringAttr(string name, string d)
	{
        WriteAttr(name);
        writer.Write(d);
    }

    /// <summary>
    /// 通常データ追加
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <param name="d">データ</param>
    public override void AddBool(string name, bool d)
    {
        // An open node is required, because Pop on an empty stack throws
        // InvalidOperationException.
        OnAddChild();
        WriteNode(name);
        writer.Write(d);
    }
    public override void AddByte(string name, byte d)
    {
        OnAddChild();
        WriteNode(name);
        writer.Write(d);
    }
    public override void AddSInt(string name, short d)
    {
        OnAddChild();
        WriteNode(name);
        writer.Write(d);
    }
    public override void AddInt(string name, int d)
    {
        OnAddChild();
        WriteNode(name);
        writer.Write(d);
    }
    public override void AddFloat(string name, float d)
    {
        OnAddChild();
        WriteNode(name);
        writer.Write(d);
    }
    public override void AddString(string name, string d)
    {
        OnAddChild();
        WriteNode(name);
        writer.Write(d);
    }

    private void WriteAttr(string name)
    {
        //名前は書かない
    }

    private void WriteNode(string name)
    {
        //名前は書かない
    }

    private void OnAddChild()
    {
        var info = currentStack.Pop();
        // childCount is a ushort, so past 65535 children it wraps to 0 in an unchecked context.
        ++info.childCount;
        currentStack.Push(info);
    }

    protected override void AddFloatsAttr(string name, params float[] vals)
    {
        // The array length is not written, so the reader must be given the same count to stay
        // aligned.
        WriteAttr(name);
        for (int i = 0; i < vals.Length; ++i)
        {
            writer.Write(vals[i]);
        }
    }
    protected override void AddFloats(string name, params float[] vals)
    {
        OnAddChild();
        WriteNode(name);
        for (int i = 0; i < vals.Length; ++i)
        {
            writer.Write(vals[i]);
        }
    }
}
