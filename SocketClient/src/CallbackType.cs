/*
 * Byte-sized tag that marks a callback as carrying a string or an image.
 */
using System;

public enum CallbackType : byte
{
	String = 0,
	Image = 1,
}
