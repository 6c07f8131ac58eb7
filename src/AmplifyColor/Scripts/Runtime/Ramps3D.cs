/*
 * Declares the tonemapping modes and the quality levels as two enums.
 */
using UnityEngine;

namespace AmplifyColor
{
	public enum Tonemapping
	{
		Disabled,
		Photographic, 
		FilmicHable,
		FilmicACES
	}

	public enum Quality
	{
		Mobile,
		Standard
	}
}
