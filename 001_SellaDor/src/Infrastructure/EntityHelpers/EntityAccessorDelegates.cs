/*
 * Declares untyped delegates that read or write a value on a target object.
 */
namespace SellaDor.Infrastructure.EntityHelpers
{
	public delegate object GetterDelegate(object target);
	public delegate void SetterDelegate(object target, object value);
}
