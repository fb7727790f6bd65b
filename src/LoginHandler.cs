/*
 * Handles login-time server replies: it stores the returned uid in GameData, forwards other_say
 * messages as an MVC event, and writes a password-error text into the UILabel on the scene object
 * named mes.
 */
using System;
using System.Runtime.CompilerServices;
using UnityEngine;

public class LoginHandler
{
	public LoginHandler()
	{
	}

	public static void regist()
	{
	}

	private static void loginOK(DynamicObj obj)
	{
		MyLog.LogNormal("login ok" + obj.ToString());
		uint uid = Convert.ToUInt32(obj["uid"]);
		MyLog.LogNormal(uid.ToString());
		MyLog.LogNormal(GameData.itn.uid.ToString());
		GameData.itn.uid = uid;
		MyLog.LogNormal("b2");
		if (GameData.itn.uid != 0u)
		{
			MyLog.LogNormal("b3");
		}
	}

	private static void otherSay(DynamicObj obj)
	{
		MvcEventDispatcher.instance.dispatch(new EventSimpleParam("other_say", obj));
	}

	private static void waringPass(DynamicObj obj)
	{
		GameObject gameObject = GameObject.Find("mes");
		gameObject.GetComponent<UILabel>().text = "密码错误";
	}
}
