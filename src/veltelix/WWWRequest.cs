/*
 * Starts Unity WWW requests and keeps each one that has a callback in a static table. Update,
 * called once per frame, looks for finished requests and calls back with the finished WWW, or with
 * null on error. Requests without a callback are started but not tracked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace veltelix
{
	  public class WWWRequest
		{
				
			  private static IDictionary<WWW, WWWRequested> rs = new Dictionary<WWW, WWWRequested>();		
		
				/**
						请求Url的实现
				*/	
				public static void Request(string url, WWWRequested callBack = null, IDictionary<string, object> data = null, string binaryField = null, byte[] binary = null, string binaryFileName = null, string mimeType = null)
        {						
						Logger.Info("WWWRequest.Request,url="+url+",callBack="+callBack+",dataCount="+(data==null?-1 : data.Count));
						WWWForm wf = null;
						if (data != null)
						{
								wf = new WWWForm();
								IList<string> keys = new List<string>(data.Keys);
								foreach(string key in keys)
								{
										// Each value is sent as text from ToString, UTF-8 encoded.
										wf.AddField(key, data[key].ToString(), System.Text.Encoding.UTF8);
								}
						}
						
						//二进制数据
						if (binary != null && binaryField != null)
						{
								if (wf == null) wf = new WWWForm();
								wf.AddBinaryData(binaryField, binary, binaryFileName, mimeType);					
						}
						
						// With a form the request carries its body as a POST; otherwise it is a
						// GET.
						WWW request = wf == null ? new WWW(url) : new WWW(url, wf.data);
						if (callBack != null) rs.Add(request, callBack);
        }	
			
			
				public static void Update()
				{
						if (rs.Count < 1) return;
						// The keys are copied so finished requests can be removed from rs while
						// looping.
						ICollection<WWW> requests = new List<WWW>(rs.Keys);
						foreach (WWW request in requests)
						{
								if (request.isDone)
								{
										WWWRequested callBack = rs[request];
										rs.Remove(request);
										if (request.error != null)
										{
												Logger.Error("WWWRequest.Request():Error,url="+request.url+",error="+request.error);
												if (callBack != null) callBack(null);
										}
										else {
												Logger.Info("WWWRequest.Request(),Succeed,url="+request.url+",size="+request.size);
												if (callBack != null) callBack(request);
										}
								}
						}					
				}
				
				
				public static void Clear()
				{
						// Pending requests are forgotten, so their callbacks never run.
						rs.Clear();				
				}
		}
}
