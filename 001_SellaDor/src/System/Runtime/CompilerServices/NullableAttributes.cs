/*
 * Declares two internal attributes that carry nullable reference annotations as byte flags.
 * NullableContextAttribute holds one flag for a whole type, method, interface or delegate.
 * NullableAttribute holds flags for a single member, parameter, return value or generic parameter.
 */
using System;

namespace System.Runtime.CompilerServices
{
	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Struct |
		AttributeTargets.Method | AttributeTargets.Interface |
		AttributeTargets.Delegate,
		AllowMultiple = false,
		Inherited = false)]
	internal sealed partial class NullableContextAttribute : Attribute
	{
		public readonly byte Flag;

		public NullableContextAttribute(byte n)
		{
			Flag = n;
		}
	}

	[AttributeUsage(
		AttributeTargets.Class | AttributeTargets.Property | AttributeTargets.Field |
		AttributeTargets.Event | AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.GenericParameter,
		AllowMultiple = false,
		Inherited = false)]
	internal sealed partial class NullableAttribute : Attribute
	{
		public readonly byte[] NullableFlags;

		/// <summary>
		/// Wraps the single byte in a one-element array, so code reading NullableFlags gets an
		/// array from either constructor.
		/// </summary>
		public NullableAttribute(byte n)
		{
			NullableFlags = new[] {n};
		}
		public NullableAttribute(byte[] n)
		{
			NullableFlags = n;
		}
	}
}
