/*
 * Enum of three product kinds with explicit numbers, plus a serializable record that pairs a kind
 * with Nazwa, Wersja and Lokalizacja strings.
 */
using System;

namespace Brarevel.Interfaces
{
    public enum InsERTProduct
    {
        Subiekt = 0,
        Navireo = 1,
        Sello = 2
    }

    [Serializable]
    public class InsertProducts
    {
        public InsERTProduct ProductType { get; set; }
        public string Nazwa { get; set; }
        public string Wersja { get; set; }
        public string Lokalizacja { get; set; }
    }
}
