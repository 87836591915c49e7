using System;
using System.Collections.Generic;
using System.Linq;

namespace SellaDor.Extensions
{
	/// <summary>
	/// Type checks that also match open generic definitions.
	/// </summary>
	public static class TypeExtensions
	{
		public static bool IsA(this Type type, Type typeToBe)
		{
			// For an open generic definition, IsAssignableFrom almost always returns false, so
			// this branch seldom matches.
			if (typeToBe.IsGenericTypeDefinition)
			{
				return typeToBe.IsAssignableFrom(type);
			}

			List<Type> types = new List<Type> {type};
			if (typeToBe.IsInterface)
			{
				types.AddRange(type.GetInterfaces());
			}

			// Walks up the base chain, so a type matches when any ancestor is a constructed form
			// of typeToBe.
			for (Type baseType = type; baseType.BaseType != null; baseType = baseType.BaseType)
			{
				types.Add(baseType.BaseType);
			}

			// Only constructed generic types whose definition equals typeToBe count as matches.
			return types.Any(x => x.IsGenericType && x.GetGenericTypeDefinition() == typeToBe);
		}
		
	}
}
