/*
 * Declares an error code together with its longer description text.
 */
namespace SellaDor.Infrastructure.Weblayer.Interfaces
{
	public interface IRequestError
	{
		string Error            { get; }
		string ErrorDescription { get; }
	}
}
