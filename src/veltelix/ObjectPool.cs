/*
 * Keeps static lists of idle objects, keyed by runtime type, for reuse. ReturnInstance clears an
 * object and stores it once under its GetType(). GetInstance takes the first stored object for the
 * requested type, or creates a new one by reflection. Because returns are keyed by runtime type
 * but gets default to typeof(T), objects of a derived type come back only when that type is passed
 * in explicitly.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace veltelix
{
    public class ObjectPool

    {
        static Dictionary<Type, List<object>> pool = new Dictionary<Type, List<object>>();
        public static void ReturnInstance<T>(T o) where T : IClear
        {

            if (o == null)
            {
                return;
            }

            o.Clear();

            Type type = o.GetType();
            if (!pool.ContainsKey(type))
            {
                AddType(type);

            }

            List<object> ls = pool[type];

            // Contains compares with Equals, so returning the same object twice stores it only
            // once, and GetInstance cannot hand it out twice.
            if (!ls.Contains(o))
            {
                ls.Add(o);

            }



        }

        static List<object> AddType(Type type)
        {
            List<object> ls = new List<object>();
            pool.Add(type, ls);
            return ls;
        }

        public static T GetInstance<T>(Type type = null) where T : IClear
        {

            if (type == null)
            {
                type = typeof(T);
            }

            if (!pool.ContainsKey(type))
            {

                AddType(type);
            }

            List<object> ls = pool[type];

            if (ls.Count > 0)
            {

                // Takes from the front of the list; stored objects were already cleared when they
                // were returned.
                object t = ls[0];

                ls.RemoveAt(0);

                return (T)t;
            }


            return (T)GetClassInstance(type);
        }

        public static T GetInstance<T>(string className) where T : IClear
        {
            // Type.GetType with a name that is not assembly-qualified searches only the calling
            // assembly and mscorlib; on no match it returns null, and GetInstance then falls back
            // to typeof(T).
            Type type = Type.GetType(className);
            return GetInstance<T>(type);
        }




        static object GetClassInstance(Type type)
        {
            if (type != null)
            {
                // Needs a public parameterless constructor.
                return type.Assembly.CreateInstance(type.FullName);
            }

            return null;
        }
        /// <summary>
        /// 清除纪录
        /// </summary>
        /// <param name="type"></param>
        public static void Clear(Type type)
        {
            // The dropped objects are not cleared again, and the next GetInstance for this type
            // starts a new list.
            if (pool.ContainsKey(type))
            {
                pool[type].Clear();

                pool.Remove(type);
            }


        }

        /// <summary>
        /// 清除记录所有对象池
        /// </summary>
        public static void Clear()
        {
            IList<Type> types = new List<Type>(pool.Keys);

            foreach (Type item in types)
            {
                pool[item].Clear();
            }
            pool.Clear();
        }
    }


}
