/*
 * Cached getter and setter for one property; either may be null.
 */
namespace SellaDor.Infrastructure.EntityHelpers
{
    public class PropertyDelegatePair
    {
        public GetterDelegate GetterDelegate { get; set; }
        public SetterDelegate SetterDelegate { get; set; }
       
    }
}
