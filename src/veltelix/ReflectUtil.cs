/*
 * Formats an object's public members as debug text of the form [a,b,c], or "[o=null]" for a null
 * argument. Each method reads the runtime type, so members of the derived class and its bases are
 * listed.
 */
using UnityEngine;
using System;
using System.Text;
using System.Reflection;


namespace veltelix
{
    //反射工具
    public class ReflectUtil
    {

        public static string getMethods(object o)
        {
            if (o == null) return "[o=null]";

            Type t = o.GetType();
            StringBuilder builder = new StringBuilder();
            // GetMethods also returns inherited methods such as ToString, as well as the get_ and
            // set_ accessors of properties.
            foreach (MethodInfo mi in t.GetMethods())
            {
                if (builder.Length != 0) builder.Append(",");
                builder.Append(mi.Name);
            }
            builder.Insert(0, "[");
            builder.Append("]");
            return builder.ToString();
        }

        public static string getPropertys(object o)
        {
            if (o == null) return "[o=null]";

            Type t = o.GetType();
            StringBuilder builder = new StringBuilder();

            PropertyInfo[] propertyInfos = t.GetProperties();
            foreach (PropertyInfo pInfo in propertyInfos)
            {
                if (builder.Length != 0) builder.Append(",");
               

                builder.Append(pInfo.Name + "=");
                // Calls each getter: an indexer or a throwing getter makes this throw, and a null
                // value appends nothing, which leaves "Name=".
                builder.Append(pInfo.GetValue(o, null));
            }
            builder.Insert(0, "[");
            builder.Append("]");

            return builder.ToString();
        }

        public static string getFields(object o)
        {

            if (o == null) return "[o=null]";
            Type t = o.GetType();

            StringBuilder builder = new StringBuilder();
            // Lists public fields only; a null value also shows as "Name=".
            foreach (FieldInfo mi in t.GetFields())
            {
                if (builder.Length != 0) builder.Append(",");
                builder.Append(mi.Name + "=" + mi.GetValue(o));
            }
            builder.Insert(0, "[");
            builder.Append("]");

            return builder.ToString();
        }
    }
}
