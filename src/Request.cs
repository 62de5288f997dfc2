/*
 * Keeps its instance in a static field and across scene loads. sendPostRequest posts each entry as
 * a form field, then calls onSuccess with the body if the error is null or empty, else onFailure
 * with the error.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
//Sends the leaderboard's requests; lives across scenes.
public class Request : MonoBehaviour 
{
	public static Request request;
	
	void Awake()
	{
		request = this;
		
		DontDestroyOnLoad(gameObject);
	}
	
	public static IEnumerator sendPostRequest(string url, Dictionary<string, string> data, HttpResponseHandler handler)
	{
		WWWForm form = new WWWForm();
		
		foreach (KeyValuePair<string, string> field in data)
		{
			form.AddField(field.Key, field.Value);
		}
		
		WWW www = new WWW(url, form);
		
		yield return www;
		
		if (string.IsNullOrEmpty(www.error))
		{
			handler.onSuccess(www.text);
		}
		else
		{
			handler.onFailure(www.error);
		}
	}
}
