/*
 * Holds one request or push exchanged over the socket. init fills the routing and Lua callback
 * fields when the session is taken from the pool, initMsg later attaches the received bytes and
 * status, and Clear drops the references before the session goes back. Assigning receiveData also
 * builds luaReceiveData, a rewound ByteBuffer copy of the bytes for Lua to read, while getData
 * deserializes the same raw bytes through SerializerPB.
 */
using LuaInterface;
using veltelix;

/** 网络数据对象 */
public class SessionData : IClear
{
		/// <summary>
		/// Shared zero-length array that initMsg uses when no payload arrives, so receiveData is
		/// not null once a message is attached.
		/// </summary>
		public static readonly byte[] EMPTY = new byte[0];
		
		/** 状态：正常 */
		public const int NORMAL = 0;
		
		/** 服务id */
		public uint serviceId { get; private set; }
		
		/** 请求id */
		public uint reqId{ get; private set; }

		/**
		 *推送状态: 0为正常
		 */
		public int state { get; private set; }
	
		
		/** 接收到的消息数组，这个是原始数据 */
		private byte[] _receiveData;
		
		public byte[] receiveData { 
				get {
						return _receiveData;
				}
	  		set 
				{
						_receiveData = value;
						// Assigning null keeps the previous luaReceiveData; Clear is what drops
						// it.
						if (_receiveData != null)
						{
								luaReceiveData = new GameFramework.ByteBuffer();
								luaReceiveData.WriteBytes(_receiveData);
								luaReceiveData.Flush();
								// Flush then resetPosition leaves the buffer ready to be read from
								// its first byte.
								luaReceiveData.resetPosition();
						}
				}
		}
	
		/** 实例化的数据对象，这个是真正推送到具体协议接口的对象 */
		public GameFramework.ByteBuffer luaReceiveData { get; private set; }

		/**
		 * 数据大小，实际读取到的字节数量。
		 */
		public uint size { get; private set; }

		/** 调用对象 */
		public LuaTable luaObj;
			
		/** 回调方法 */
		public LuaFunction luaSessionCallBack { get; private set; }
		
		/** 回调的参数 */
		public object callBackParam { get; private set; }			 		 	
		
		/** 发送时候的模块名，主要用于错误时候的提示 */
		public string requestModuleName  { get; private set; }
		
		/** 发送错误的时候的回调 */
		public LuaFunction luaErrorcallBack { get; private set; }
		
		public T getData<T>() 
		{
				return SerializerPB.BytesToMsg<T>(receiveData);
		}
		
		
		public object getData(System.Type t) 
		{
				return SerializerPB.BytesToMsg(t, receiveData);
		}	
				
		public void init(LuaTable _luaObj, uint reqId, uint serviceid, LuaFunction callBack, object callBackParam, string requestModuleName, LuaFunction errorcallBack)
		{
				luaObj = _luaObj;
				this.reqId = reqId;
				this.serviceId = serviceid;
				this.luaSessionCallBack = callBack;
				this.callBackParam = callBackParam;
				this.requestModuleName = requestModuleName;
				this.luaErrorcallBack = errorcallBack;
				// -1 marks a session with no reply yet, so isOK stays false until initMsg sets the
				// real state.
				this.state = -1;
				this.receiveData = null; 
				this.size = 0U;
		}				
		
		public void initMsg(byte[] dataArr, uint size, int state)
		{
				this.receiveData = dataArr ?? EMPTY; 
				this.size = size;
				this.state = state;
		}
		
		public bool isOK
		{
				get { return state == NORMAL; }
		}					
		
		public void Clear()
		{
				luaObj = null;
				receiveData = null;
				luaSessionCallBack = null;
				callBackParam = null;
				luaErrorcallBack = null;
				if (luaReceiveData != null)
						luaReceiveData.Clear();
				luaReceiveData = null;
		}

		public override string ToString()
		{						
				return "[SessionData:type="
						+ this.serviceId
						+ ",state="
						+ this.state  
						+ ",receiveDataLen="
						+ (this.receiveData != null ? this.receiveData.Length : -1)
						+ "]";	
		}									
}
