/*
 * Converts Unity vectors, quaternions and colors to and from two storage forms: comma-separated
 * invariant-culture text in an XML attribute or element body, and raw 32-bit floats in a binary
 * stream. It also wraps creating and loading XmlDocument objects. Each Save method has a Load
 * counterpart that reads the components back in the order they were written, so a change to one
 * must be made to the other. A new document is built with CreateXmlDocument, then
 * CreateXmlElementRoot, then CreateXmlElement for each child under that root.
 */
using System;
using System.IO;
using System.Globalization;
using System.Xml;

using UnityEngine;
using System.Text.RegularExpressions;
using System.Reflection;

/* Data type handling utility  */
public static class DataHandlerUtil
{
	static public XmlDocument CreateXmlDocument()
	{
		XmlDocument xmlDoc = new XmlDocument();
		if( null == xmlDoc )
		{
			return null;
		}
		
		// Adds the declaration (version 1.0, encoding utf-8, standalone yes) before any element,
		// so it comes first when the document is saved.
		xmlDoc.AppendChild(xmlDoc.CreateXmlDeclaration("1.0","utf-8","yes"));
		return xmlDoc;
	}
	
	static public XmlDocument LoadXmlDocument(string strPath)
	{
		XmlDocument xmlDoc = new XmlDocument();
		if( null != xmlDoc )
		{
			// Clearing the resolver stops Load from fetching any external DTD or entity that the
			// file refers to.
			xmlDoc.XmlResolver = null;
			xmlDoc.Load(strPath);	
		}
		
		return xmlDoc;
	}
	static public XmlDocument LoadXmlDocumentBytes(string bytesData)
	{
		XmlDocument xmlDoc = new XmlDocument();
		if( null != xmlDoc )
		{
			xmlDoc.XmlResolver = null;
			xmlDoc.LoadXml(bytesData);
		}
		
		return xmlDoc;
	}

	/// <summary>
	/// strPath is relative to a Resources folder and has no file extension. A missing asset, or one
	/// that is not a TextAsset, returns null instead of a document.
	/// </summary>
	static public XmlDocument LoadXmlDocFromResource(string strPath)
	{
		TextAsset asset = (Resources.Load(strPath) as TextAsset);
		if (null == asset)
		{
			return null;
		}

		XmlDocument xmlDoc = XMLDocLoader.LoadXML(asset);
		asset = null;

        return xmlDoc;
	}
	
	static public XmlElement CreateXmlElementRoot(XmlDocument xmlDoc, string strName)
	{
		if (null == xmlDoc)
		{
			new Exception("[DataHandler.CreateXmlElementRoot] - Missing XmlDocument reference");        
			return null;
		}
		
		XmlElement xmlElem = xmlDoc.CreateElement(strName);
		// The element becomes the document element. XmlDocument allows only one, so a second call
		// on the same document throws InvalidOperationException.
		xmlDoc.AppendChild(xmlElem);		
		
		return xmlElem;
	}
	
	/// <summary>
	/// A null strValue leaves the element empty. A null rootElem returns the element created but
	/// detached, and the caller must append it.
	/// </summary>
	static public XmlElement CreateXmlElement(XmlDocument xmlDoc, XmlElement rootElem, string strName, string strValue)
	{
		if( null == xmlDoc )
		{
			new Exception("[DataHandler.CreateXmlElementRoot] - Missing XmlDocument reference");        
			return null;
		}
		
		XmlElement xmlElem = xmlDoc.CreateElement(strName);
		if( null != strValue )
		{
			xmlElem.InnerText = strValue;
		}

		if( null != rootElem )
		{
			rootElem.AppendChild(xmlElem);	
		}
		
		return xmlElem;
	}	

	static public void SaveVector3ToXml(XmlElement element,string attributeName,Vector3 value)
	{
		// Invariant culture keeps '.' as the decimal mark in every locale, so it never collides
		// with the comma separator; for example, Vector3(1.5, -2, 0) becomes "1.5,-2,0".
		string stringValue = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2}", 
							 value.x, 
							 value.y, 
							 value.z); 
		// A null attributeName stores the text as the element body instead of as an attribute.
		if(null != attributeName)
		{
			element.SetAttribute(attributeName, stringValue);
		}
		else
		{
			element.InnerText = stringValue;
		}
	}
	
	static public void SaveVector4ToXml(XmlElement element,string attributeName,Vector4 value)
	{
		string stringValue = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", 
							 value.x, 
							 value.y, 
							 value.z,
							 value.w); 
		if(null != attributeName)
		{
			element.SetAttribute(attributeName, stringValue);
		}
		else
		{
			element.InnerText = stringValue;
		}
	}
	static public void SaveQuaternionToXml(XmlElement element,string attributeName,Quaternion value)
	{
		// Written in x, y, z, w order, which is the order LoadQuaternionFromXml reads back.
		Vector4 vec4 = new Vector4(value.x, value.y, value.z, value.w); 
		SaveVector4ToXml(element, attributeName, vec4);
	}

	static public Vector3 LoadVector3FromXml(string attributeValue)
	{
		// Parts map to x, y, z by position. Fewer than three parts throws
		// IndexOutOfRangeException, extra parts are ignored, and each part must parse under the
		// invariant culture.
		string[] splitString = Regex.Split(attributeValue, ",");
		return new Vector3(float.Parse(splitString[0], CultureInfo.InvariantCulture), float.Parse(splitString[1], CultureInfo.InvariantCulture), float.Parse(splitString[2], CultureInfo.InvariantCulture));
	}
	
	static public Vector4 LoadVector4FromXml(string attributeValue)
	{
		string[] splitString = Regex.Split(attributeValue, ",");
		return new Vector4(float.Parse(splitString[0], CultureInfo.InvariantCulture), float.Parse(splitString[1], CultureInfo.InvariantCulture), float.Parse(splitString[2], CultureInfo.InvariantCulture), float.Parse(splitString[3], CultureInfo.InvariantCulture));	
	}	
	
	static public Quaternion LoadQuaternionFromXml(string attributeValue)
	{
		string[] splitString = Regex.Split(attributeValue, ",");
		return new Quaternion(float.Parse(splitString[0], CultureInfo.InvariantCulture), float.Parse(splitString[1], CultureInfo.InvariantCulture), float.Parse(splitString[2], CultureInfo.InvariantCulture), float.Parse(splitString[3], CultureInfo.InvariantCulture));	
	}
	
	static public void SaveColorToXml(XmlElement element,string attributeName,Color value)
	{
		string stringValue = string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", 
							 value.r, 
							 value.g, 
							 value.b,
							 value.a);		
		if(null != attributeName)
		{
			element.SetAttribute(attributeName, stringValue);
		}
		else
		{
			element.InnerText = stringValue;
		}
	}
	static public Color LoadColorFromXml(string attributeValue)
	{
		string[] splitString = Regex.Split(attributeValue, ",");
		return new Color(float.Parse(splitString[0], CultureInfo.InvariantCulture), float.Parse(splitString[1], CultureInfo.InvariantCulture), float.Parse(splitString[2], CultureInfo.InvariantCulture), float.Parse(splitString[3], CultureInfo.InvariantCulture));	
	}

	/// <summary>
	/// Writes three 4-byte floats, 12 bytes in all, in x, y, z order, the order LoadVector3FromBin
	/// reads.
	/// </summary>
	static public void SaveVector3ToBin(BinaryWriter bw,Vector3 value)
	{
		bw.Write(value.x);
		bw.Write(value.y);
		bw.Write(value.z);
	}
	
	/// <summary>
	/// Writes four floats, 16 bytes. The quaternion and color writers use the same layout, so the
	/// stream does not record which type was stored.
	/// </summary>
	static public void SaveVector4ToBin(BinaryWriter bw,Vector4 value)
	{
		bw.Write(value.x);
		bw.Write(value.y);
		bw.Write(value.z);
		bw.Write(value.w);
	}
	static public void SaveQuaternionToBin(BinaryWriter bw,Quaternion value)
	{
		bw.Write(value.x);
		bw.Write(value.y);
		bw.Write(value.z);
		bw.Write(value.w);
	}
	
	/// <summary>
	/// Arguments are evaluated left to right, so the three reads fill x, y, z in stream order.
	/// </summary>
	static public Vector3 LoadVector3FromBin(BinaryReader br)
	{
		return new Vector3(br.ReadSingle(), br.ReadSingle(), br.ReadSingle());
	}
	
	static public Vector4 LoadVector4FromBin(BinaryReader br)
	{
		return new Vector4(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());	
	}	
	
	static public Quaternion LoadQuaternionFromBin(BinaryReader br)
	{
		return new Quaternion(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());	
	}
	static public void SaveColorToBin(BinaryWriter bw,Color value)
	{
		bw.Write(value.r);
		bw.Write(value.g);
		bw.Write(value.b);
		bw.Write(value.a);
	}
	/// <summary>
	/// Reads r, g, b, a, the order SaveColorToBin writes.
	/// </summary>
	static public Color LoadColorFromBin(BinaryReader br)
	{
		return new Color(br.ReadSingle(), br.ReadSingle(), br.ReadSingle(), br.ReadSingle());	
	}	
}
