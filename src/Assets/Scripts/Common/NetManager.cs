/*
 * Sends HttpCommandBase requests to the game server as JSON POSTs on a worker thread and hands the
 * results back to the main thread. PushHttpCommand checks reachability, then packs the command and
 * calls POST. POST's StartPost coroutine waits until no transfer is pending before creating an
 * XferData and starting its thread, so only one request is in flight at a time. Update polls the
 * transfer's terminated flag each frame, passes its result or exception to ResultConnectPost and
 * frees the slot. Timeouts are retried automatically and other errors after a user prompt, sharing
 * one retry counter that only a success resets.
 */
using UnityEngine;
using System.Collections;
using System.Net;
using System.IO;
using System;
using System.Text;
using System.Collections.Generic;
using System.Threading;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;

public class NetManager : GameObjectSingleton<NetManager>
{

////////////////////////////////////////////////////////////////////////////////
#region local definition

	public enum SERVER_LOCATION
	{
		LOCAL_AR,
		LOCAL_KJ,
		GLOBAL_QA,
		GLOBAL_LINE,
        GLOBAL_FGT,
	}
	
	private const string URL_PROTO = "https://";

    private const string URL_GLOBAL_TEMP = "https://dev.gameserver.example:10006";

	private const string URL_GLOBAL_FGT = "https://dev.gameserver.example:10002";

	private const string URL_GLOBAL_LINE = "https://dev.gameserver.example:10005";

	private const string URL_GLOBAL_QA = "https://dev.gameserver.example:10003";

    private const string URL_LOCAL_KJ = "http://10.77.31.196:8080";

    private const string URL_LOCAL_AR = "http://10.77.95.110:8080";

	/// <summary>
	/// Starting per-request timeout in seconds; customizeTimeOut returns to this value after every
	/// successful response.
	/// </summary>
	private const float DEFAULT_TIME_OUT = 10f;

   
#endregion

	public SERVER_LOCATION serverLocation = SERVER_LOCATION.GLOBAL_QA;
	
////////////////////////////////////////////////////////////////////////////////
#region instance vars

    private bool isConnect;

    /// <summary>
    /// Counts retries from both offline prompts and failed transfers. Once it is above 4, the next
    /// failure shows a restart popup instead of retrying, and only a successful response sets it
    /// back to 0.
    /// </summary>
    private int currentRetryCount;

    /// <summary>
    /// The single in-flight transfer. While it is non-null, StartPost cannot start another, and
    /// Update sets it back to null once the transfer has ended.
    /// </summary>
    private XferData xferData;

    /// <summary>
    /// While true, every request uses customizeTimeOut instead of the command's own TimeOut, and
    /// each timeout lengthens it by customizeAddTime.
    /// </summary>
    private bool IsCustomizeTimeOut = true;

    private float customizeTimeOut = DEFAULT_TIME_OUT;

    private float customizeAddTime = 5.0f;

    private Queue retryQueue = new Queue();

    /// <summary>
    /// One request's state, shared between the worker thread that writes result, exception and
    /// terminated and the main thread that reads them in Update.
    /// </summary>
    class XferData
    {
        public bool terminated { get; private set; }
        public HttpCommandBase cmd { get; private set; }
        public string result { get; private set; }
        public WebException exception { get; private set; }

        byte[] https_cert;
        int timeout;

        public XferData(HttpCommandBase cmd, int timeout, byte[] cert)
        {
            this.cmd = cmd;
            result = null;
            exception = null;
            this.timeout = timeout;
            this.https_cert = cert;

            // StartPost calls Start right after construction in the same step, so Update never
            // observes this initial true value.
            terminated = true;
        }

        public void Start()
        {
            terminated = false;

            // Any non-WebException thrown by DoXfer is wrapped in a WebException and terminated is
            // set, so Update still picks the transfer up. Because its Status is not Timeout,
            // ResultConnectPost handles it in the user-prompt branch.
            Thread thread = new Thread(() => { try { DoXfer(); } catch (Exception e) { CommonDebugLog.LogWarning("Connect Exception!!! :: " + e); exception = new WebException(e.Message, e); terminated = true; } });  // threadproc: DoXfer
            thread.Start();
        }

        public void DoXfer()
        {
            // With no URL, result and exception both stay null, so ResultConnectPost takes neither
            // branch and the command is not completed.
            if (string.IsNullOrEmpty(cmd.URL))
            {
                CommonDebugLog.Log( string.Format("Wrong Url = {0}", cmd.URL) );
                terminated = true;
                return;
            }

            HttpWebRequest http_request = (HttpWebRequest)(HttpWebRequest.Create(cmd.URL));

            // The bytes loaded by GetCertForHttps are attached to the request as a client
            // certificate.
            X509Certificate2 cert = new X509Certificate2(https_cert);
            http_request.ClientCertificates.Add(cert);

            // This callback is set on the process-wide ServicePointManager, so it applies to every
            // request; a server certificate is accepted only when there are no SSL policy errors.
            ServicePointManager.ServerCertificateValidationCallback = (sender, certificate, CharacterInfo, sslPolicyErrors) => { return sslPolicyErrors == SslPolicyErrors.None; };
            
            http_request.Method = "POST";
            http_request.ContentType = "application/json";
            // ContentLength is the UTF-8 byte count, which matches the bytes written below, not
            // the character count.
            http_request.ContentLength = Encoding.UTF8.GetByteCount(cmd.RequestString);
            // HttpWebRequest.Timeout is in milliseconds; StartPost has already converted the value
            // from seconds.
            http_request.Timeout = timeout;

            try
            {
                Stream stream = http_request.GetRequestStream();
                byte[] reqBuffer = System.Text.Encoding.UTF8.GetBytes(cmd.RequestString);
                stream.Write(reqBuffer, 0, reqBuffer.Length);
                stream.Close();

                // request with get response
                WebResponse http_response = http_request.GetResponse();
                if (http_response != null)
                {
                    // The response is read in 1024-character chunks, each appended until Read
                    // returns 0.
                    char[] readBuff = new char[1024];
                    int count;
                    StringBuilder output = new StringBuilder();
                    stream = http_response.GetResponseStream();
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        while ((count = reader.Read(readBuff, 0, readBuff.Length)) > 0)
                        {
                            output.Append(new String(readBuff, 0, count));
                        }
                    }
                    result = output.ToString();
                    
                    stream.Close();
                    http_response.Close();
                }
            }
            catch (WebException ex)
            {
                CommonDebugLog.LogWarning("Connect Exception!!! :: " + ex.Status);
                exception = ex;
            }

            // Set last, so that result or exception is already stored when the main thread sees
            // the flag.
            terminated = true;
        }
    }

#endregion


////////////////////////////////////////////////////////////////////////////////
#region public properties

    public string URL
    {
        get
        {
            // When the server URL is empty, a popup offering a scene restart is shown and an empty
            // string is returned instead of throwing.
            if (string.IsNullOrEmpty(LineManager.GAME_SERVER_URL))
            {
                string message = "Game Server URL is Null or Empty!";
                MUCommonPopup.ShowPop(message, 
                () => {
					LRSceneManager.Restart();
				}, null);
				
				return string.Empty;
            }

            return LineManager.GAME_SERVER_URL;
        }
    }

    public bool encryptOn
    {
        get { return true; }
    }

#endregion


    protected override void Awake()
    {
        base.Awake();

        // Disables the Expect: 100-continue handshake, so POST bodies are sent with the headers
        // without waiting for an interim reply.
        ServicePointManager.Expect100Continue = false;
    }

    void Update()
    {
        // Delivery happens here on the main thread, where the popups and command callbacks in
        // ResultConnectPost run.
        if (xferData != null && xferData.terminated == true)
        {
			CommonDebugLog.Log("NetManager Update " + xferData.cmd.URL);
            try
            {
                ResultConnectPost(xferData.result, xferData.exception, xferData.cmd);
            }
            catch(Exception e)
            {
                CommonDebugLog.LogError(e.ToString());
            }
            
            // Cleared even when the handler throws, so a waiting StartPost can proceed with the
            // next command.
            xferData = null;
        }				
	}
	
	// other
    public void StopNetwork(string errMsg = null)
    {
        isConnect = false;
        // Stops StartPost coroutines still waiting for the slot. A transfer thread that is already
        // running is not stopped, and Update still delivers its result.
        StopAllCoroutines();
        if (!string.IsNullOrEmpty(errMsg))
        {
        }
    }

////////////////////////////////////////////////////////////////////////////////

    public void PushHttpCommand(HttpCommandBase cmd)
    {
        // When offline, nothing is sent. The user gets a retry prompt whose confirm increments
        // currentRetryCount and calls this method again, which re-checks reachability.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            CommonDebugLog.Log("PushHttpCommand NotReachable ");
            
            // Example: after five confirmed retries the count is 5, so the sixth offline attempt
            // shows the restart popup.
            if(currentRetryCount > 4)
            {
                MUCommonLoading.HideProgress();
                string message = LRLocalize.GetText(LRLanguage.TextType.ERROR_NETWORK_RETRY_OVER_COUNT);
                UEPopup Popup = MUCommonPopup.ShowPop(message,
                () => {
					LRSceneManager.Restart();
				},
                null); 
            
                // A null popup means the in-game popup was not shown, so a native message with the
                // same restart action is used.
                if(Popup == null)
                {
                    MobileNativeMessage nativePopup = new MobileNativeMessage("ERROR", message);
                    nativePopup.OnComplete = new System.Action(
                    () => {
					   LRSceneManager.Restart();
				    });
                }
                
                return;
            }
            
            // Loading progress is hidden so the prompt is visible. On confirm it is shown again
            // only if it was showing before.
            bool loadingShowing = false;
			if(MUCommonLoading.IsShowing())
			{
				MUCommonLoading.HideProgress();
				loadingShowing = true;
			}
			
            string text = LRLocalize.GetText(LRLanguage.TextType.ERROR_NETWORK_RETRY);
            UEPopup popup = MUCommonPopup.ShowPop(text, 
            ()=>
            {
				if(loadingShowing)
				{
					MUCommonLoading.ShowProgress();					
				}
            
                ++currentRetryCount;
                PushHttpCommand(cmd);
            }, 
            null);
            
            if(popup == null) // nativePopup
            {
                MobileNativeMessage nativePopup = new MobileNativeMessage("ERROR", text);
                nativePopup.OnComplete = new System.Action(
                () => {
                    
                    if(loadingShowing)
				    {
					    MUCommonLoading.ShowProgress();					
				    }
					
                    ++currentRetryCount;
                    PushHttpCommand(cmd);
                });
            }
        }
        else
        {
            // Pack runs once per PushHttpCommand; retries from ResultConnectPost call POST
            // directly and reuse the already packed command.
            cmd.Pack();
            POST(cmd);
        }
    }

    public WWW POST(HttpCommandBase cmd)
    {
        // Only starts the StartPost coroutine. The transfer result arrives later through Update,
        // and the returned value is always null.
        StartCoroutine(StartPost(cmd));

        return null;
    }

    private IEnumerator StartPost(HttpCommandBase cmd)
    {
        // Waits frame by frame while another transfer is pending, so commands go out one at a
        // time.
        while (xferData != null)
            yield return null;

        // The int cast binds before the multiply, so the seconds value is truncated first: 10
        // gives 10000 ms, and 15 after one timeout gives 15000 ms.
        xferData = new XferData(cmd, IsCustomizeTimeOut ? (int)customizeTimeOut * 1000 : (int)cmd.TimeOut * 1000, GetCertForHttps().bytes);
        xferData.Start();
    }

    private void OnClosePopupMessage()
    {
        Application.Quit();
    }
    
    /// <summary>
    /// Cached after the first load by GetCertForHttps, so Resources.Load runs only while it is
    /// still null.
    /// </summary>
    TextAsset certification;
    private TextAsset GetCertForHttps()
    {
        if (certification == null)
            certification = (TextAsset)Resources.Load ("Certification/linerush_line", typeof(TextAsset));

        return certification;
    }

    private void ResultConnectPost(string result, WebException connectException, HttpCommandBase cmd)
    {
        // Checked before the error is handled, so once the counter is above 4 any further failure
        // ends in the restart popup, while a success is still processed.
        if(currentRetryCount > 4 && connectException != null)
        {
            MUCommonLoading.HideProgress();
            string message = LRLocalize.GetText(LRLanguage.TextType.ERROR_NETWORK_RETRY_OVER_COUNT);
            UEPopup Popup = MUCommonPopup.ShowPop(message,
            () => {
				LRSceneManager.Restart();
			},
            null); 
            
            if(Popup == null)
            {
                MobileNativeMessage nativePopup = new MobileNativeMessage("ERROR", message);
                nativePopup.OnComplete = new System.Action(
                () => {
					LRSceneManager.Restart();
				});
            }
            
            return;
        }
        
        if (connectException != null)
        {
            switch( connectException.Status )
            {
                // Timeouts retry at once without asking the user, each attempt with 5 more
                // seconds. Attempts run at 10, 15, 20, 25, 30 and 35 seconds; when the sixth times
                // out the counter is 5 and the restart popup appears.
                case WebExceptionStatus.Timeout:
			        if (IsCustomizeTimeOut)
			        {
				        customizeTimeOut += customizeAddTime;
			        }
                    
                    ++currentRetryCount;
                    
                    POST(cmd);
                    break;
                // Name resolution and all other failures ask the user first; the retry counter
                // increases only when the prompt is confirmed.
                case WebExceptionStatus.NameResolutionFailure:
                default:
					bool loadingShowing = false;
					if(MUCommonLoading.IsShowing())
					{
						MUCommonLoading.HideProgress();
						loadingShowing = true;
					}
					
                    string text = LRLocalize.GetText(LRLanguage.TextType.ERROR_NETWORK_RETRY);
                    UEPopup popup = MUCommonPopup.ShowPop(text, 
                    ()=>
                    {                        
                        ++currentRetryCount;
                        if(loadingShowing)
						{
							MUCommonLoading.ShowProgress();					
						}
						
                        POST(cmd);
                    }, 
                    null);

                    if(popup == null) // nativePopup
                    {
                        MobileNativeMessage nativePopup = new MobileNativeMessage("ERROR", text);
                        nativePopup.OnComplete = new System.Action(
                        () => {
                            ++currentRetryCount;
                            
                            if(loadingShowing)
				            {
					            MUCommonLoading.ShowProgress();					
				            }
                            POST(cmd);
                        });
                    }

                    break;
            }
        }
        else if (result != null)
        {
            // A success resets the grown timeout and the retry counter, so the next request starts
            // again at 10 seconds with a full set of retries.
            if (IsCustomizeTimeOut)
			{
				customizeTimeOut = DEFAULT_TIME_OUT;
			}
            
            currentRetryCount = 0;
            
            CommonDebugLog.Log ("## result :: " + result.Length + "," + result);
            // The response text is stored on the command before Complete is called, so it is
            // available when the command completes.
            cmd.SetResponseStringData(result);
            cmd.Complete();
        }
    }




}
