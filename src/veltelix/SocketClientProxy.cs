/*
 * Pairs outgoing requests with their replies and hands both replies and server pushes to Lua on
 * the thread that calls Step. Send stores a pooled SessionData under the request id that the base
 * class returns. DecodePacket may run on the receive thread: it takes that session back out, or
 * builds a new one for an unknown id, and queues it in responeList. Step drains that queue, calls
 * the session's callbacks and any listeners registered for its service id, and returns each
 * session to ObjectPool. requestList and responeList are locked because both threads use them.
 */
using System;
using System.Collections.Generic;
using LuaInterface;

namespace veltelix
{	
	/**
	 * Socket客户端的代理实现类
	 */
	public class SocketClientProxy : SocketClient 
	{
			/** 接收到的数据消息广播通知 */
			public Action onMsgBack;
			
			/** 错误事件广播通知 */
			public Action<SessionData> onError;			
						
			/** 请求消息对象列表 */
			protected IDictionary<uint, SessionData> requestList = new Dictionary<uint, SessionData>();
			
			/** 返回消息对象列表 */
			protected IList<SessionData> responeList = new List<SessionData>();
			
			/// <summary>
			/// Per-service-id Lua functions called for every successful message of that service, in
			/// addition to the session's own callback; each list holds a given function at most
			/// once.
			/// </summary>
			private IDictionary<uint, List<LuaFunction>> listeners= new Dictionary<uint, List<LuaFunction>>();			
			
			public SocketClientProxy(){}
			
			public override void Step()
			{
					base.Step();
					if (this.socket != null && this.socket.Connected)
					{
							// Replies are only dispatched while connected; queued ones wait until
							// then.
							this.HandlerRespones();
					}
			}	
			
			private void HandlerRespones()
			{
					// Without a receive thread the socket is polled here, on the calling thread,
					// before the queue is read.
					if (!autoReceive) CheckReceive();
					if (responeList.Count <= 0) return;
					IList<SessionData> copyList;
					lock (responeList)
					{
						// Copying and emptying the list under the lock keeps the lock short, so
						// callbacks run without it and new replies can be queued meanwhile.
						copyList = new List<SessionData>(responeList);
						responeList.Clear();
					}
					for (int i = 0; i < copyList.Count; i++)
					{
						SessionData sd = copyList[i];
						this.HandlerRespone(sd);
						// The session is back in the pool right after dispatch, so callbacks must
						// not keep a reference to it.
						ObjectPool.ReturnInstance<SessionData>(sd);
					}
			}
			
			private void HandlerRespone(SessionData sd)
			{
					if (sd.state == SessionData.NORMAL)
					{
							if (sd.luaSessionCallBack != null)
							{
									try
									{
											sd.luaSessionCallBack.Call(sd, sd.callBackParam);
									}
									catch (Exception e)
									{
											Logger.Error(e);
									}
							}else
							{
									// With no session callback, as for pushes, the message goes to
									// NetManager's broadcast instead.
									try
									{
										NetManager.GetInstance().onMsgBroadcast(sd);
									}
									catch (Exception e)
									{
											Logger.Error(e);
									}								
							}
							
							if (listeners.ContainsKey(sd.serviceId))
							{
									// A copy, so a listener that removes itself does not skip the next.
									List<LuaFunction> lfs = new List<LuaFunction>(listeners[sd.serviceId]);
									for (int i = 0; i < lfs.Count; i++)
									{
											try
											{
													lfs[i].Call(sd);
											}
											catch (Exception e)
											{
													Logger.Error(e);
											}
									}
									
							}							
					}else
					{
							if (sd.luaErrorcallBack != null)
							{
									try
									{
											sd.luaErrorcallBack.Call(sd);
									}
									catch (Exception e)
									{
											Logger.Error(e);
									}
							}
							if (onError != null) onError(sd);
					}
					
					// Fired once per dispatched session, whether it succeeded or failed.
					if (onMsgBack != null) onMsgBack();
					
					
			}

			public void AddListener(uint serviceId, LuaFunction callBack)
			{
					List<LuaFunction> lfsTemp;
					if (listeners.ContainsKey(serviceId))
					{
							lfsTemp = listeners[serviceId];
					}else
					{
							lfsTemp = new List<LuaFunction>();
							listeners.Add(serviceId, lfsTemp);
					}
					if (!lfsTemp.Contains(callBack))
					{
							lfsTemp.Add(callBack);
					}
			}
			
			public void RemoveListener(uint serviceId, LuaFunction callBack)
			{
					if (listeners.ContainsKey(serviceId))
					{
							List<LuaFunction> lfsTemp = listeners[serviceId];
							if (lfsTemp.Contains(callBack))
							{
									lfsTemp.Remove(callBack);
									// An emptied list is dropped so that ContainsKey in
									// HandlerRespone is false for services with no listeners.
									if (lfsTemp.Count < 1) listeners.Remove(serviceId);
							}

					}					
			}	
			
			public void Send(LuaTable luaObj, byte[] data, uint serviceId, string modulName, LuaFunction callBack, object cbParam, LuaFunction errorcallBack)
			{
					// Held until the session is stored, so the receive thread cannot take the reply
					// for a push.
					lock (requestList)
					{
						uint reqId = base.Send(data, (int)serviceId);
						SessionData sd = CreateSession(luaObj, reqId, serviceId, modulName, callBack, cbParam, errorcallBack);
						requestList.Add(sd.reqId, sd);
					}
			}		
			
			protected override void DecodePacket(byte[] dataArr, uint reqId, uint serviceId)
			{	
					// A null payload becomes an empty array, so the size passed to initMsg below
					// is 0.
					if (dataArr == null) dataArr = new byte[0];
					SessionData sd;
					lock (requestList)
					{
						if (!requestList.ContainsKey(reqId))
						{
								//主动推送消息，自己构建对象
								reqId = getReqIdSeed();
								sd = this.CreateSession(null, reqId, serviceId, null, null, null, null);
						}else
						{
								//请求响应消息，从请求对象列表中获取之前存储好的请求对象
								sd = requestList[reqId];
								// Removed here so each reply completes its request once; a later
								// packet with the same id is handled as a push.
								requestList.Remove(reqId);
						}
					}
					sd.initMsg(dataArr, (uint)dataArr.Length, state);
					lock (responeList) responeList.Add(sd);
			}				
		
			/** 
			 * 创建请求的Session：从对象池中获取并初始化
			 */
			protected SessionData CreateSession(LuaTable luaObj, uint reqId, uint serviceId, string modulName, LuaFunction callBack, object cbParam, LuaFunction errorcallBack)
			{
					SessionData sd = ObjectPool.GetInstance<SessionData>(typeof(SessionData));
					sd.init(luaObj,reqId,serviceId,callBack,cbParam,modulName, errorcallBack);
					return sd;
			}
			
			public override void Clear()
			{
						// These locks match the ones in Send and DecodePacket, since the receive
						// thread may still be using the lists.
						lock (requestList) this.requestList.Clear();
						lock (responeList) this.responeList.Clear();
						foreach(List<LuaFunction> lfs in listeners.Values)
						{
								lfs.Clear();
						}
						listeners.Clear();
						this.onError = null;
						this.onMsgBack = null;
						base.Clear();
			}
	}
}
