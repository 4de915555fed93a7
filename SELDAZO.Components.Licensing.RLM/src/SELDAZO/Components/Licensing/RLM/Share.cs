/*
 * Bit flags: None is 0, and User|Host combine to 3.
 */
using System;

namespace SELDAZO.Components.Licensing.RLM
{
	[Flags]
	public enum Share
	{
		None = 0,
		User = 1,
		Host = 2,
		ISV = 4
	}
}
