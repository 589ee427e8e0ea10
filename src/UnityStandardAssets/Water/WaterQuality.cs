/*
 * Serializable quality levels whose integer values rise from Low (0) to High (2).
 */
using System;

namespace UnityStandardAssets.Water
{
	[Serializable]
	public enum WaterQuality
	{
		High = 2,
		Medium = 1,
		Low = 0
	}
}
