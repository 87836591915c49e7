/*
 * Uses reflection to fill every property of a REST context that carries ApiResource. Each gets a
 * new instance of the property's own type, built from the attribute's resource name and a shared
 * resolver delegate. Each such property type needs a public constructor taking a string and that
 * delegate; without one, GetConstructor returns null and the Invoke call throws.
 */
using System.Linq;

using SellaDor.Infrastructure.ApiSetMethods;
using SellaDor.Infrastructure.Attributes;

namespace SellaDor.Infrastructure.Initializers
{
    /// <summary>
    /// Inicjalizator dla kontekstu
    /// </summary>
    public class RestContextInitializer
    {
        private readonly RestContext context;
        /// <summary>
        /// Passed unchanged to every container, so all of them create requests through the same
        /// context callback.
        /// </summary>
        private readonly RequestResolverDelegate requestResolver;

        /// <summary>
        /// Tworzy instancję klasy <see cref="RestContextInitializer"/>.
        /// </summary>
        /// <param name="context">Kontekst REST.</param>
        /// <param name="requestResolver">Delegata dla inicjalizowanych metod.</param>
        public RestContextInitializer(RestContext context, RequestResolverDelegate requestResolver)
        {
            this.context = context;
            this.requestResolver = requestResolver;
        }

        /// <summary>
        /// Inicjalizuje wskazany kontekst zgodnie z wykrytymi metodami w nim się znajdującymi.
        /// </summary>
        public void Initialize()
        {
            // The true argument makes the lookup include inherited attributes; properties without
            // the attribute are left untouched.
            foreach (var prop in context.GetType().GetProperties().Where(n => n.GetCustomAttributes(typeof(ApiResourceAttribute), true).Any()))
            {
                var propertyType = prop.PropertyType;

                var attribute  = (ApiResourceAttribute)prop.GetCustomAttributes(typeof(ApiResourceAttribute), true).SingleOrDefault();
                var initializedContainer =
                    propertyType.GetConstructor(new[] { typeof(string), typeof(RequestResolverDelegate) })
                                .Invoke(
                                    new object[]
                                        {
                                            attribute.ResourceName,
                                            requestResolver
                                        });

                // Overwrites whatever value the property held; the property needs a setter or
                // SetValue throws.
                prop.SetValue(context, initializedContainer, null);
            }
        }
    }
}
