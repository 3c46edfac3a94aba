/*
 * Turns enum members into display text: the text of the member's first DescriptionAttribute when
 * it has one, otherwise the member's name. All lookups go through reflection on the enum's fields.
 * ConvertEnumToListItems pairs each member's text with its integer value as a ListItem, for use as
 * a list of choices.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Reflection;

/// <summary>
/// 枚举帮助类。主要是枚举的描述。
/// </summary>
public class EnumHelper
{
    /// <summary>
    /// 获取枚举描述。
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    public static string GetEnumDescription(Enum value)
    {
        // For a value that is not a single named member, such as an undefined number or a combined
        // flags value, ToString gives text like "5" or "A, B". No field has that name, so fi is
        // null and that text is returned as it is.
        FieldInfo fi = value.GetType().GetField(value.ToString());
        if (null == fi)
            return value.ToString();
            
        // With inherit set to false, only attributes declared on the field itself count, and only
        // the first one is used.
        DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
        return attributes.Length > 0 ? attributes[0].Description : value.ToString();
    }
    public static string GetEnumDescription(Type value, string name)
    {
        // A null or empty name gives an empty string, not the name. A name that matches no field
        // is returned unchanged.
        if (!string.IsNullOrEmpty(name))
        {
            FieldInfo fi = value.GetField(name);
            if (null == fi)
                return name;
            DescriptionAttribute[] attributes = (DescriptionAttribute[])fi.GetCustomAttributes(typeof(DescriptionAttribute), false);
            return attributes.Length > 0 ? attributes[0].Description : name;
        }
        return "";
    }
    public static List<ListItem> ConvertEnumToListItems(Type enumType)
    {
        // A non-enum type gives null rather than an empty list, so callers must check for it.
        if (!enumType.IsEnum)
            return null;
        List<ListItem> items = new List<ListItem>();
        Type customAttributeType = typeof(DescriptionAttribute);
        FieldInfo[] arrayFields = enumType.GetFields();
        string text = string.Empty;
        foreach (FieldInfo field in arrayFields)
        {
            // GetFields also returns the enum's hidden instance field that holds the value; it is
            // marked special-name and skipped here, leaving only the members.
            if (field.IsSpecialName)
                continue;
            // Unboxing to int only works for enums whose underlying type is int; for any other
            // underlying type the cast throws InvalidCastException.
            int Value = (int)field.GetRawConstantValue();
            object[] customArray = field.GetCustomAttributes(customAttributeType, true);
            if (customArray.Length > 0)
            {
                text = (customArray[0] as DescriptionAttribute).Description;
            }
            else
            {
                text = field.Name;
            }
            items.Add(new ListItem(text, Value));
        }
        return items;
    }
}

public class ListItem
{
    public ListItem(string text, int value)
    {
        Text = text;
        Value = value;
    }

    public string Text { get; set; }

    public int Value { get; set; }
}
