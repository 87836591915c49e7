/*
 * Marks a property with the name of the API resource it maps to. It can be applied only to
 * properties, once each.
 */
using SellaDor.Extensions;
using System;
using System.Runtime.CompilerServices;
using ShoperRestDataTypes;

namespace SellaDor.Infrastructure.Attributes
{
    [AttributeUsage(AttributeTargets.Property, Inherited = true, AllowMultiple = false)]
    public sealed class ApiResourceAttribute : Attribute
    {
        private readonly string resourceName;

        public ApiResourceAttribute(string resourceName)
        {
            this.resourceName = resourceName;
        }

        public string ResourceName { get { return resourceName; } }

    }
}
