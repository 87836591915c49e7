/*
 * Value-type contractor record; being a struct, each assignment or property read gives a copy, so
 * edits must be assigned back.
 */
namespace Brarevel.Interfaces
{
    public struct Contractor
    {
        public int Id { get; set; }
        public string Symbol { get; set; }
        public string Name { get; set; }

        public string NIP { get; set; }
        public string PESEL { get; set; }

        public string Adress { get; set; }
        public string City { get; set; }
    }
}
