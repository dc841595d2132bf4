/*
 * Measures real elapsed time between phases and logs it. The constructor records a start time.
 * Each UntilNowCost call logs the time since the last record under a phase number starting at 1,
 * then resets the start. Constructing at 10.0 s and calling at 12.5 s logs phase 1 as 2.5.
 */
using UnityEngine;

/// <summary>
/// 耗时测试统计类
/// </summary>
public class CostTime
{
    const string FORMAT = "{0}\nPhase {1}: {2}";

    private string mName;

    private float mRecordTime;

    private int mTimes = 1;

    public CostTime(string name)
    {
        mName = name;
        Record();
    }

    /// <summary>
    /// 记录阶段时间
    /// </summary>
    public void Record()
    {
        mRecordTime = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// 计算到目前为止的耗时, 会从上一次记录的时间开始计算, 
    /// 并不断更新记录时间
    /// </summary>
    public void UntilNowCost()
    {
        float cost = Time.realtimeSinceStartup - mRecordTime;
        // Uses LogErrorFormat, so each timing appears as an error entry in the log.
        Debug.LogErrorFormat(FORMAT, mName, mTimes, cost);
        mRecordTime = Time.realtimeSinceStartup;
        mTimes++;
    }

    /// <summary>
    /// 释放引用
    /// </summary>
    public void Release()
    {
        mName = null;
    }
}
