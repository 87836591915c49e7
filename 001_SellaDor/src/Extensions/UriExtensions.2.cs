using System;

namespace SellaDor.Extensions
{
	public static class UriExtensions
	{
		/// <summary>
		/// A leading slash in resource replaces the base uri's path instead of being appended to
		/// it.
		/// </summary>
		public static Uri GetResourceAbsUri(this Uri uri, string resource)
		{
			return new Uri(uri,resource);
		}
	}
}
