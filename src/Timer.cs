/*
 * Stopwatch on Time.timeSinceLevelLoad that reports elapsed time as now - start - paused_seconds.
 * StartTimer must run before the getters return live values, and while paused they return the
 * value cached by pause. resume adds the paused span to paused_seconds, and Toggle returns true
 * once per timeDelay interval.
 */
using UnityEngine;

public class Timer : MonoBehaviour
{

    /// <summary>
    /// The -1 values remain until reset or StartTimer runs, so a getter called before then returns
    /// -1.
    /// </summary>
    double start = -1;
    double startTime = -1;
    double seconds = -1;
    double start_paused_seconds = -1;
    double paused_seconds = -1;
    public bool isStarted = false;
    public bool isPaused = false;
    float timeDelay;

    public void reset()
    {
        isStarted = false;
        start_paused_seconds = 0;
        paused_seconds = 0;
        isPaused = false;
        start = Time.timeSinceLevelLoad;
        startTime = 0;
    }

    public void Stop()
    {
        reset();
        isPaused = false;
        isStarted = false;
    }

    public void StartTimer()
    {
        // Repeat calls while running do nothing; Stop or reset must come first to restart.
        if (isStarted == true) return;

        reset();
        startTime = 0;
        start = Time.timeSinceLevelLoad;
        isStarted = true;
        isPaused = false;

    }
    public void pause()
    {
        GetElapsedSeconds(); // the elapsed time at the pause, for queries while paused
        start_paused_seconds = Time.timeSinceLevelLoad;
        isPaused = true;
    }
    public void resume()
    {
        isPaused = false;
        // Summing each pause's length keeps paused time out of the elapsed total across several
        // pauses.
        paused_seconds = paused_seconds + (Time.timeSinceLevelLoad - start_paused_seconds);
    }

    public void SetTimeDuration(float t)
    {
        timeDelay = t;
    }

    /// <summary>
    /// Moving start later lowers elapsed time by t; if start passes the current time, reset also
    /// clears isStarted, which stops the timer.
    /// </summary>
    public void Increment(float t)
    {
        start = start + t;
        if (start > Time.timeSinceLevelLoad)
        {
            reset();
        }
    }

    /// <summary>
    /// Moving start earlier adds t to elapsed time; if start drops below 0, the timer resets and
    /// stops.
    /// </summary>
    public void Decrement(float t)
    {
        start = start - t;
        if (start < 0)
        {
            reset();
        }
    }


    /// <summary>
    /// Same shift as Decrement but without a reset; it returns 0 when start goes negative and the
    /// shifted start otherwise.
    /// </summary>
    public double DecrementAndReturn(float t)
    {
        start = start - t;
        if (start < 0)
        {
            return 0;
        }

        return start;
    }
    /// <summary>
    /// Casting to int truncates toward zero, so 4.9 seconds returns 4.
    /// </summary>
    public int GetElapsedTime()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = (Time.timeSinceLevelLoad - start - paused_seconds);

            return (int)seconds;
        }
        return (int)seconds;
    }

    public float GetElapsedSeconds()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = (Time.timeSinceLevelLoad - start - paused_seconds);

            return (float)seconds;
        }
        return (float)seconds;
    }



    /// <summary>
    /// Example: with timeDelay 2, startTime 3 and seconds 5.3, the difference 2.3 is at least 2, so
    /// it returns true and sets startTime to 5.3; the next true comes at 7.3 or later.
    /// </summary>
    public bool Toggle()
    {
        if (isPaused == false && isStarted == true)
        {
            seconds = (Time.timeSinceLevelLoad - start - paused_seconds);

            if ((seconds - startTime) >= timeDelay)
            {
                startTime = seconds;
                return true;
            }
            else return false;
        }
        else return false;
    }



}
