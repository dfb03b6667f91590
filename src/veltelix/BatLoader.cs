/*
 * Loads a list of AssetNode items through Loader in batches of at most maxLine, and each node
 * reports back through Next. A batch starts only after every node of the previous batch has
 * reported. Results are not delivered from the load callbacks: Complete queues finished nodes and
 * sets isDone, and the owner must poll checkLoader to pass them to onCompleteOne and callBack. The
 * call order is init, then Start, then checkLoader repeatedly; Clear stops loading and drops every
 * reference.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace veltelix
{
	public class BatLoader : IClear
	{
        /// <summary>
        /// Counts completions in the current batch and is reset to zero when a batch starts.
        /// </summary>
        private int loadCount = 0;
        private long _bytesDownloaded = 0;
        public IList<AssetNode> ans
        {
            private set;
            get;
        }
        public LoadedWS callBack
        {
            private set;
            get;
        }
        public object param
        {
            private set;
            get;
        }
        public int maxLine
        {
            private set;
            get;
        }

        public bool loadCache
        {
            private set;
            get;
        }

        public bool isDone
        {
            private set;
            get;
        }
        
        public int index
        {
            private set;
            get;
        }

        public bool loading
        {
            private set;
            get;
        }
        /// <summary>
        /// Holds finished nodes until the next checkLoader; it is filled only when onCompleteOne is
        /// set.
        /// </summary>
        private List<AssetNode> doneAns = new List<AssetNode>();

        public Action<AssetNode, bool> onCompleteOne
        {
            private set;
            get;
        }

		/// <summary>
		/// Returns this so that init and Start can be chained. The state of an earlier run is
		/// reset, but nodes still queued in doneAns are kept.
		/// </summary>
		public BatLoader init(IList<AssetNode> ans, LoadedWS callBack, int maxLine = 5, object param = null, bool loadCache = false, Action<AssetNode, bool> onCompleteOne = null)
        { 
            this.ans = ans;
            this.callBack = callBack;
            this.maxLine = maxLine;
            this.param = param;
            this.loadCache = loadCache;
            this.onCompleteOne = onCompleteOne;

            isDone = false;
            index = 0;
            loading = false;
            _bytesDownloaded = 0;
			return this;
		}
		
		public void Start()
		{
			loading = true;
			// An empty list has nothing to wait for.
			isDone = ans.Count == 0;
			loadBat();
		}

		private void loadBat()
		{
			loadCount = 0;
			// Example: 12 nodes with maxLine 5 start nodes 0–4, then nodes 5–9 once index reaches
			// 5, then nodes 10–11. After those two report, index is 12 and the loader is done.
			int count = index + maxLine;
			if(count > ans.Count)
			{
				count = ans.Count;
			}
			for(int i = index; i < count ; i++)
			{
                AssetNode an = ans[i];
                // Each node's callback is replaced so that the node reports to this loader.
                an.cb = new LoadedWWW(Next);
                if (!loadCache)
                {
                    Loader.LoadWWW(an);
                }
                else
                {
                    Loader.LoadWWWOrCache(an);
                }
            }
		}

		private void Next(AssetNode a)
		{
			// After Clear, late callbacks are ignored.
			if (!loading) return;
			index ++;
			loadCount ++;
			Complete(a);
		}

		private bool Complete(AssetNode a)
		{
            // Finished bytes are kept here because bytesDownloaded skips finished nodes.
            _bytesDownloaded += a.bytesTotal;
            if (onCompleteOne != null)
            {
                doneAns.Add(a);
            }
            
            if (ans == null || index == ans.Count)
			{
				isDone = true;
				loading = false;
				return true;
			}
            else
            {
                // loadCount reaches maxLine only after the whole batch has reported, so the next
                // batch starts from the updated index.
                if (loading && loadCount >= maxLine)
                {
                    loadBat();
                }
            }

            return false;
        }

        public void checkLoader()
        {
            if (onCompleteOne != null && doneAns.Count > 0)
            {
                var tmp = new List<AssetNode>(doneAns);
                doneAns.Clear();
                for (int i = 0,l = tmp.Count; i < l; i++)
                {
                    // Only the last queued node gets true, and only once everything has finished,
                    // which tells the listener that the whole list is done.
                    onCompleteOne(tmp[i], isDone && i == l - 1);
				}
			}

            // callBack fires on every checkLoader call while isDone holds, not just once.
            if (isDone && callBack != null)
            {
                callBack(ans, param);
            }
        }

        public float Progress
        {
            get
            {
                if (ans != null && ans.Count > 0)
                {
                    float sum = 0f;
                    foreach (var an in ans)
                    {
                        sum += an.progress;
                    }

                    return sum / ans.Count;
                }

                // An empty or cleared list reports full progress.
                return 1;
            }
        }

        public long bytesDownloaded
        {
            get
            {
                long bytes = 0;
                if (ans != null && ans.Count > 0)
                {
                    foreach (var an in ans)
                    {
                        // Finished nodes are already counted in _bytesDownloaded, so skipping them
                        // here avoids counting them twice.
                        if (an.state == AssetNodeState.Done || an.state == AssetNodeState.Error) continue;
                        bytes += an.bytesDownloaded;
                    }
                }
                return _bytesDownloaded + bytes;
            }
        }

        public long bytesTotal
        {
            get
            {
                if (ans != null && ans.Count > 0)
                {
                    long bytes = 0;
                    foreach (var an in ans)
                    {
                        bytes += an.fileSize;
                    }
                    return bytes;
                }
                return 0;
            }
        }

        public void Clear()
        {
            if (ans != null)
            {
                // This empties the list that was passed to init, not a copy of it.
                ans.Clear();
            }
            doneAns.Clear();
            loading = false;
            ans = null;
            callBack = null;
            param = null;
            onCompleteOne = null;
        }
    }
}
