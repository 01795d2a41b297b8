/*
 * On start, sends this device's unique identifier and model, with the app name, to a registration
 * server as one GET query signed by an MD5 hash. It marks the device registered in PlayerPrefs
 * only if the request returns no error.
 */
using System;

[Serializable]
public class internetRegisterClass : UnityEngine.MonoBehaviour
{
	private string appName = string.Empty;
	// The registration server's address, which the request's query is appended to.
	public string addUrl = string.Empty;
	public virtual void Start()
	{
		StartCoroutine_Auto(submitData(UnityEngine.SystemInfo.deviceUniqueIdentifier, UnityEngine.SystemInfo.deviceModel, appName));
	}

	public virtual System.Collections.IEnumerator submitData(string _deviceUniqueID, string _deviceModel, string _appName)
	{
		string secretKey = "YOUR_SECRET_KEY";
		// The hash covers the app name, device ID, model and key joined in that order; the key
		// itself never goes into the query.
		string finalText = _appName + _deviceUniqueID + _deviceModel + secretKey;
		string hash = Md5.Md5Sum(finalText);
		string registerUrl = addUrl + "appName=" + UnityEngine.WWW.EscapeURL(_appName) + "&deviceUniqueIdentifier=" + UnityEngine.WWW.EscapeURL(_deviceUniqueID) + "&deviceModel=" + UnityEngine.WWW.EscapeURL(_deviceModel) + "&hash=" + hash;
		UnityEngine.WWW registerRequest = new UnityEngine.WWW(registerUrl);
		yield return registerRequest;
		if (!string.IsNullOrEmpty(registerRequest.error))
		{
			yield break;
		}
		else
		{
			print("Register is done");
			UnityEngine.PlayerPrefs.SetInt("isRegisteredOnline", 1);
		}
	}
}
