/*
 * Declares an empty internal marker attribute that adds no members or behavior.
 */
using System;

namespace Microsoft.CodeAnalysis
{
	internal sealed class EmbeddedAttribute : Attribute
	{
	}
}
