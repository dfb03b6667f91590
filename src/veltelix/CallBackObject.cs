/*
 * Wraps a parameterless CallBack, given either directly or as a target component plus a method
 * name that is resolved by reflection on first use.
 */
using UnityEngine;

namespace veltelix
{
	[System.Serializable]
	/*
	 * 一个回调对象, 直接引用函数, 而不是用 string
	*/
	public class CallBackObject
	{
		public CallBack mCachedCallback;
		[SerializeField]
		public MonoBehaviour target;

		[SerializeField]
		public string mMethodName;

		public CallBackObject(){}

		public CallBackObject(CallBack call){
			mCachedCallback = call;
		}
		public CallBackObject(MonoBehaviour target,string methodName){
			this.target = target;
			this.mMethodName = methodName;
		}

		/**
		 * 调用回调函数
		*/
		public bool Execute(){
			if(mCachedCallback == null)
			{
				// The delegate is built once and cached, so changing target or mMethodName after
				// the first Execute has no effect.
				mCachedCallback = (CallBack)System.Delegate.CreateDelegate(typeof(CallBack), target, mMethodName);
			}
			
			if (mCachedCallback != null)
			{
				mCachedCallback();
				return true;
			}
			return false;
		}
	}
}
