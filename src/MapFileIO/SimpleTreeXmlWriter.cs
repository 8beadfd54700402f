/*
 * Builds an XmlDocument in memory and writes it to disk only on Close. Create records the target
 * path and adds a UTF-8 declaration. CreateNode appends an element as root or under the top of the
 * element stack and pushes it. Attribute adds set attributes on that top element, while value adds
 * append a child element holding the text. Close saves the whole document with indentation and
 * UTF-8 without a byte-order mark, then drops it.
 */
using UnityEngine;
using System.Text;
using System.Collections.Generic;
using System.Xml;
using System.Globalization;

/// <summary>
/// xmlファイルに書き込む
/// </summary>
public class SimpleTreeXmlWriter : SimpleTreeFileWriter
{
	/// <summary>
	/// セーブ先のxmlドキュメント
	/// </summary>
	public XmlDocument xmlDoc { get; private set; }
    /// <summary>
    /// Set by Create and used only when Close writes the file.
    /// </summary>
    private string filePath;

	/// <summary>
	/// 現在追加作業中のノードのスタック
	/// </summary>
    private Stack<XmlElement> currentStack;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SimpleTreeXmlWriter() : base()
    {
        // Nothing can be added until Create builds the document and stack.
        this.xmlDoc = null;
        this.currentStack = null;
    }
    public SimpleTreeXmlWriter(string path) : this()
    {
        Create(path);
    }

    /// <summary>
    /// ファイル作成
    /// </summary>
    /// <param name="path"></param>
    public override void Create(string path)
    {
        // The path is only stored here; no file is opened until Close.
        this.filePath = path;
        //ドキュメントの作成
        this.xmlDoc = new XmlDocument();

        //標準のエンコーディング指定
        xmlDoc.AppendChild( xmlDoc.CreateXmlDeclaration("1.0", "utf-8", "yes") );

        //スタックの初期化
        this.currentStack = new Stack<XmlElement>();
    }

    /// <summary>
    /// ファイル書き込みのインターフェース
    /// </summary>
    public override void Close()
    {
        //タブを入れてフォーマットするライターを作成
        var writer = new XmlTextWriter( filePath, new System.Text.UTF8Encoding(false) );
        // Indented output puts each element on its own line; the reader ignores that whitespace
        // because XmlDocument does not preserve it by default.
        writer.Formatting = System.Xml.Formatting.Indented;
        xmlDoc.Save(writer);
        // Closing the writer flushes and releases the file.
        writer.Close();

        //ドキュメントを解放
        this.xmlDoc = null;
    }

    /// <summary>
    /// 現在のツリーにノードを追加
    /// </summary>
    /// <param name="name"></param>
    public override void CreateNode(string name)
    {
        //ノードの作成
        var node = xmlDoc.CreateElement(name);
        // An empty stack means a root element; XmlDocument allows only one document element, so a
        // second top-level CreateNode fails.
        if (currentStack.Count == 0)
        {
            //ルート要素として追加
            xmlDoc.AppendChild(node);
        }
        else
        {
            //親ノードに追加
            currentStack.Peek().AppendChild(node);
        }

        //スタックにプッシュ
        currentStack.Push(node);
    }

    /// <summary>
    /// 現在のノードを閉じる
    /// </summary>
    public override void CloseNode()
    {
        // Pops back to the parent so following adds target it.
        currentStack.Pop();
    }

    /// <summary>
    /// 通常データ追加
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <param name="d">データ</param>
    public override void AddBoolAttr(string name, bool d)
    {
        // bool.ToString writes "True"/"False", which bool.Parse reads back.
        AddStringAttr(name, d.ToString());
    }
    public override void AddByteAttr(string name, byte d)
    {
        AddStringAttr(name, d.ToString());
    }
    public override void AddSIntAttr(string name, short d)
    {
        AddStringAttr(name, d.ToString());
    }
    public override void AddIntAttr(string name, int d)
    {
        AddStringAttr(name, d.ToString());
    }
    public override void AddFloatAttr(string name, float d)
    {
        // Invariant culture, paired with the reader's invariant float parsing.
        AddStringAttr(name, d.ToString(CultureInfo.InvariantCulture));
    }
    /// <summary>
    /// SetAttribute replaces an existing attribute of the same name, so the last value written
    /// wins.
    /// </summary>
    public override void AddStringAttr(string name, string d)
    {
        // 現在スタックにあるのがAttrの最終ノードのハズ
        XmlNode current = currentStack.Peek();
        ((XmlElement)current).SetAttribute( name, d );
    }

    /// <summary>
    /// 通常データ追加
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <param name="d">データ</param>
    public override void AddBool(string name, bool d)
    {
        AddString(name, d.ToString());
    }
    public override void AddByte(string name, byte d)
    {
        AddString(name, d.ToString());
    }
    public override void AddSInt(string name, short d)
    {
        AddString(name, d.ToString());
    }
    public override void AddInt(string name, int d)
    {
        AddString(name, d.ToString());
    }
    public override void AddFloat(string name, float d)
    {
        AddString(name, d.ToString(CultureInfo.InvariantCulture));
    }
    public override void AddString(string name, string d)
    {
        // Each call appends a new child element, so two calls with one name produce two children,
        // and the reader's GetString returns the first.
        XmlElement current = currentStack.Peek();

        var node = xmlDoc.CreateElement(name);
        node.InnerText = d;
        //中心ノードの子供に追加
        current.AppendChild(node);
    }

    protected override void AddFloatsAttr(string name, params float[] vals)
    {
        // Only 2, 3 or 4 components produce output, and any other length writes nothing; e.g.
        // Vector3(1, 2.5, 0) becomes "1,2.5,0", which GetFloatsAttr splits on commas.
        switch (vals.Length)
        {
            case 2:
                AddStringAttr( name, string.Format( CultureInfo.InvariantCulture, "{0},{1}", vals[0], vals[1] ) );
                break;
            case 3:
                AddStringAttr(name, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", vals[0], vals[1], vals[2]));
                break;
            case 4:
                AddStringAttr(name, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", vals[0], vals[1], vals[2], vals[3] ));
                break;
        }
    }
    protected override void AddFloats(string name, params float[] vals)
    {
        // Same formatting as AddFloatsAttr, stored as the text of a child element.
        switch (vals.Length)
        {
            case 2:
                AddString(name, string.Format(CultureInfo.InvariantCulture, "{0},{1}", vals[0], vals[1]));
                break;
            case 3:
                AddString(name, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", vals[0], vals[1], vals[2]));
                break;
            case 4:
                AddString(name, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", vals[0], vals[1], vals[2], vals[3]));
                break;
        }
    }
}
