/*
 * A float counter that moves by a step, is clamped to its bounds, and fires onMax or onMin
 * whenever a change leaves it at a bound. Every mutation (Increment, Decrement, ++, -- and Reset)
 * ends in ProcessMinMax, so the events fire on each step taken at a bound, not only on the first
 * crossing. Bounds that are not given fall back to float.MinValue and float.MaxValue.
 */
using UnityEngine;
using UnityEngine.Events;

public class Counter
{    
    public UnityEvent onMax = new UnityEvent();
    public UnityEvent onMin = new UnityEvent();

    private const float DEFAULT_STEP = 1.0f;

    private float currValue;
    float? minValue;
    float baseValue;
    float? maxValue;
    float step;

    public Counter(float baseValue)
    {
        Initialize(baseValue, DEFAULT_STEP, float.MinValue, float.MaxValue);
    }

    public Counter(float baseValue, float step){
        Initialize(baseValue, step, float.MinValue, float.MaxValue);
    }

    public Counter(float baseValue, float step, float? minValue, float? maxValue = null)
    {
        // Null bounds become the float extremes, so minValue and maxValue always have a value
        // after Initialize.
        Initialize(baseValue, step, minValue.HasValue ? minValue.Value : float.MinValue, maxValue.HasValue ? maxValue.Value : float.MaxValue);
    }

    void Initialize(float baseValue, float step, float minValue, float maxValue)
    {
        this.baseValue = baseValue;
        this.step = step;
        this.minValue = minValue;
        this.maxValue = maxValue;

        // Reset runs ProcessMinMax before any listener can be added, so a base value already at a
        // bound raises no observed event at construction.
        Reset();
    }

    public float CurrentValue { get { return currValue; } set { currValue = value; } }

    public void Increment(){
        Increment(step);
    }

    public void Increment(float step){
        currValue += step;
        ProcessMinMax();
    }

    /// <summary>
    /// Mutates and returns the same instance, so ++ on a shared reference changes the counter for
    /// every holder.
    /// </summary>
    public static Counter operator++(Counter a){
        a.currValue += a.step;
        a.ProcessMinMax();
        return a;
    }

    public void Decrement(){
        Decrement(step);
    }

    public void Decrement(float step){
        currValue -= step;
        ProcessMinMax();
    }

    public static Counter operator--(Counter a){
        a.currValue -= a.step;
        a.ProcessMinMax();
        return a;
    }

    public void Reset(){
        currValue = baseValue;
        ProcessMinMax();
    }

    void ProcessMinMax()
    {
        // Enforce
        currValue = Mathf.Clamp(currValue, minValue.Value, maxValue.Value);

        // Uses >= and <= after clamping. With base 3, step 1 and min 0, three Decrements give 2, 1
        // and 0, and onMin fires at 0. A fourth Decrement stays clamped at 0 and fires onMin
        // again.
        if(maxValue != null && currValue >= maxValue && onMax != null)
        {
            onMax.Invoke();
        }

        if(minValue != null && currValue <= minValue && onMin != null)
        {
            onMin.Invoke();
        }
    }

    public override string ToString()
    {
        return currValue.ToString();
    }
}
