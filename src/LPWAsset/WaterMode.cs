/*
 * Defines water modes that combine as bit flags, so Reflective | Refractive gives 3 and Simple is
 * 0.
 */
using System;

namespace LPWAsset {
	[Flags()]
	public enum  WaterMode {
		Simple = 0,
		Reflective = 1,
		Refractive = 2
	}
}
