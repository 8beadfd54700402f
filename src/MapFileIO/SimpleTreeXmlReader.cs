/*
 * Reads the tree from an in-memory XmlDocument with a stack of cursors. Each entry holds a node
 * plus the child most recently opened under it. Calling OpenNode repeatedly under one parent walks
 * its children in document order, skipping comments, and CloseNode pops back to the parent.
 * Attribute getters read the current node's attributes, and value getters read the inner text of
 * its first child element with the given name. Open or OpenResource must run before any
 * navigation, since they create the stack with the document itself at the bottom.
 */
using UnityEngine;
using System;
using System.IO;
using System.Collections.Generic;

/// <summary>
/// xmlファイルから読み出し
/// </summary>
public class SimpleTreeXmlReader : SimpleTreeFileReader
{
    /// <summary>
    /// 読み込んだxmlドキュメント
    /// </summary>
    private System.Xml.XmlDocument xmlDoc;

    /// <summary>
    /// 現在操作中のスタックポインタ
    /// </summary>
    private Stack<STACKITEM> currentStack;

	/// <summary>
	/// スタック情報
	/// </summary>
    private struct STACKITEM
	{
        /// <summary>
        /// The element (or the document, for the bottom entry) that getters read from.
        /// </summary>
        public System.Xml.XmlNode node;
        /// <summary>
        /// Last child opened under node; OpenNode continues from here instead of searching again.
        /// </summary>
        public System.Xml.XmlNode child;
        /// <summary>
        /// child starts null so the first OpenNode under this node searches by name.
        /// </summary>
        public STACKITEM(System.Xml.XmlNode node)
        {
            this.node = node;
            this.child = null;
        }
	}

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SimpleTreeXmlReader() : base()
    {
        // Document and cursor stack stay unset until one of the open methods runs.
        this.xmlDoc = null;
    }
    public SimpleTreeXmlReader(string path) : this()
    {
        OpenResource(path);
    }
    public SimpleTreeXmlReader(TextAsset data) : this()
    {
        OpenResource(data);
    }
    public SimpleTreeXmlReader(byte[] dataBytes) : this()
    {
        OpenResource(dataBytes);
    }

    /// <summary>
    /// 浮動少数点列情報区切り文字列
    /// </summary>
    static readonly char[] STRING_DELIMITER = new char[] { ',' };

    /// <summary>
    /// 指定したファイルを開く
    /// </summary>
    /// <param name="path">ファイルパス</param>
    public void Open(string path)
    {
        //ドキュメントの読み込み
        this.xmlDoc = new System.Xml.XmlDocument();
        // With no resolver the document does not fetch external DTDs or entities while loading.
        this.xmlDoc.XmlResolver = null;
        this.xmlDoc.Load(path);

        //スタック初期化
        this.currentStack = new Stack<STACKITEM>();
        // The document node is the bottom entry, so the first OpenNode finds the root element
        // among its children.
        this.currentStack.Push(new STACKITEM(xmlDoc));
    }

    /// <summary>
    /// 指定したResourceファイルを開く
    /// </summary>
    /// <param name="data"></param>
    public override void OpenResource(TextAsset data)
    {
        //ドキュメントの読み込み
        this.xmlDoc = new System.Xml.XmlDocument();
        this.xmlDoc.XmlResolver = null;
        // Same setup as Open, parsing the TextAsset's bytes from memory.
        this.xmlDoc.Load(new MemoryStream(data.bytes));

        //スタック初期化
        this.currentStack = new Stack<STACKITEM>();
        this.currentStack.Push(new STACKITEM(xmlDoc));
    }

    public override void OpenResource(byte[] dataBytes)
    {
        //ドキュメントの読み込み
        this.xmlDoc = new System.Xml.XmlDocument();
        this.xmlDoc.XmlResolver = null;
        // Same setup again for raw bytes, as used by CreateFromResource(byte[]).
        this.xmlDoc.Load(new MemoryStream(dataBytes));

        //スタック初期化
        this.currentStack = new Stack<STACKITEM>();
        this.currentStack.Push(new STACKITEM(xmlDoc));
    }

    /// <summary>
    /// 現在のファイルを閉じる
    /// </summary>
    public override void Close()
    {
        // Only the document reference is cleared; the cursor stack is not reset.
        this.xmlDoc = null;
    }

    /// <summary>
    /// 指定したノードを開く
    /// </summary>
    /// <param name="name">ノード名</param>
    public override void OpenNode(string name)
    {
        //現在のカーソルを取得
        var item = currentStack.Peek();
        // Only the first call searches by name with SelectSingleNode; later calls take the next
        // sibling and then check its name. With children <a/><a/><b/>, calling OpenNode("a"),
        // CloseNode, OpenNode("a"), CloseNode, OpenNode("b") visits them in order, but asking for
        // "b" right after the first "a" finds the second "a" and fails.
        if (item.child == null)
        {
            //子の最初の要素を取得
            item.child = item.node.SelectSingleNode(name);
        }
        else
        {
            //次の要素
            item.child = item.child.NextSibling;
        }

        // Comment nodes are skipped so they neither match nor count as a position.
        while (item.child != null && item.child.NodeType == System.Xml.XmlNodeType.Comment )
        {
            item.child = item.child.NextSibling;
        }
        // On failure nothing is pushed, so later reads still address the parent and its saved
        // child position does not advance.
        if ( item.child == null || item.child.Name != name)
        {
            Debug.LogError("Cannot find XmlElement " + name);
            if (item.child != null)
            {
                Debug.LogError("Type Missmatch : " + item.child.Name + " != " + name);
            }
            return;
        }

        //更新情報をpush
        currentStack.Pop();
        currentStack.Push(item);
        // The opened child becomes the current node with a fresh, null child cursor.
        currentStack.Push(new STACKITEM(item.child));
    }

    /// <summary>
    /// 現在のノードを閉じる
    /// </summary>
	public override void CloseNode()
	{
        // Popping returns to the parent, whose stored child cursor remembers where the next
        // OpenNode continues.
        currentStack.Pop();
	}

    /// <summary>
    /// attributeから取得
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <returns>指定したデータ</returns>
	public override bool GetBoolAttr(string name)
	{
		// bool.Parse accepts "True"/"False" in any case, which covers the writer's bool.ToString
		// output.
		return bool.Parse( GetStringAttr( name ) );
	}
	public override byte GetByteAttr(string name)
	{
		return byte.Parse( GetStringAttr( name ) );
	}
	public override short GetSIntAttr(string name)
	{
		return short.Parse( GetStringAttr( name ) );
	}
	public override int GetIntAttr(string name)
	{
		return int.Parse( GetStringAttr( name ) );
	}
	public override float GetFloatAttr(string name)
	{
		// Invariant culture matches the writer's float formatting, so "0.5" parses the same on
		// every locale.
		return float.Parse( GetStringAttr( name ), System.Globalization.CultureInfo.InvariantCulture );
	}
	public override string GetStringAttr(string name)
	{
        // A missing attribute makes the indexer return null, so reading Value throws
        // NullReferenceException.
        return currentStack.Peek().node.Attributes[name].Value;
    }

    /// <summary>
    /// 現在の要素数を取得する
    /// </summary>
    /// <returns></returns>
    public override int GetChildCount()
    {
        // Counts every non-comment child node, text nodes included; an element holding only text
        // counts 1.
        int count = 0;
        var item = currentStack.Peek();
        foreach (var child in item.node.ChildNodes)
        {
            if (((System.Xml.XmlNode)child).NodeType != System.Xml.XmlNodeType.Comment)
                ++count;
        }
        return count;
    }

    /// <summary>
    /// NodeArrayから取得
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <returns>指定したデータ</returns>
    public override bool GetBool(string name)
    {
        return bool.Parse(GetString(name));
    }
    public override byte GetByte(string name)
    {
        return byte.Parse(GetString(name));
    }
    public override short GetSInt(string name)
    {
        return short.Parse(GetString(name));
    }
    public override int GetInt(string name)
    {
        return int.Parse(GetString(name));
    }
    public override float GetFloat(string name)
    {
        return float.Parse(GetString(name), System.Globalization.CultureInfo.InvariantCulture);
    }
    public override string GetString(string name)
    {
        // The indexer returns the first child element with this name; if none exists it is null
        // and InnerText throws.
        return currentStack.Peek().node[name].InnerText;
    }

    /// <summary>
    /// 浮動小数点リストを取得
    /// </summary>
    /// <param name="name"></param>
    /// <param name="count"></param>
    /// <param name="vals"></param>
    protected override void GetFloatsAttr(string name, int count, float[] vals)
    {
        // Empty pieces are dropped, so "1,,2" yields two entries; fewer than count entries makes
        // strs[n] throw.
        var strs = GetStringAttr(name).Split(STRING_DELIMITER, StringSplitOptions.RemoveEmptyEntries);
        for (int n = 0; n < count; ++n)
        {
            vals[n] = float.Parse(strs[n], System.Globalization.CultureInfo.InvariantCulture);
        }
    }
    protected override void GetFloats(string name, int count, float[] vals)
    {
        // Same parsing as GetFloatsAttr, taking the text of the named child element instead of an
        // attribute.
        var strs = GetString(name).Split(STRING_DELIMITER, StringSplitOptions.RemoveEmptyEntries);
        for (int n = 0; n < count; ++n)
        {
            vals[n] = float.Parse(strs[n], System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
