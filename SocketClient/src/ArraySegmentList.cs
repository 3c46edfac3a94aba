using System;
using System.Collections.Generic;

/// <summary>
/// 分段数据列表：按加入的顺序保存各段
/// </summary>
public class ArraySegmentList<T>
{
    private readonly List<ArraySegment<T>> segments = new List<ArraySegment<T>>();

    public int Count { get; private set; }

    public void AddSegment(T[] array, int offset, int length)
    {
        segments.Add(new ArraySegment<T>(array, offset, length));
        Count += length;
    }

    /// <summary>
    /// 所有段连成一个数组
    /// </summary>
    public T[] ToArrayData()
    {
        T[] data = new T[Count];
        int index = 0;
        foreach (ArraySegment<T> segment in segments)
        {
            Array.Copy(segment.Array, segment.Offset, data, index, segment.Count);
            index += segment.Count;
        }
        return data;
    }
}
