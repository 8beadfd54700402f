/*
 * Reads the binary tree stream produced by SimpleTreeBinWriter from a byte array or TextAsset
 * through a BinaryReader. Node and attribute lookup by name reads nothing, so values come back
 * strictly in the order they were written. Every Get call must mirror the writer's Add calls one
 * for one. OpenNode reads the two-byte child count stored at the head of the node and pushes it on
 * a stack. GetChildCount peeks at the innermost open node, and CloseNode pops it.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;

public class SimpleTreeBinReader : SimpleTreeFileReader
{
    /// <summary>
    /// ファイル参照用のストリーム
    /// </summary>
    private BinaryReader reader;

    /// <summary>
    /// ツリーのスタック
    /// </summary>
    private Stack<NodeInfo> currentStack;

    /// <summary>
    /// Only childCount is filled in; the depth of the stack tracks how many OpenNode calls are
    /// still unclosed.
    /// </summary>
    private struct NodeInfo
    {
        public int seek;
        public string name;
        public ushort childCount;
    }

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SimpleTreeBinReader()  : base()
    {
        this.reader = null;
        this.currentStack = null;
    }
    public SimpleTreeBinReader(string path) : this()
    {
        OpenResource(path);
    }
    public SimpleTreeBinReader(TextAsset data) : this()
    {
        OpenResource(data);
    }
    public SimpleTreeBinReader(byte[] data) : this()
    {
        OpenResource(data);
    }

    /// <summary>
    /// 指定したResourecファイルを開く
    /// </summary>
    /// <param name="data"></param>
    public override void OpenResource(TextAsset data)
    {
        // Each open starts a fresh stack, so nodes left open from a previous resource are dropped.
        this.reader = new BinaryReader(new MemoryStream(data.bytes));
        this.currentStack = new Stack<NodeInfo>();
    }
    public override void OpenResource(byte[] dataBytes)
    {
        this.reader = new BinaryReader(new MemoryStream(dataBytes));
        this.currentStack = new Stack<NodeInfo>();
    }

    /// <summary>
    /// 読み出し用ファイルを閉じる
    /// </summary>
    public override void Close()
    {
        // Closing the BinaryReader also closes its MemoryStream, and any later read on this
        // instance fails until a resource is opened again.
        reader.Close();
        this.reader = null;
    }

    /// <summary>
    /// 指定したノードを開く
    /// </summary>
    /// <param name="name">ノード名</param>
    public override void OpenNode(string name)
    {
        var info = new NodeInfo();
        //ノードを検索
        SelectNode(name);

        //子ノード数を取得
        info.childCount = reader.ReadUInt16();

        //現在のノードとして追加
        currentStack.Push(info);
    }

    /// <summary>
    /// ノードを閉じる
    /// </summary>
	public override void CloseNode()
	{
        // Nothing is read here because the writer leaves no end marker; a call with no open node
        // throws InvalidOperationException.
        var info = currentStack.Pop();
    }

    /// <summary>
    /// attributeから取得
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <returns>指定したデータ</returns>
	public override bool GetBoolAttr(string name)
	{
        SelectAttr(name);
        return reader.ReadBoolean();
    }
	public override byte GetByteAttr(string name)
	{
        SelectAttr(name);
        return reader.ReadByte();
    }
	public override short GetSIntAttr(string name)
	{
        SelectAttr(name);
        return reader.ReadInt16();
    }
	public override int GetIntAttr(string name)
	{
        SelectAttr(name);
        return reader.ReadInt32();
    }
	public override float GetFloatAttr(string name)
	{
        SelectAttr(name);
        return reader.ReadSingle();
    }
	public override string GetStringAttr(string name)
	{
        SelectAttr(name);
        // ReadString expects the length-prefixed encoding written by BinaryWriter.Write(string).
        return reader.ReadString();
    }

    /// <summary>
    /// 現在の要素数を取得する
    /// </summary>
    /// <returns></returns>
    public override int GetChildCount()
    {
        // Throws InvalidOperationException if no node is open.
        var info = currentStack.Peek();
        return info.childCount;
    }

    /// <summary>
    /// NodeArrayから取得
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <returns>指定したデータ</returns>
    public override bool GetBool(string name)
    {
        SelectNode(name);
        return reader.ReadBoolean();
    }
    public override byte GetByte(string name)
    {
        SelectNode(name);
        return reader.ReadByte();
    }
    public override short GetSInt(string name)
    {
        SelectNode(name);
        return reader.ReadInt16();
    }
    public override int GetInt(string name)
    {
        SelectNode(name);
        return reader.ReadInt32();
    }
    public override float GetFloat(string name)
    {
        SelectNode(name);
        return reader.ReadSingle();
    }
    public override string GetString(string name)
    {
        SelectNode(name);
        return reader.ReadString();
    }

    /// <summary>
    /// アトリビュートを検索
    /// </summary>
    /// <param name="name"></param>
    void SelectAttr(string name)
    {
    }

    /// <summary>
    /// ノードを検索
    /// </summary>
    /// <param name="name"></param>
    void SelectNode(string name)
    {
    }

    /// <summary>
    /// 浮動小数点リストを取得
    /// </summary>
    /// <param name="name"></param>
    /// <param name="count"></param>
    /// <param name="vals"></param>
    protected override void GetFloatsAttr(string name, int count, float[] vals)
    {
        SelectAttr(name);
        // No count is stored in the stream, so the caller supplies it; vals must hold at least
        // count elements, and reading a different count than was written shifts every later value.
        for (int i = 0; i < count; ++i)
        {
            vals[i] = reader.ReadSingle();
        }
    }
    protected override void GetFloats(string name, int count, float[] vals)
    {
        SelectNode(name);
        for (int i = 0; i < count; ++i)
        {
            vals[i] = reader.ReadSingle();
        }
    }
}
