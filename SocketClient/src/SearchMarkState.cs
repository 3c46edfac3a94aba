using System;

public class SearchMarkState<T> where T : IEquatable<T>
{
    /// <summary>
    /// 初始化切分符
    /// </summary>
    /// <param name="mark"></param>
    public SearchMarkState(T[] mark)
    {
        this.Mark = mark;
    }

    /// <summary>
    /// 匹配标志
    /// </summary>
    public T[] Mark { get; private set; }

    /// <summary>
    /// 已匹配长度
    /// </summary>
    public int Matched { get; set; } = 0;
}
