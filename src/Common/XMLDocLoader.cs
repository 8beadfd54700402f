/*
 * Parses XML from a Unity text asset's bytes, and saves a document as UTF-8 over an existing file.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using UnityEngine;

// ReSharper disable once CheckNamespace
public static class XMLDocLoader
{
    public static XmlDocument LoadXML(TextAsset xmlFile)
    {
		MemoryStream xmlReader = new MemoryStream( xmlFile.bytes );
		XmlReader reader = XmlReader.Create( xmlReader );

		XmlDocument oxmlReser = new XmlDocument();

        try
        {
            oxmlReser.Load( reader );
        }
        catch( Exception e )
        {
            // A parse error is only logged, and the caller still gets a document rather than an
            // exception.
            Debug.LogException( e );
        }
        finally
        {
            
        }
                
        return oxmlReser;
    }

	public static void SaveXML(string strPath, XmlDocument xmlDoc)
 	{
 		// A path that does not exist yet is never created, so the method returns without saving.
 		if (File.Exists(strPath) == false)
  			return;
 
 		// Passing false to StreamWriter replaces the file's contents instead of appending.
 		using (TextWriter Writer = new StreamWriter(strPath, false, Encoding.UTF8))
  			xmlDoc.Save(Writer);
 	}
      
}
