/*
 * Wraps an IPv4 TCP socket and turns events from socket and worker threads into callbacks on the
 * thread that calls Step. Connection success, disconnection and connect errors only set flags,
 * wherever they happen. Step clears each flag and fires onConnected, onDisConnected and
 * onConnectError in that order. Incoming bytes are read by CheckReceive, either on a background
 * thread started after connecting when autoReceive is true, or by a subclass polling it, and are
 * passed to the overridable Receive. Sends are asynchronous, and a failed payload is kept so that
 * sendLastError can resend it.
 */
using System;
using System.Net.Sockets;
using System.Threading;

namespace veltelix
{
		public class SocketTcp : IClear, IInit, IStep
		{				
				/// <summary>
				/// Replaced by Close and Reset and set to null by Clear; the receive thread
				/// compares against it to know when to stop.
				/// </summary>
				protected Socket socket;	
				
				protected SocketError errorCode;			
				
				protected Exception currentError;	
				
				private bool disConnectFlg;
				
				private bool connectFlg;
				
				private bool connectErroFlg;
				
				public OnConnected onConnected;
				
				public OnDisConnected onDisConnected;
				
				public OnConnectError onConnectError;
				
				public bool autoReceive;
				
				/// <summary>
				/// Milliseconds the receive thread sleeps between polls.
				/// </summary>
				public int receiveDelay = 200;
				
				/** Held by the receive thread while it polls, and while the socket is closed */
				private readonly object receiveLock = new object();
				
				public SocketTcp()
				{
						this.Init();
				}
				
				public string host{ get; private set; }
				
				public int port{ get; private set; }
				
				public int id = 1;
				
				/** 记录最近一次发送的数据，这个可以用于错误重发 */
				private byte[] sendData;
				
				/** 记录发送失败的错误时候的数据 */
				private byte[] sendErrorData;
				
				public virtual void Init()
				{
						errorCode = SocketError.Success;
						// A fresh socket each time, since Close and Reset close the old one.
						this.socket = new Socket (AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
				}
				
				public void SetAddress(string host, int port){
						this.host = host;
						this.port = port;
				}
				
				public virtual void Connect (string host, int port)
				{		
						SetAddress(host, port);
						Logger.Info("SocketTcp.Connect(),host="+host+",port="+port);
						try{
							this.socket.Connect(host, port);
							// OnConnect is called here with no IAsyncResult; it only raises the
							// flag and starts receiving.
							OnConnect();
						}catch(Exception e)
						{
								currentError = e;
								// Reported later by Step through onConnectError rather than thrown
								// to the caller.
								connectErroFlg = true;
								Logger.Error(e);
						}
						
				}
				
				public virtual void ConnectAsync (string host, int port, OnConnected onConnected, object requestState)
				{			
						SetAddress(host, port);
						Logger.Info("SocketTcp.ConnectAsync(),host="+host+",port="+port);
						// Stored before BeginConnect so Step finds it once OnConnect raises the
						// flag.
						this.onConnected = onConnected;
						try{
							this.socket.BeginConnect (host, port, new AsyncCallback (OnConnect), requestState);
						}catch(Exception e)
						{
								currentError = e;
								connectErroFlg = true;
								Logger.Error(e);
						}
				}
				
				private void OnConnect (IAsyncResult AR = null)
				{
						Logger.Info("SocketTcp.OnConnect(),host="+host+",port="+port+",socket.Connected="+this.socket.Connected);
						// Set whether or not the socket connected; the receive thread starts only
						// in the connected case.
						connectFlg = true;
						if (this.socket.Connected) StartReceive();
				}	
				
				public void StartReceive()
				{
						if (autoReceive){
								Thread receiveThread = new Thread(Receiveing);
								receiveThread.IsBackground = true;
								// The socket is passed as the thread argument, which lets
								// Receiveing notice when this.socket is replaced.
								receiveThread.Start(this.socket);
								Logger.Info("SocketTcp.StartReceive()--------OK");
						}
				}
				
				private void Receiveing(object own)
				{
						// Ends when CheckReceive returns -1 (not connected or disposed) or once Close,
						// Reset or Clear has replaced the socket it was started for, sleeping
						// receiveDelay ms (200 by default) between polls.
						while(true){
								lock (receiveLock)
								{
										if (own != this.socket || CheckReceive() == -1)
										{
												break;
										}
								}
				     		Thread.Sleep(receiveDelay);
						}
				}
				
				/** 检查一次接收，返回从socket接收到的字节数量 */
				protected int CheckReceive()
				{						
						if (!socket.Connected)
						{
								this.OnDisConnect();
								return -1;
						}
						// Available counts bytes already buffered, so the Receive call below reads
						// without waiting; 0 means nothing to read yet.
						int dataLen = this.socket.Available;
						if (dataLen > 0)
						{
								byte[] dataArrTemp =  new byte[dataLen];
								int receiveLen;
								try
								{
										receiveLen = this.socket.Receive(dataArrTemp, 0, dataLen, SocketFlags.None, out errorCode);
								}catch(ObjectDisposedException e)
								{
										Logger.Error(e);
										this.OnDisConnect();
										return -1;
								}
				    		// Receive gets the buffer and the count actually read, while this
				    		// method returns the Available count taken before reading.
				    		Receive(dataArrTemp, receiveLen);
						}
						return dataLen;
				}	
				
				protected virtual void Receive(byte[] data, int len)
				{
						
				}	
						
				public virtual void Send(byte[] data)
				{
						try{
								//最近发送数据
								sendData = data;
								// With really false this only checks socket.Connected, without the
								// Poll probe.
								if (Connected(false))
								{
										// The socket and payload travel in the async state, so
										// SendCallback ends the send on the same socket and can
										// keep the payload if it fails.
										this.socket.BeginSend (data, 0, data.Length, SocketFlags.None, new AsyncCallback (SendCallback), new object[] { socket, data });
								}else
								{
										this.OnDisConnect();
								}
						}catch(ObjectDisposedException e)
						{
								//记录发送错误的数据，以后要重发
								sendErrorData = sendData;
								Logger.Error(e);
								this.OnDisConnect();
						}catch(System.Net.Sockets.SocketException e)
						{
								//记录发送错误的数据，以后要重发
								sendErrorData = sendData;
								Logger.Error(e);
								this.OnDisConnect();
						}				
				}
				
				protected virtual void SendCallback (IAsyncResult AR)
				{
						object[] sendState = (object[])AR.AsyncState;
						try{  
								Socket remote = (Socket)sendState[0];
								int sent = remote.EndSend (AR);
						}catch(ObjectDisposedException e)
						{
								//记录发送错误的数据，以后要重发
								sendErrorData = (byte[])sendState[1];
								Logger.Error(e);
								this.OnDisConnect();
						}catch(System.Net.Sockets.SocketException e)
						{
								//记录发送错误的数据，以后要重发
								sendErrorData = (byte[])sendState[1];
								Logger.Error(e);
								this.OnDisConnect();
						}				
				}	
				
				protected virtual void OnDisConnect()
				{
						// errorCode is the SocketError last written by the Receive call in
						// CheckReceive, or Success after Init.
						Logger.Info("SocketTcp.OnDisConnect()," + this.errorCode.GetType()+":"+this.errorCode.GetTypeCode()+"-"+this.errorCode.GetHashCode());
						disConnectFlg = true;
				}
				
				public virtual void Step()
				{
						if (socket == null) return;
						if (connectFlg)
						{
								connectFlg = false;
								// Fired here rather than in the socket callbacks, so handlers run
								// on the thread that calls Step.
								if (onConnected != null) onConnected(this);
						}
						if (disConnectFlg)
						{
								disConnectFlg = false;
								if (onDisConnected != null) onDisConnected();
						}
						if (connectErroFlg)
						{
								connectErroFlg = false;
								if (onConnectError != null) onConnectError(this, currentError);							
						}
						
				}		
				
				public void sendLastError()
				{
						if(this.sendErrorData != null)
						{
								Logger.Info("SocketTcp.sendLastError,sendErrorData="+sendErrorData);
								this.Send(this.sendErrorData);
								// Cleared after the resend call, so a stored payload is resent
								// once through this method.
								this.sendErrorData = null;
						}
				}							
						
				public bool Connected(bool really = false)
				{
						if (this.socket == null) return false;
						if (this.socket.Connected)
						{
								if (really)
								{
										try
										{
												// Poll waits 100 microseconds; a socket that reports
												// readable but has fewer than one byte available is
												// taken as closed by the peer. CheckReceive also
												// hands any bytes it finds to Receive.
												if (this.socket.Poll(100, SelectMode.SelectRead) && CheckReceive() < 1)
										    {
										            Logger.Info("SocketTcp.Connected,socket.Poll: really="+really);
										            return false;
										    }
										}catch (Exception e)
										{
												Logger.Error(e);
												this.OnDisConnect();
												return false;
										}  
								}
								return true;
						}else
						{
								return false;
						}
				}				
				
				
				public virtual void Reset()
				{
						Logger.Info("SocketTcp.Reset()" + this.host + ":" + this.port);
						// Taken so the receive thread is not inside CheckReceive while the socket
						// is closed.
						lock (receiveLock)
						{
								if (this.socket != null)
								{
										this.socket.Close();
										this.socket = null;
								}
						}
						this.Init();
						// Reconnects synchronously to the stored address; with no host, or a port
						// of 0 or less, nothing connects.
						Connect ();
				}
				
				public virtual void Close()
				{
						lock (receiveLock)
						{
								if (this.socket != null)
								{
										this.socket.Close ();
										this.socket = null;
								}
						}
						// Leaves an unconnected socket ready for the next Connect, while Clear
						// leaves none.
						this.Init();
				}
				
				public virtual void Connect ()
				{
						if (this.host != null && this.port > 0) 
						{
					  		Connect (this.host, this.port);
						}
				}
				
				public virtual void Clear()
				{
						Logger.Info("SocketTcp.Clear()----------");
						this.currentError = null;
						this.disConnectFlg = false;
						this.connectFlg = false;
						this.connectErroFlg = false;
						this.onConnected = null;
						this.onDisConnected = null;
						this.onConnectError = null;
						// After Clear the socket is null, so Step returns at once and Connected
						// reports false until Init runs again.
						this.autoReceive = false;
						this.sendData = null;
						this.sendErrorData = null;
						lock (receiveLock)
						{
								if (this.socket != null)
								{
										this.socket.Close();
										this.socket = null;
								}
						}
				}
		}
}
