using System;
using UnityEngine;

/// <summary>
/// Energy from 0 to 10; one unit comes back every 600 seconds of real time. Only the moment the
/// energy will be full again is saved, so the value follows from the clock.
/// </summary>
public static class EnergyManager
{
	const int MAX_ENERGY = 10;
	const int SECONDS_PER_UNIT = 600;
	static bool initalized;

	static DateTime FullAt
	{
		get
		{
			initalized = true;
			return new DateTime(long.Parse(PlayerPrefs.GetString("EnergyFullAt", "0")), DateTimeKind.Utc);
		}
		set { PlayerPrefs.SetString("EnergyFullAt", value.Ticks.ToString()); }
	}

	/// <summary>
	/// Seconds until the energy is full; 0 when it is full.
	/// </summary>
	public static float RemainingSeconds
	{
		get { return Math.Max(0f, (float)(FullAt - DateTime.UtcNow).TotalSeconds); }
	}

	/// <summary>
	/// A unit still coming back counts as missing, so 1 s to full is 9 energy.
	/// </summary>
	public static float EnergyValue
	{
		get { return MAX_ENERGY - (int)Math.Ceiling(RemainingSeconds / SECONDS_PER_UNIT); }
	}

	public static float EnergyPercentage
	{
		get { return EnergyValue / MAX_ENERGY; }
	}

	public static bool isInitalized()
	{
		return initalized;
	}

	public static bool HasEnoughEnergyToPlay()
	{
		return EnergyValue >= 1f;
	}

	public static void UseEnergy()
	{
		DateTime now = DateTime.UtcNow;
		FullAt = (FullAt > now ? FullAt : now).AddSeconds(SECONDS_PER_UNIT);
	}

	public static void FillEnergy()
	{
		FullAt = DateTime.UtcNow;
	}
}
