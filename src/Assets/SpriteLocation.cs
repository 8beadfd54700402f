/*
 * Attribute that holds a slash-separated sprite path and takes its final segment as the name.
 */
using System;

public class SpriteLocation : System.Attribute {
    private string name;
    private string localPath;

    public SpriteLocation(string localPath) {
        this.localPath = localPath;
        string[] paths = this.localPath.Split('/');
        // For "ui/icons/star" the name is "star"; a path without '/' becomes its own name.
        name = paths[paths.Length - 1];
    }

    public string Name {
        get { return name; }
    }

    public string LocalPath {
        get { return localPath; }
    }
}
