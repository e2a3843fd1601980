/*
 * Abstract random source with two implementations: SystemRandom wraps System.Random, and MyRandom
 * runs its own linear congruential generator on one int. Without a seed both start from
 * Environment.TickCount; given a seed, the same seed replays the same sequence. The float methods
 * of each class go through its double range method.
 */
using System;
using UnityEngine;

public abstract class BaseRandom
{
	public abstract int Next();
	public abstract int Next(int maxValue);
	public abstract int Next(int minValue, int maxValue);

	public abstract double NextDouble();
	public abstract double NextDouble(double maxValue);
	public abstract double NextDouble(double minValue, double maxValue);

	public abstract float NextSingle();
	public abstract float NextSingle(float maxValue);
	public abstract float NextSingle(float minValue, float maxValue);
}
public class SystemRandom : BaseRandom
{
	public SystemRandom()
	{
		rand = new System.Random(Environment.TickCount);
	}
	public SystemRandom(int seed)
	{
		rand = new System.Random(seed);
	}

	public override int Next()
	{
		return rand.Next();
	}
	public override int Next(int maxValue)
	{
		return rand.Next(maxValue);
	}
	public override int Next(int minValue, int maxValue)
	{
		return rand.Next(minValue, maxValue);
	}

	public override double NextDouble()
	{
		return rand.NextDouble();
	}
	public override double NextDouble(double maxValue)
	{
		// Results lie in [0, maxValue) because System.Random.NextDouble stays below 1.
		return rand.NextDouble() * maxValue;
	}
	public override double NextDouble(double minValue, double maxValue)
	{
		return rand.NextDouble() * (maxValue - minValue) + minValue;
	}

	public override float NextSingle()
	{
		return (float)NextDouble(0.0, 1.0);
	}
	public override float NextSingle(float maxValue)
	{
		return (float)NextDouble(0.0, maxValue);
	}
	public override float NextSingle(float minValue, float maxValue)
	{
		return (float)NextDouble(minValue, maxValue);
	}


	private System.Random rand;
}
public class MyRandom : BaseRandom
{
	public MyRandom()
	{
		seed = Environment.TickCount;
	}
	public MyRandom(int seed)
	{
		this.seed = seed;
	}

	public override int Next()
	{
		// The int arithmetic wraps on overflow. Shifting right by 15 keeps the sign, and XOR of
		// two values with the same sign bit clears it, so the result is never negative.
		seed = 214013 * seed + 2531011;
		return seed ^ (seed >> 15);
	}
	public override int Next(int maxValue)
	{
		if (maxValue < 0)
		{
			throw new Exception();
		}
		// A maxValue of 0 returns 0 without advancing the seed.
		if (maxValue == 0)
		{
			return 0;
		}
		seed = 214013 * seed + 2531011;
		return (seed ^ (seed >> 15)) % maxValue;
	}
	public override int Next(int minValue, int maxValue)
	{
		if (maxValue == minValue)
		{
			return minValue;
		}
		if (minValue > maxValue)
		{
			throw new Exception();
		}
		seed = 214013 * seed + 2531011;
		return minValue + (seed ^ (seed >> 15)) % (maxValue - minValue);
	}

	public override double NextDouble()
	{
		return NextDouble(0.0, 1.0);
	}
	public override double NextDouble(double maxValue)
	{
		return NextDouble(0.0, maxValue);
	}
	public override double NextDouble(double minValue, double maxValue)
	{
		if (minValue > maxValue)
		{
			throw new Exception();
		}
		seed = 214013 * seed + 2531011;
		// The top 16 bits of the new seed, 0 to 65535, are scaled by 1/65535, so the result runs
		// from minValue up to and including maxValue; 32768 on the range 0 to 1 gives about
		// 0.500008.
		return minValue + (float)(((uint)seed) >> 16) * (1.0f / 65535.0f) * (maxValue - minValue);
	}

	public override float NextSingle()
	{
		return (float)NextDouble(0.0, 1.0);
	}
	public override float NextSingle(float maxValue)
	{
		return (float)NextDouble(0.0, maxValue);
	}
	public override float NextSingle(float minValue, float maxValue)
	{
		return (float)NextDouble(minValue, maxValue);
	}


	private int seed;
}
