/*
 * Tracks one buff on the wall clock as an active window of duration minutes followed at once by a
 * cooldown window of cooltime minutes. State is not stored; each query compares DateTime.Now with
 * the four window times. ActivateBuff takes a snapshot of the configured minutes, so
 * SetNewDurationCooltime takes effect only on the next activation. Other helpers turn the
 * remaining time into a cost, a 0–1 ratio and a minutes:seconds string.
 */
using UnityEngine;
using System;

public class BuffTimer
{
    public enum BuffState { Ready, Activated, Cooled };

    private float _buffDurationMinute;
    private float _buffCooltimeMinute;

    /// <summary>
    /// Values captured at activation; the current window and DeactivateBuff use these, not the
    /// latest configured ones.
    /// </summary>
    private float _appliedDurationMinute;
    private float _appliedCooltimeMinute;

    private DateTime _buffEffectStartTime;
    private DateTime _buffEffectEndTime;
    private DateTime _buffCoolStartTime;
    private DateTime _buffCoolEndTime;

    public BuffTimer(float duration, float cooltime)
    {
        _buffDurationMinute = duration;
        _buffCooltimeMinute = cooltime;

        _appliedDurationMinute = _buffDurationMinute;
        _appliedCooltimeMinute = _buffCooltimeMinute;

        ResetBuff();
    }

    public void SetNewDurationCooltime(float duration, float cooltime)
    {
        _buffDurationMinute = duration;
        _buffCooltimeMinute = cooltime;
    }

    /// <summary>
    /// Activated wins over Cooled. With duration 5 and cooltime 10: 3 minutes after activation the
    /// state is Activated, at 8 minutes it is Cooled (7 left), and after 15 minutes it is Ready.
    /// </summary>
    public BuffState GetBuffState()
    {
        if (RemainDurationMinute() > double.Epsilon)
        {
            return BuffState.Activated;
        }
        else
        {
            if (RemainCooltimeMinute() > double.Epsilon)
            {
                return BuffState.Cooled;
            }
            else
            {
                return BuffState.Ready;
            }
        }
    }

    public void ActivateBuff()
    {
        _appliedDurationMinute = _buffDurationMinute;
        _appliedCooltimeMinute = _buffCooltimeMinute;

        _buffEffectStartTime = DateTime.Now;
        _buffEffectEndTime = _buffEffectStartTime.AddMinutes(_appliedDurationMinute);

        _buffCoolStartTime = _buffEffectEndTime;
        _buffCoolEndTime = _buffCoolStartTime.AddMinutes(_appliedCooltimeMinute);
    }

    public void DeactivateBuff()
    {
        // Only shortens a running buff, restarting the cooldown from now. Two minutes into a 5/10
        // buff, Ready then comes 12 minutes after activation instead of 15.
        if (RemainDurationMinute() > double.Epsilon)
        {
            _buffEffectEndTime = DateTime.Now;

            _buffCoolStartTime = _buffEffectEndTime;
            _buffCoolEndTime = _buffCoolStartTime.AddMinutes(_appliedCooltimeMinute);
        }
    }

    public void ResetBuff()
    {
        // Places both windows in the past so the timer reads Ready. With 5/10, the start is now−15
        // and the cooldown runs from now−10 to now−5.
        _buffEffectStartTime = DateTime.Now.AddMinutes(-(_buffDurationMinute + _buffCooltimeMinute));
        _buffEffectEndTime = _buffEffectStartTime.AddMinutes(_buffDurationMinute);

        _buffCoolStartTime = _buffEffectEndTime;
        _buffCoolEndTime = _buffEffectStartTime.AddMinutes(_buffCooltimeMinute);
    }

    public TimeSpan RemainDurationTimespan()
    {
        // Strict comparisons: exactly at the start or end it returns zero.
        if (_buffEffectStartTime < DateTime.Now && DateTime.Now < _buffEffectEndTime)
        {
            return _buffEffectEndTime.Subtract(DateTime.Now);
        }
        else
        {
            return TimeSpan.Zero;
        }
    }

    public TimeSpan RemainCooltimeTimespan()
    {
        // While the buff is still active, the full applied cooltime is reported, so
        // RemainTimeUntilReady equals the remaining duration plus the whole cooldown.
        if (DateTime.Now < _buffCoolStartTime)
        {
            return TimeSpan.FromMinutes(_appliedCooltimeMinute);
        }
        else if (_buffCoolStartTime < DateTime.Now && DateTime.Now < _buffCoolEndTime)
        {
            return _buffCoolEndTime.Subtract(DateTime.Now);
        }
        else
        {
            return TimeSpan.Zero;
        }
    }

    /// <summary>
    /// Truncates to whole minutes, then doubles: 7.9 minutes left gives 7 × 2 = 14.
    /// </summary>
    public int RemoveCooltimeEmeraldCost()
    {
        return ((int)RemainCooltimeMinute() * 2);
    }

    public double RemainDurationMinute()
    {
        return RemainDurationTimespan().TotalMinutes;
    }

    public double RemainCooltimeMinute()
    {
        return RemainCooltimeTimespan().TotalMinutes;
    }

    public double RemainTimeUntilReady()
    {
        return RemainDurationMinute() + RemainCooltimeMinute();
    }

    /// <summary>
    /// Divides the time left until Ready by the whole window, from effect start to cooldown end.
    /// For a 5/10 buff 3 minutes in: (2 + 10) / 15 = 0.8.
    /// </summary>
    public float RemainTimeUntilReadyRatio()
    {
        double totalMinute;
        float remainTime;
        TimeSpan span = _buffCoolEndTime.Subtract(_buffEffectStartTime);
        totalMinute = span.TotalMinutes;
        try
        {
            remainTime = Mathf.Clamp01((float)(RemainTimeUntilReady() / totalMinute));
            return remainTime;
        }
        catch (Exception e)
        {
            Debug.LogWarning(e.Message);
            return 0;
        }
    }

    public string RemainCoolimeToMinSecString()
    {
        TimeSpan remainCooltimeTimeSpan = RemainCooltimeTimespan();
        // Minutes do not wrap at 60: 75.5 minutes left formats as "75:30".
        return string.Format("{0}:{1:D2}", (int)remainCooltimeTimeSpan.TotalMinutes, remainCooltimeTimeSpan.Seconds);
    }

    public string StateLog()
    {
        return string.Format("State : {0} / Duration : {1} / Cooltime : {2}", GetBuffState(), RemainDurationTimespan(), RemainCooltimeTimespan());
    }

    /// <summary>
    /// Returns the snapshot duration taken at activation, not a value set later by
    /// SetNewDurationCooltime.
    /// </summary>
    public float GetDuration()
    {
        return _appliedDurationMinute;
    }
}
