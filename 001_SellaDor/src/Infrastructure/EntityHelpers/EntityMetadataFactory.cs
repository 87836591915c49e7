/*
 * Builds and caches, per property, compiled delegates that read or write the property on an object
 * typed as object. It also finds each type's single [Key] property, which the update and delete
 * methods use to pull an entity's id. Lookups go through four static dictionaries, each filled
 * lazily through TryGetOrCreateNew, so the reflection and expression-compile cost is paid once per
 * entry. Key getters and setters chain GetKeyProperty into GetDelegatesPair.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using SellaDor.Extensions;
using SellaDor.Infrastructure.Attributes;

namespace SellaDor.Infrastructure.EntityHelpers
{
/// <summary>
/// Lazy dynamic compilated expression based property getters and setters
/// </summary>

    public static class EntityMetadataFactory
    {
        /// <summary>
        /// Filled by GetKeyProperty. For a type with no [Key] property, the factory lambda throws
        /// instead of producing a value.
        /// </summary>
        private static Dictionary<Type, PropertyInfo> KeyProperties = new Dictionary<Type, PropertyInfo>();
        /// <summary>
        /// Keyed by PropertyInfo. A pair may hold null for an accessor that is not public.
        /// </summary>
        private static Dictionary<PropertyInfo, PropertyDelegatePair> propDelegates = new Dictionary<PropertyInfo, PropertyDelegatePair>();
        /// <summary>
        /// Maps both public accessors of a property to it, so the property's other accessor is
        /// later found without reflection.
        /// </summary>
        private static Dictionary<MethodInfo, PropertyInfo> methodInfoPropInfoMap = new Dictionary<MethodInfo, PropertyInfo>();
        /// <summary>
        /// Holds the properties returned by Type.GetProperties with the public, non-public,
        /// instance and static flags.
        /// </summary>
        private static Dictionary<Type, HashSet<PropertyInfo>> typeProperties = new Dictionary<Type, HashSet<PropertyInfo>>();

        public static SetterDelegate GetKeySetter<T>()
        {
            return GetKeySetter(typeof(T));
        }
        /// <summary>
        /// Returns null when the key property has no public setter, so check the result before
        /// invoking it.
        /// </summary>
        public static SetterDelegate GetKeySetter(Type type)
        {
            return GetDelegatesPair(GetKeyProperty(type)).SetterDelegate;
        }
        public static SetterDelegate GetSetter(PropertyInfo propInfo)
        {
            return GetDelegatesPair(propInfo).SetterDelegate;
        }
        public static SetterDelegate GetSetter(MethodInfo propertyAccessor)
        {
            return GetDelegatesPair(propertyAccessor).SetterDelegate;
        }
        public static GetterDelegate GetKeyGetter<T>() where T : class
        {
            return GetKeyGetter(typeof(T));
        }
        public static GetterDelegate GetKeyGetter(Type type)
        {
            return GetDelegatesPair(GetKeyProperty(type)).GetterDelegate;
        }
        public static GetterDelegate GetGetter(PropertyInfo property)
        {
            return GetDelegatesPair(property).GetterDelegate;
        }
        public static GetterDelegate GetGetter(MethodInfo propertyAccessor)
        {
            return GetDelegatesPair(propertyAccessor).GetterDelegate;
        }

        public static PropertyDelegatePair GetKeyPropertyDelegatesPair(Type type)
        {
            return GetDelegatesPair(GetKeyProperty(type));
        }

        /// <summary>
        /// Both accessors are compiled together on the first request for a property, even if only
        /// one is asked for.
        /// </summary>
        public static PropertyDelegatePair GetDelegatesPair(PropertyInfo property)
        {
            return propDelegates.TryGetOrCreateNew(property, () =>
            {
                PropertyDelegatePair pair = new PropertyDelegatePair();
                // Only public accessors are returned here; a property without a public setter or
                // getter gets no delegate for it.
                var getMethod = property.GetGetMethod();
                var setMethod = property.GetSetMethod();
                pair.GetterDelegate = getMethod == null ? null : BuildGetter(getMethod);
                pair.SetterDelegate = setMethod == null ? null : BuildSetter(setMethod);
                return pair;
            });
        }

        /// <summary>
        /// Maps a get_ or set_ method back to its property first, so both accessors of one property
        /// share one delegate pair.
        /// </summary>
        public static PropertyDelegatePair GetDelegatesPair(MethodInfo propertyAccessor)
        {
            return GetDelegatesPair(GetPropertyFromMethod(propertyAccessor));
        }

        public static PropertyInfo GetKeyProperty<T>()
        {
            return GetKeyProperty(typeof(T));
        }
        public static PropertyInfo GetKeyProperty(Type type)
        {
            return KeyProperties.TryGetOrCreateNew(type, () =>
            {
                // Non-public and static properties are searched too. SingleOrDefault throws
                // InvalidOperationException when two or more properties carry [Key].
                PropertyInfo keyProperty = GetProperties(type)
                .Where(n => n.GetCustomAttributes(typeof(KeyAttribute), true).Any()).SingleOrDefault();
                if (keyProperty == null)
                {
                    throw new Exception($"Missing key attribute on type {type.FullName}");
                }
                return keyProperty;
            });
        }

        public static PropertyInfo GetPropertyFromMethod(MethodInfo propertyAccessor)
        {
            PropertyInfo propInfo;
            if (!methodInfoPropInfoMap.TryGetValue(propertyAccessor, out propInfo))
            {
                // Accepts only compiler-named property accessors. An ordinary method whose name
                // starts with get is not a special name and is refused.
                if (!propertyAccessor.IsSpecialName || (!propertyAccessor.Name.StartsWith("get", StringComparison.Ordinal) && !propertyAccessor.Name.StartsWith("set", StringComparison.Ordinal)))
                {
                    throw new Exception("Specified methodInfo doesnt belong to property.");
                }
                // Drops the four-character accessor prefix, so "get_Price" becomes "Price".
                string name = propertyAccessor.Name.Substring(4);
                propInfo = propertyAccessor.DeclaringType.GetProperty(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                // A property lacking a public getter or setter has no such accessor to cache.
                if (propInfo.GetGetMethod() != null)
                {
                    methodInfoPropInfoMap[propInfo.GetGetMethod()] = propInfo;
                }
                if (propInfo.GetSetMethod() != null)
                {
                    methodInfoPropInfoMap[propInfo.GetSetMethod()] = propInfo;
                }
            }
            return propInfo;
        }

       
        public static HashSet<PropertyInfo> GetProperties<T>()
        {
            return GetProperties(typeof(T));
        }

        public static HashSet<PropertyInfo> GetProperties(Type type)
        {
            return typeProperties.TryGetOrCreateNew(type, () =>
            {
                // Built once per type, on the first call.
                return new HashSet<PropertyInfo>(type.GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
            });
        }


        /// <summary>
        /// Compiles (object x) =&gt; (object)((DeclaringType)x).get(). Value-type results are
        /// boxed, and an x of the wrong type throws InvalidCastException.
        /// </summary>
        private static GetterDelegate BuildGetter(MethodInfo getMethod)
        {
            ParameterExpression instance = Expression.Parameter(typeof(object), "x");
            UnaryExpression instanceCast = Expression.Convert(instance, getMethod.DeclaringType);
            MethodCallExpression methodExpression = Expression.Call(instanceCast, getMethod);
            UnaryExpression methodResultCast = Expression.Convert(methodExpression, typeof(object));
            var lambda = Expression.Lambda<GetterDelegate>(methodResultCast, instance);

            return lambda.Compile();
        }
       /// <summary>
       /// Compiles (object x, object val) =&gt; ((DeclaringType)x).set((ParamType)val). A val of
       /// the wrong type throws InvalidCastException, and null for a value-type property throws
       /// NullReferenceException when unboxed.
       /// </summary>
       private static SetterDelegate BuildSetter(MethodInfo setMethod)
        {
            ParameterExpression instance = Expression.Parameter(typeof(object), "x");
            UnaryExpression instanceCast = Expression.Convert(instance, setMethod.DeclaringType);
            ParameterExpression param = Expression.Parameter(typeof(object), "val");
            Type parmType = setMethod.GetParameters()[0].ParameterType;
            UnaryExpression paramCast = Expression.Convert(param, parmType);
            MethodCallExpression methodExpression = Expression.Call(instanceCast, setMethod, paramCast);
            var lambda = Expression.Lambda<SetterDelegate>(methodExpression, instance, param);
            return lambda.Compile();
            
        }

    }


}
