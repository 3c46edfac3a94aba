/*
 * Carries retry count, thread count and interval time as plain properties over private fields; the
 * empty constructor leaves all three at zero.
 */
using System;

[Serializable]
public class SysSetting
{
    private int retryCount;
    private int threadCount;
    public int RetryCount { get { return retryCount;} set { retryCount = value;} }
    private int intervalTime;
    public int ThreadCount { get { return threadCount; } set { threadCount = value; } }
    public int IntervalTime { get { return intervalTime; } set { intervalTime = value; } }

    public SysSetting()
    {
        
    }
}
