/*
 * Schedules delayed and repeating callbacks, which fire from step, using pooled InvokeData records
 * kept in the static list ls. invoke registers a callback, replacing any entry with an equal
 * delegate. step checks each entry against Time.time and removes it once it has used up its count,
 * its callback has thrown, or it has been cancelled. Removed entries are cleared and returned to
 * ObjectPool for reuse by later invoke calls. addFactor is a separate integer helper that grows or
 * shrinks a value by half within GameDefine limits.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace veltelix
{
public class Timer
{
    public Timer()
    {

    }

    /// <summary>
    /// 调用数据
    /// </summary>
    class InvokeData : IClear
    {
        public InvokeData()
        {
        }

        public InvokeData init(Action cb, float delay, int num)
        {
            this.cb = cb;
            this.delay = delay;
            this.num = num;
            lastInvoke = 0;
            return this;
        }

        public Action cb { get; private set; }
        public float delay { get; private set; }
        public int num { get; private set; }

        float lastInvoke;

        /// <summary>
        /// Returns true when the entry is finished. The delay counts from the first step that sees
        /// the entry, not from registration. Example: with delay 1, num 2 and a first step at t=5,
        /// it fires at the first step with t≥6 (num becomes 1), then at t≥7, where num reaches 0
        /// and true is returned.
        /// </summary>
        public bool invoke()
        {
            float now = Time.time;

            if (lastInvoke == 0f)
                lastInvoke = now;

            if (now - lastInvoke >= delay)
            {
                if (cb == null) return true;
                try
                {
                    cb();
                }
                catch (Exception err)
                {
                    Logger.Error(err);
                    return true;
                }
                // A num of 0 repeats until cancelled.
                if (num != 0)
                {
                    num--;
                    if (num <= 0) return true;
                }
                lastInvoke = now;
            }

            return false;
        }

        public void Clear()
        {
            this.cb = null;
        }
    }

    static List<InvokeData> ls = new List<InvokeData>();

    static public void invoke(Action cb, float delay, int num = 1)
    {
        // Negative counts and non-positive delays are ignored without any log.
        if (cb == null || num < 0 || delay <= 0f)
            return;
        cancelInvoke(findInvoke(cb));
        ls.Add(ObjectPool.GetInstance<InvokeData>().init(cb, delay, num));
    }

    /// <summary>
    /// 取消调用指定方法
    /// </summary>
    /// <param name="cb"></param>
    static public void cancelInvoke(Action cb)
    {
        cancelInvoke(findInvoke(cb));
    }

    static InvokeData findInvoke(Action cb)
    {
        // Uses delegate equality: the same method on the same target matches, but two separately
        // created lambdas do not.
        return ls.Find((ivd) => { return ivd.cb == cb; });
    }

    static void cancelInvoke(InvokeData outd)
    {
        if (outd == null)
            return;
        ls.Remove(outd);
        ObjectPool.ReturnInstance(outd);
    }

    /// <summary>
    /// 添加因子
    /// </summary>
    /// <param name="source"></param>
    /// <param name="add"></param>
    /// <returns></returns>
	public static int addFactor(int source, bool add)
	{
		// Growth adds half, rounded down, then caps at the maximum. Example: 10 becomes 15.
		if (source < GameDefine.netMaxFactor && add)
		{
			source += (source >> 1);
			if (source > GameDefine.netMaxFactor)
				source = GameDefine.netMaxFactor;
		}

		// Shrinking removes half rounded down, so the result is half rounded up, then floored at
		// the minimum. Example: 7 becomes 4.
		if (source > GameDefine.netMinFactor && !add)
		{
			source -= (source >> 1);
			if (source < GameDefine.netMinFactor)
				source = GameDefine.netMinFactor;
		}
		return source;
	}

    static public void step()
    {
        if (ls.Count == 0)
            return;
        // Iterates over a copy, so cancelInvoke, and callbacks that call invoke or cancelInvoke,
        // can change ls during the loop.
        foreach (InvokeData ivd in new List<Timer.InvokeData>(ls))
        {
            if (ivd.invoke())
            {
                cancelInvoke(ivd);
            }
        }
    }

    static public void clear()
    {
        if (ls.Count == 0)
            return;
        foreach (InvokeData ivd in new List<Timer.InvokeData>(ls))
        {
            cancelInvoke(ivd);
        }
    }
}
}
