/*
 * Downloads one URL into a file and can resume. The length of an existing file becomes the start
 * of an HTTP Range request, and each step reads one buffer from the response and appends it.
 * loadAssets sets up the request through FPointDown. step then drives Read, on the calling thread
 * or through Threader.runFunc, until the file reaches the expected total, and then calls cb(true).
 * Any failure goes through err, which closes everything; after loadGap further steps, step calls
 * cb(false), leaving it to the caller to call loadAssets again.
 */
using System;
using System.Net;
using System.IO;

namespace veltelix
{	
	/**
	 * 基于System.Net.HttpWebRequest实现的WEB下载器
	 */
	public class WebLoader : IClear
	{	
			HttpWebRequest request;
			
			HttpWebResponse response;
			
			Stream responesStream;
			
			FileStream fs;
			
			public static void initWebRequest(int limitConnection)
			{
					// Values below 1 are raised to 1; this sets the process-wide default that each
					// request's ServicePoint copies in FPointDown.
					if (limitConnection < 1) limitConnection = 1;
					if (ServicePointManager.DefaultConnectionLimit != limitConnection)
					{
							ServicePointManager.DefaultConnectionLimit = limitConnection;
					}
			}
			
			/**发生错误的时候，String的消息*/
			public string error { get; private set; }
			
			public bool isDone { get; private set; }
			
			public long countLength { get; private set; }
			
			public long currentLength { get; private set; }
		
			/** 发生错误的时候，重新回调之前等待的step次数 */
			private int loadGap = 10;

			/** 发生错误之后已经等待的step次数 */
			private int errorDelay = 0;

			/** 超时毫秒数 */
			public int timeout = 10 * 1000;
			
			Action<bool> cb;

			byte[] bufferBytes;

			int bufferSize;
			
			public bool newThreadRun{ get; private set; }
			
			public void loadAssets(string url, string savePath, Action<bool> cb, int bufferSize = 256 /*KB*/, int loadGap = 30, bool newThreadRun = false)
			{
					this.cb = cb;
					this.loadGap = loadGap;
					// bufferSize is given in KB; the default of 256 gives a 262144-byte read
					// buffer.
					this.bufferSize = bufferSize * 1024;
					this.error = null;
					this.newThreadRun = newThreadRun;
					this.FPointDown(url, savePath);	
					
			}
			
			
		  private void FPointDown(string uri,string saveFile)
		  {
			  	  isDone = false;
				  this.error = null;
				  currentLength = 0;
				  long downloadedLength = 0;
				  if(File.Exists(saveFile))
				  {
					   fs = File.OpenWrite(saveFile);
					   // OpenWrite leaves the position at 0; the Seek further down moves it past
					   // the kept bytes.
					   downloadedLength = fs.Length;
				  }else{
						 string path = Path.GetDirectoryName(saveFile);
						 if (!Directory.Exists(path)) Directory.CreateDirectory(path);
						 fs = new FileStream(saveFile, FileMode.Create);
				  }
				  try{
							request = (HttpWebRequest)HttpWebRequest.Create(uri);
							request.Timeout = timeout;
							request.ReadWriteTimeout = timeout;
							request.ServicePoint.ConnectionLimit = ServicePointManager.DefaultConnectionLimit;
				  }catch(Exception e)
				  {
				    	err("--create--", e);
					    return;
				  }
				  try
				  {
						// Asks only for bytes from downloadedLength onward; a 400-byte file
						// requests from offset 400.
						if(downloadedLength > 0) request.AddRange((int)downloadedLength);
						response = (HttpWebResponse)request.GetResponse();
				  }catch(WebException e)
				  {
				  		// A 416 answer to a resume means the file is already complete, which is reported
				  		// through cb(true) right away; any other HTTP error status is an error.
				  		if (e.Status == WebExceptionStatus.ProtocolError && (int)((HttpWebResponse)e.Response).StatusCode == 416){
						    Logger.Info("WebLoader.FPointDown,加载已完成的文件--"+uri+":"+downloadedLength);
							  Action<bool> done = cb;
							  Clear();
								isDone = true;
							  if (done != null) done(true);
						}else{
				    		err("--"+e.Status+"--", e, true);
				    }
					  return;
				  }catch(Exception e)
				  {
				    	err("--GetResponse--", e);
					    return;
				  }
				  try{
						   // The check below means: a resume answered with neither 206 nor 200, or
						   // an unknown length. ContentLength is -1 when the server gives none.
						   // Such a file is deleted so the next attempt starts from zero.
						   countLength = this.response.ContentLength;
						    //不是断点续传response----206指范围请求,200或206返回的countLength有问题返回0
						   if (downloadedLength > 0 && (int)response.StatusCode != 206 
								   && (int)response.StatusCode !=200 || countLength<0)
						   {
							     //错误的时候直接删除
							     fs.Close();
							     if (File.Exists(saveFile)) File.Delete(saveFile);
							     err("--ContentLength="+countLength+",fileLen="+downloadedLength, null, true);
							     return;
						   }						   
						   // A 200 answer carries the whole file, which replaces the bytes kept before.
						   if ((int)response.StatusCode == 200) { downloadedLength = 0; fs.SetLength(0); }
						   responesStream = response.GetResponseStream();
						   // The position is 0 here, so seeking from Current lands at
						   // downloadedLength, just after the kept bytes.
						   fs.Seek(downloadedLength, SeekOrigin.Current);
				  }catch(Exception e)
				  {
				    	err("--GetResponseStream--", e, true);
					    return;
				  }
				  // On 206, ContentLength covers only the remaining bytes, so the kept length is
				  // added back: 400 kept plus 600 sent gives 1000.
				  countLength += downloadedLength;
					bufferBytes = new Byte[bufferSize];
		  }
			
			public void step()
			{
					if (error != null)
				  {
					    // errorDelay is compared before it grows, so with loadGap 30 the retry
					    // fires on the 31st step after the error.
					    if (errorDelay++ == loadGap) 
					    {
						      errorDelay = 0;
						      if (cb != null) 
						      {
									    // Handed over: the restart through loadAssets gives it back.
									    Action<bool> retry = cb;
									    cb = null;
									    error = null;
									    //重新开始断点续传
									    retry(false); 
						      }
				    }
						return;
				  }
				  // err also sets isDone, which is why the error branch has to be checked first.
				  if (isDone)
				  {
				  		Action<bool> done = cb;
				  		Clear();
				  		if (done != null)
				  		{
				  				done(true);
				  		}
				  		return;
				  }	
				  //如果使用线程的话,Read()函数是运行在线程里面的，是Threader.runFunc(Read)
				  //否则，不使用线程的话，就是主线程运行的。
				  if (this.newThreadRun) 
				  {
							Threader.runFunc(this.Read);
				  }else
				  {
					    Read();
				  }
			}
			
			public void Read()
			{
				  int length = 0;
				  // currentLength is the file length with the kept bytes included, so it is
				  // compared against the same total that countLength holds.
				  if (currentLength < countLength)
				  {
					    try
					    {
						      length = responesStream.Read(bufferBytes, 0, bufferSize);
					    }catch(Exception e)
					    {
						      err("--read--", e);
						      return;
					    }
					    if (length>0)
					    {
							  //可能会发生异常的地方
						      fs.Write(bufferBytes, 0, length);
					    }else
					    {
						      // The server closed the connection before the whole file came.
						      err("--read--", null);
						      return;
					    }							 
						  // Taken from fs.Length rather than summed from reads, so it already
						  // counts bytes kept from an earlier attempt.
						  currentLength = fs.Length;
				  }else{
						  // Reaching the total only marks completion here; the next step calls
						  // cb(true).
						  isDone = true;
				  }				
			}
			
			/// <summary>
			/// Every error closes all streams and sets isDone, and keeps cb for step's retry; report
			/// only chooses Error over Info logging.
			/// </summary>
			private void err(string str, Exception e, bool report = false)
			{
				  // The request URI is included when a request exists, and the exception text when
				  // an exception is given.
				  error = "WebLoader.err,"+(request != null ? request.RequestUri : null)+str+e + ":" + (e==null? string.Empty : e.Message); 
					if (!report) Logger.Info(error);
					else Logger.Error(error);
					Action<bool> retry = cb;
					Clear();
					cb = retry;
					isDone = true;
			}
			
			public void Clear()
			{
					try
					{
						  // Closes the response stream first, then the file, the response and the
						  // request. A failure stops the rest of this block and is logged, but the
						  // fields are still nulled below.
						  if (this.responesStream != null) this.responesStream.Close();
							if (this.fs != null) this.fs.Close();
							if (this.response != null) this.response.Close();
							if (this.request != null) this.request.Abort();
					}catch(Exception e)
					{
							Logger.Error("WebLoader.Clear,"+e.Message);
					}
				  this.request = null;
			    this.response = null;
			    this.responesStream = null;
					this.fs = null;
			    // cb is dropped too, which is why err and step copy it before calling Clear.
			    this.cb = null;
				  this.bufferBytes = null;
			}
	}
}
