/*
 * Bit flags: None is 0, and Eval|Demo combine to 6.
 */
using System;

namespace SELDAZO.Components.Licensing.RLM
{
	[Flags]
	public enum Type
	{
		None = 0,
		Beta = 1,
		Eval = 2,
		Demo = 4,
		Subscription = 8
	}
}
