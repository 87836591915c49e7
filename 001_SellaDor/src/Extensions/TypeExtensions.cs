using System;
using System.Linq;

namespace SellaDor.Extensions
{
    /// <summary>
    /// Dodatki dla typu Type.
    /// </summary>
    public static class TypeExtensions
    {
        /// <summary>
        /// Gets a value indicating whether this instance is a specified type.
        /// </summary>
        /// <param name="objectType">Type of the object.</param>
        /// <param name="typeToCheck">The type to check.</param>
        /// <returns>Returns flag indicating if it's of type</returns>
        public static bool IsA(this Type objectType, Type typeToCheck)
        {
            return objectType.IsGenericType && objectType.GetGenericTypeDefinition() == typeToCheck
                   || objectType.GetInterfaces().Any(
                       i => i.IsGenericType && i.GetGenericTypeDefinition() == typeToCheck);
        }
    }
}
