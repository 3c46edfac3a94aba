/*
 * Copies public property values from an object of one type into a new object of another type,
 * matching properties by name. ConvertAll applies Convert to each element of a list. Convert
 * returns the input itself when it already is the target type, and otherwise fills a new instance
 * through reflection.
 */
using System;
using System.Reflection;
using System.Collections.Generic;

/// <summary>
/// 用于转换对象到目标类型(Tsource to Ttarget)
/// <remarks>使用反射。</remarks>
/// </summary>
public static class TypeConverter
{
    /// <summary>
    /// list集合转换
    /// </summary>
    /// <param name="arrSourceObjects">需要转化的List集合</param>
    /// <returns>目标类型的泛型集合</returns>
    public static List<Toutput> ConvertAll<Tinput, Toutput>(List<Tinput> arrSourceObjects) where Toutput : class
    {
        // A null list gives null; null elements become null entries, because Convert returns null
        // for them.
        if (arrSourceObjects != null)
        {
            List<Toutput> list = new List<Toutput>();//定义一个目标泛型集合，用于接收转化后的数据
            foreach (var r in arrSourceObjects)
            {
                list.Add(Convert<Tinput, Toutput>(r));
            }
            return list;
        }
        return null;
    }

    /// <summary>
    /// 转换对象
    /// </summary>
    /// <param name="sourceObject">需要转化的源对象</param>
    /// <returns>目标类型的对象</returns>
    public static Toutput Convert<Tinput, Toutput>(Tinput sourceObject) where Toutput : class
    {
        if (sourceObject == null)
            return null;

        Type typeIn = typeof(Tinput);
        Type typeOut = typeof(Toutput);

        //如果源对象已经是目标类型，则直接返回输入对象
        Toutput item = sourceObject as Toutput;
        // The same instance is returned, not a copy, so changes to the result also show on the
        // source.
        if (item != null)
            return sourceObject as Toutput;

        try
        {
            //创建一个目标类型的实例
            item = Activator.CreateInstance(typeOut) as Toutput;
            //获取目标对象的所有属性
            PropertyInfo[] properties = typeOut.GetProperties();


            //对目标对象进行赋值（使用源对象中同名属性的值）
            foreach (PropertyInfo piOut in properties)
            {
                PropertyInfo piIn = typeIn.GetProperty(piOut.Name);
                //如果源对象中存在该属性且类型可赋值给目标属性
                if (piIn != null && piOut.PropertyType.IsAssignableFrom(piIn.PropertyType))
                {
                    //将源对象中的变量名所对应的值赋值给目标对象中的该变量名
                    object value = piIn.GetValue(sourceObject, null);
                    piOut.SetValue(item, value, null);
                }
            }

            return item;
        }
        catch (Exception ex)
        {
            // Any failure, including one from a getter, a setter or the constructor, becomes an
            // ApplicationException whose message names both types and keeps the original exception
            // as inner.
            string errorMesg = string.Format("源类型{0}转换成目标类型{1}时失败，失败原因：{2}", typeIn, typeOut, ex.Message);
            throw new ApplicationException(errorMesg, ex);
        }
    }
}
