/*
 * Makes a shallow copy of any object by creating a new instance of its runtime type and copying
 * each writable public property value across.
 */
using System;

namespace ZenriRen
{
    public static class ObjectCopy
    {
        /// <summary>
        /// 按可写属性复制对象（浅复制）
        /// </summary>
        public static object Copy(object o)
        {
            Type type = o.GetType();

            System.Reflection.PropertyInfo[] properties = type.GetProperties();
            // Needs a public parameterless constructor; fields, including public ones, keep
            // whatever that constructor gives them.
            object copy = type.InvokeMember("", System.Reflection.BindingFlags.CreateInstance, null, o, null);
            foreach (System.Reflection.PropertyInfo property in properties)
            {
                if (property.CanWrite)
                {
                    property.SetValue(copy, property.GetValue(o, null), null);
                }
            }
            return copy;
        }
    }
}
