/*
 * Reads a saved tree of named nodes, each carrying attributes and child values, through one
 * abstract interface. The static factories check the first bytes of the data against "<?xml" and
 * build either SimpleTreeXmlReader or SimpleTreeBinReader. Subclasses supply the cursor
 * (OpenNode/CloseNode) and the primitive getters. This base builds Color, Vector and Quaternion
 * values from float lists and parses comma-joined arrays. All composite getters on one instance
 * share the scratch array temps and copy its values out before returning.
 */
using UnityEngine;
using System;
using System.ComponentModel;

/// <summary>
/// Simple Tree ファイル
/// ツリー構造のデータを保存する
/// </summary>
public abstract class SimpleTreeFileReader
{
    /// <summary>
    /// 一時変数
    /// </summary>
    private float[] temps;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public SimpleTreeFileReader()
    {
        // Four slots cover the largest request any composite getter makes (Color, Vector4 and
        // Quaternion each ask for 4 floats).
        temps = new float[4];
    }

    /// <summary>
    /// xmlファイルのバイナリヘッダ
    /// XmlSimpleTreeReaderとBinSimpleTreeのアダプタクラスを生成
    /// </summary>
    /// <param name="path"></param>
    /// <returns></returns>
    static readonly byte[] XML_HEADER = new byte[] { (byte)'<', (byte)'?', (byte)'x', (byte)'m', (byte)'l' };
    /// <summary>
    /// Loads through AssetBundleManager.ResourcesLoad and expects a TextAsset at least as long as
    /// XML_HEADER, because the loop indexes bytes[0..4] without a length check.
    /// </summary>
    public static SimpleTreeFileReader CreateFromResource(string path)
    {
        //リソースを読み込み
        var data = AssetBundleManager.ResourcesLoad( path ) as TextAsset;

        //ヘッダーがXMLでなかったらバイナリアクセサ
        var bytes = data.bytes;
        // The first mismatching byte returns the binary reader, and only a full five-byte match
        // falls through to XML; e.g. data starting "<?xml version" gives SimpleTreeXmlReader.
        for (int i = 0; i < XML_HEADER.Length; i++)
        {
            if (XML_HEADER[i] != bytes[i])
            {
                return new SimpleTreeBinReader(data);
            }
        }

        //XML形式で読み出し用ファイルを作成
        return new SimpleTreeXmlReader(data);
    }
    /// <summary>
    /// Does the same header test on raw bytes without loading a resource, so dataBytes must hold at
    /// least five bytes.
    /// </summary>
    public static SimpleTreeFileReader CreateFromResource(byte[] dataBytes)
    {
        //ヘッダーがXMLでなかったらバイナリアクセサ
        for (int i = 0; i < XML_HEADER.Length; i++)
        {
            if (XML_HEADER[i] != dataBytes[i])
            {
                return new SimpleTreeBinReader(dataBytes);
            }
        }

        //XML形式で読み出し用ファイルを作成
        return new SimpleTreeXmlReader(dataBytes);
    }

    /// <summary>
    /// 指定したResourcesファイルを開く
    /// </summary>
    /// <param name="path">Resourcesから始まるパス</param>
    public void OpenResource(string path)
    {
        // Unlike CreateFromResource, this goes straight to Resources.Load rather than
        // AssetBundleManager.
        var data = Resources.Load(path) as TextAsset;
        OpenResource(data);
        data = null;
    }

    /// <summary>
    /// 指定したResourceファイルを開く
    /// </summary>
    /// <param name="data"></param>
    public abstract void OpenResource(TextAsset data);
    public abstract void OpenResource(byte[] data);

    /// <summary>
    /// 読み出し用ファイルを閉じる
    /// </summary>
    public abstract void Close();

    /// <summary>
    /// 指定したノードを開く
    /// </summary>
    /// <param name="name">ノード名</param>
    public abstract void OpenNode(string name);

    /// <summary>
    /// ノードを閉じる
    /// </summary>
    public abstract void CloseNode();

    /// <summary>
    /// attributeから取得
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <returns>指定したデータ</returns>
    public abstract bool GetBoolAttr(string name);
    public abstract byte GetByteAttr(string name);
    public abstract short GetSIntAttr(string name);
    public abstract int GetIntAttr(string name);
    public abstract float GetFloatAttr(string name);
    public abstract string GetStringAttr(string name);

    /// <summary>
    /// 現在のノード数を取得する
    /// </summary>
    /// <returns></returns>
    public abstract int GetChildCount();

    /// <summary>
    /// NodeArrayから取得
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <returns>指定したデータ</returns>
    public abstract bool GetBool(string name);
    public abstract byte GetByte(string name);
    public abstract short GetSInt(string name);
    public abstract int GetInt(string name);
    public abstract float GetFloat(string name);
    public abstract string GetString(string name);

    /// <summary>
    /// 浮動小数点リストを取得
    /// </summary>
    /// <param name="name"></param>
    /// <param name="count"></param>
    /// <param name="vals"></param>
    protected abstract void GetFloatsAttr(string name, int count, float[] vals);
    /// <summary>
    /// Implementations must fill vals[0..count-1] from the named child value, so vals needs at
    /// least count entries.
    /// </summary>
    protected abstract void GetFloats(string name, int count, float[] vals);


    #region 参照専用アクセサ
    /// <summary>
    /// attributeから取得
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <returns>指定したデータ</returns>
    public Color GetColorAttr(string name)
    {
        // Component order r,g,b,a matches the order SimpleTreeFileWriter.AddColorAttr writes.
        GetFloatsAttr(name, 4, temps);
        return new Color(temps[0], temps[1], temps[2], temps[3]);
    }
    public Vector2 GetVector2Attr(string name)
    {
        GetFloatsAttr(name, 2, temps);
        return new Vector2(temps[0], temps[1]);
    }
    public Vector3 GetVector3Attr(string name)
    {
        GetFloatsAttr(name, 3, temps);
        return new Vector3(temps[0], temps[1], temps[2]);
    }
    public Vector4 GetVector4Attr(string name)
    {
        GetFloatsAttr(name, 4, temps);
        return new Vector4(temps[0], temps[1], temps[2], temps[3]);
    }
    public Quaternion GetQuaternionAttr(string name)
    {
        GetFloatsAttr(name, 4, temps);
        // Reads x,y,z,w in the same order the writer's AddQuaternionAttr emits them.
        return new Quaternion(temps[0], temps[1], temps[2], temps[3]);
    }
    public T[] GetArrayAttr<T>(string name) where T : struct 
    {
        // An attribute that is empty or only whitespace yields null, not an empty array.
        return StringToArray<T>(GetStringAttr(name));
    }

    /// <summary>
    /// NodeArrayから取得
    /// </summary>
    /// <param name="name">タグ名</param>
    /// <returns>指定したデータ</returns>
    public Color GetColor(string name)
    {
        // Same as GetColorAttr, but the floats come from a child element's text instead of an
        // attribute.
        GetFloats(name, 4, temps);
        return new Color(temps[0], temps[1], temps[2], temps[3]);
    }
    public Vector2 GetVector2(string name)
    {
        GetFloats(name, 2, temps);
        return new Vector2(temps[0], temps[1]);
    }
    public Vector3 GetVector3(string name)
    {
        GetFloats(name, 3, temps);
        return new Vector3(temps[0], temps[1], temps[2]);
    }
    public Vector4 GetVector4(string name)
    {
        GetFloats(name, 4, temps);
        return new Vector4(temps[0], temps[1], temps[2], temps[3]);
    }
    public Quaternion GetQuaternion(string name)
    {
        GetFloats(name, 4, temps);
        return new Quaternion(temps[0], temps[1], temps[2], temps[3]);
    }
    public T[] GetArray<T>(string name) where T : struct
    {
        return StringToArray<T>(GetString(name));
    }

    //','区切りの文字列から配列変換
    public T[] StringToArray<T>( string str ) where T : struct 
    {
        // Only the whole string is trimmed, and an empty result returns null, which mirrors
        // ArrayToString writing empty text for null or empty arrays.
        str = str.Trim();
        if ( str.Length == 0 ) { return null; }
        string[] array = str.Split(',');
        T[] ret = new T[array.Length];
        // The TypeDescriptor converter for T parses each piece with the invariant culture; e.g.
        // "1.5,2" as float gives {1.5f, 2f} regardless of the machine's decimal separator.
        TypeConverter tconv = TypeDescriptor.GetConverter(typeof(T));
        for (int i = 0; i < array.Length; ++i)
        {
            ret[i] = (T)tconv.ConvertFromInvariantString(array[i]);
        }
        return ret;
    }

    #endregion

}
