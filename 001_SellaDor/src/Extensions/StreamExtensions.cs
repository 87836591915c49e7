/*
 * Reads a stream to its end as text and stores that text in a static property, where request code
 * picks up the raw response body.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace SellaDor.Extensions
{
    public static class StreamExtensions
    {
        public static string CurrentStreamData { get; set; }
        
        /// <summary>
        /// Uzyskuje string ze strumienia.
        /// </summary>
        /// <param name="str">Strumień.</param>
        /// <returns>String ze strumienia.</returns>
        public static string GetStringFromStream(this Stream str)
        {
            // A null stream yields a marker string and leaves CurrentStreamData unchanged.
            if (str == null)
            {
                return "ERR: NoResponse";
            }

            string data;

            using (var streamReader = new StreamReader(str))
            {
                data = streamReader.ReadToEnd();
                CurrentStreamData = data;
            }

            return data;
        }
    }
}
