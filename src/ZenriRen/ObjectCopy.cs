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
            Type T = o.GetType();

            System.Reflection.PropertyInfo[] pi = T.GetProperties();
            object otemp = T.InvokeMember("", System.Reflection.BindingFlags.CreateInstance, null, o, null);
            foreach (System.Reflection.PropertyInfo oo in pi)
            {
                if (oo.CanWrite)
                {
                    object o1 = oo.GetValue(o, null);
                    oo.SetValue(otemp, o1, null);
                }
            }
            return otemp;
        }
    }
}
