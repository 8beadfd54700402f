// Stand-in for Stan's Assets Mobile Native Popups' MobileNativeMessage (a device message box with one OK button):
// prints title and message to the log and, on a later frame, completes as if the player pressed OK.
using System;
using UnityEngine;

public class MobileNativeMessage
{
	public Action OnComplete = delegate { };

	public MobileNativeMessage(string title, string message)
	{
		Debug.Log("[MobileNativeMessage] " + title + ": " + message);
		GameObject go = new GameObject("MobileNativeMessage");
		UnityEngine.Object.DontDestroyOnLoad(go);
		go.AddComponent<MobileNativeMessageListener>().Init(this);
	}

	internal void Confirm()
	{
		if (OnComplete != null)
			OnComplete();
	}
}

// Answers the dialog on the frame after it was opened.
internal class MobileNativeMessageListener : MonoBehaviour
{
	private MobileNativeMessage message;
	private int openFrame;

	internal void Init(MobileNativeMessage m)
	{
		message = m;
		openFrame = Time.frameCount;
	}

	private void Update()
	{
		if (Time.frameCount <= openFrame)
			return;
		Destroy(gameObject);
		message.Confirm();
	}
}
