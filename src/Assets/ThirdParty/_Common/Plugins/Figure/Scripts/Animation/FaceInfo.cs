// One face of a face key: the eye and mouth animations to play and how long (0 = until the next face).
[System.Serializable]
public class FaceInfo
{
	public string eyeKey;
	public string mouthKey;
	public float time;
}
