using System.IO;

namespace SellaDor.Extensions
{
	/// <summary>
	/// Holds the last string read from any stream, shared by every caller.
	/// </summary>
	public static class StreamExtensions
	{
		public static string CurrentStreamData { get; private set; }

		/// <summary>
		/// Reads the stream to its end and disposes it, so the stream cannot be read again
		/// afterward.
		/// </summary>
		public static string GetStringFromStream(this Stream stream)
		{
			var jsonString = string.Empty;

			using (var streamReader = new StreamReader(stream))
			{
				jsonString = streamReader.ReadToEnd();
			}
			CurrentStreamData = jsonString;
			return CurrentStreamData;
		}

	}
}
