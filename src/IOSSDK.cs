/*
 * Bridges iOS login and logout to native functions and checks a platform login with a token
 * server. TryLogin builds a form from the app and channel IDs, the extension data, a version code
 * and the device MAC. It signs the form with an MD5 hash and starts PostServer as a coroutine on
 * the App singleton. PostServer waits for the reply and hides the server wait indicator. On state
 * 1 it passes the returned data, tagged with isSuc and the MAC, to the SDK login callback as JSON;
 * other states show a message tip.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using System.Runtime.InteropServices;
using MiniJSON;
using Object = System.Object;
using fenririx;

public class IOSSDK : BaseSDK {
	/// <summary>
	/// These externs bind to functions linked statically into the iOS build through the internal
	/// library name.
	/// </summary>
	[DllImport ("__Internal")]
	private static extern void _Login();

	[DllImport ("__Internal")]
	private static extern void _LoginSilently();

	[DllImport ("__Internal")]
	private static extern void _Logout();


	[DllImport ("__Internal")]
	private static extern void _IsExpired();


	[DllImport ("__Internal")]
	private static extern void _Disconnect();

	public  IOSSDK()
	{

	}

	public override void Login()
	{
		_Login ();
	}

	public override bool Logout()
	{
		_Logout ();
		return false;
	}	

	protected void TryLogin(string data, int appid)
	{
		string channelstr = SDKManager.channelID.ToString();

		WWWForm form = new WWWForm();
		form.AddField("appID", appid.ToString());
		form.AddField("channelID", channelstr);
		form.AddField("extension", data);
		form.AddField("sdkVersionCode", "1.0");
		//登录验证md5是appID+channelID+extension+key
		//加了MAC地址参数
		form.AddField("Mac", SDKManager.MyMac);
		StringBuilder md5Data = new StringBuilder();
		// The fields are joined with no separators, so appid 7, channel 3 and data abc give
		// appID=7channelID=3extension=abc followed by the key; Mac and sdkVersionCode are sent but
		// not signed.
		md5Data.Append("appID=").Append(appid.ToString()).Append("channelID=")
			.Append(channelstr).Append("extension=").Append(data).Append("YOUR_LOGIN_SIGN_KEY");
		form.AddField("sign", Helper.MD5(md5Data.ToString()));
		UnitySingleton<App>.Instance.StartCoroutine(PostServer(form));
	}

	protected IEnumerator PostServer(WWWForm form) 
	{
		WWW _www = new WWW(SDKManager.TokenURL, form);
		yield return _www;
		if (_www.error == null)
		{
			var jsonParsed = MyJson.jsonDecode(_www.text);
			Hashtable result = jsonParsed as Hashtable;

			UnitySingleton<UIManager>.Instance.ShowServerWait(false);
			
			if (LOG.LogError)
			{
				Debug.LogError(_www.text);
			}

			// A reply with no state key ends here without a callback or a message tip.
			if (result.ContainsKey("state"))
			{
				string state = result["state"].ToString();

				#region state分支
				switch (state)
				{
				case "1":
				{
					#region 1验证通过

					if (result.ContainsKey("data"))
					{
						Hashtable resultSend = result["data"] as Hashtable;
						// These keys are added to the server's data table before it is serialized
						// back to JSON for the callback.
						resultSend.Add("isSuc", true);
						resultSend.Add("MAC", SDKManager.MyMac);
						SDKCallback.GetCallBack().OnLoginSuc(Json.Serialize(resultSend));
					}
					#endregion
					break;
				}
				case "5":
				{
					#region 5
					
					UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, UnitySingleton<DataManager>.Instance.GetString(160238));

					#endregion
					break;
				}
					default:
                	{
                		UnitySingleton<UIManager>.Instance.ShowMyMessageTip(MessageTipType.MessageOK, UnitySingleton<DataManager>.Instance.GetString(160239));
                		break;
                	}
				}
			}
				#endregion
		}
		else
		{
			if (LOG.LogError)
			{
				Debug.LogError("Error Post error " + _www.error);
			}

			// On a network error, UITTLoginCtrl.loginFaild is set and the wait indicator is
			// hidden; no callback is made.
			UITTLoginCtrl.loginFaild = true;
			UnitySingleton<UIManager>.Instance.ShowServerWait(false);
		}
	}
}
