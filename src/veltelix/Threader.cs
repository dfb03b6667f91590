/*
 * Runs queued actions on a single background worker thread, created on the first runFunc call and
 * kept in the static threader field. add appends to funcs under a lock. run loops forever, takes
 * the whole queue under that same lock, and runs the batch outside it, so an action can queue more
 * actions without blocking. The actions run on the worker thread, not on Unity's main thread.
 */
using System;
using System.Threading;
using System.Collections.Generic;

namespace veltelix
{
    public class Threader
    {
        static int theaderNum = 0;
        static Threader threader;

        Thread thread;

        List<Action> funcs = new List<Action>();



        public Threader()
        {
            thread = new Thread(run);
            // A background thread does not keep the process alive, and the loop in run has no
            // exit.
            thread.IsBackground = true;
            thread.Start();
        }

        //遮住回调函数的注册
        public static void runFunc(Action cb)
        {
            if (threader == null)
            {
                threader = new Threader();

            }
            threader.add(cb);

        }

        

        //添加一个
        public void add(Action func)
        {
            lock (funcs)
            {
                funcs.Add(func);
            }
        }

        //运行一定量的方法
        public void run()
        {

            while (true)
            {

                if (funcs.Count > 0)
                {

                    List<Action> temp;

                    lock (funcs)
                    {
                        // Copying and then clearing under the lock means each action runs once, in
                        // the order it was added.
                        temp = new List<Action>(funcs);

                        funcs.Clear();
                    }

                    for (int i = 0, m =temp.Count; i <m ; i++)
                    {
                        Action action= temp[i];
                        // An exception from an action is logged, and the rest still run.
                        try
                        {
                            action();
                        }
                        catch (Exception e)
                        {
                            Logger.Error(e);
                        }
                    }

                    // After a batch the worker checks again within 10 ms; when idle it polls every
                    // 200 ms, so a new action may wait about 200 ms.
                    Thread.Sleep(10);

                }
                else
                {
                    Thread.Sleep(200); 
                }

            }

           

        }







    }

   
}
