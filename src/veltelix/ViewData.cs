/*
 * Holds the settings for opening a view: name, scene flag, async flag, callback, clone and close
 * flags, a parameter and pushBack. Values are set through init or copied from another instance
 * with copyTo. Clear drops only the callback and the parameter.
 */
using UnityEngine;
using GameFramework;
using LuaInterface;

namespace veltelix
{
    public class ViewData : IClear
    {

        public string name { get; private set; }
        public bool hasScene { get; private set; }
        public bool async { get; private set; }
        public LuaFunction openCallback { get; set; }
        public bool cloneEable { get; private set; } 
        public bool closeCurView { get; private set; }
        public object openParam { get; private set; }
        public bool pushBack { get; set; }
        public ViewData()
        {
        }

        /// <summary>
        /// init does not touch pushBack, so a reused instance keeps its previous value.
        /// </summary>
        public void init(string name, bool hasScene = true, bool async = true, LuaFunction openCallback = null, bool cloneEable = true, bool closeCurView = true, object openParam = null)
        {
            this.name = name;
            this.hasScene = hasScene;
            this.async = async;
            this.openCallback = openCallback;
            this.cloneEable = cloneEable;
            this.closeCurView = closeCurView;
            this.openParam = openParam;
        }

		public override string ToString () {
			return "[ViewData:name=" + name + ",hasScene=" + hasScene + ",async=" + async + ",openCallback=" + openCallback + ",cloneEable=" + cloneEable + ",closeCurView=" + closeCurView + ",openParam=" + openParam + "]";
		}

		/// <summary>
		/// Copies every field, pushBack included, into vd and returns vd.
		/// </summary>
		public ViewData copyTo(ViewData vd)
		{
			vd.name = name;
			vd.hasScene = hasScene;
			vd.async = async;
            vd.openCallback = openCallback;
			vd.cloneEable = cloneEable;
			vd.closeCurView = closeCurView;
			vd.openParam = openParam;
			vd.pushBack = pushBack;
			return vd;
		}

        public void Clear()
        {
            ClearCB();
        }

        /// <summary>
        /// Drops the Lua callback and open parameter so the instance holds no references to them;
        /// the flags and name stay set.
        /// </summary>
        public void ClearCB()
        {
            openCallback = null;
            openParam = null;
        }
    }
}
