/*
 * Eases a float from a start value to a target over Length seconds using an interpolation
 * function, Utils.Serp unless one is passed in. Setting EndValue starts a new transition from the
 * current value, and setting BeginValue jumps to a value at once. Both depend on Time.time.
 */
using System;
using UnityEngine;

public class FloatValue {
  private float newValue, oldValue;
  private float ticks, time;
  private readonly Func<float, float, float, float> method;

  public FloatValue(float val, float time = 1f) {
    newValue = oldValue = val;
    // Starting one second in the past means that with a Length of 1 the value already counts as
    // finished.
    ticks = Time.time - 1f;
    this.time = time;
    method = Utils.Serp;
  }

  public FloatValue(float val, float time, Func<float, float, float, float> method) {
    newValue = oldValue = val;
    ticks = Time.time - 1f;
    this.time = time;
    this.method = method;
  }
  
  public float Length {
    get {
      return time;
    }
    set {
      time = value;
    }
  }

  public float Value {
    get {
      float k = Progress;
      // A zero Length is checked here so that a zero-length ease returns the target at once.
      if (time == 0f || k == 1f) {
        return newValue;
      }
      
      if (k == 0f) {
        return oldValue;
      }
      
      return method(oldValue, newValue, k);
    }
  }

  public float BeginValue {
    get {
      return oldValue;
    }
    set {
      oldValue = newValue = value;
      ticks = Time.time - 1f;
    }
  }

  public float EndValue {
    get {
      return newValue;
    }
    set {
      // Setting the same target again is ignored, so the running transition is not restarted.
      if (value != newValue) {
        // The new ease starts from the value shown now, which keeps a retarget smooth. For
        // example, with a linear method going from 0 to 10 and halfway done, setting 20 eases from
        // 5 to 20.
        oldValue = Value;
        newValue = value;
        ticks = Time.time;
      }
    }
  }

  public float Progress {
    get {
      return Mathf.Min((Time.time - ticks) / time, 1f);
    }
  }

  public bool IsEnd {
    get {
      return Progress >= 1f;
    }
  }

  public Func<float, float, float, float> Method {
    get {
      return method;
    }
  }
}
