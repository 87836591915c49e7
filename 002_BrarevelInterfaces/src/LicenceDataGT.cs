/*
 * Licence description types: a status enum, a licence-type enum, a record that combines them with
 * a seat count, a product name and a permission version, and a static holder for the login details
 * used by the Sfera connection.
 */
namespace Brarevel.Interfaces
{
    public enum LicenceStatusGT
    {
        /// <summary>
        /// -1 marks an absent licence and sits below the demo value 0.
        /// </summary>
        gtaLicInfoStatusNieobecna = -1,
        gtaLicInfoStatusDemo = 0,
        gtaLicInfoaStatusNiezarejestrowana = 1,
        gtaLicInfoStatusZarejestrowana = 2,
        gtaLicInfoStatusNiezaktywowana = 3
    }

    public enum TypLicencjiGT
    {
        SubiektGT = 0, 
        SferaDlaSubiektGT = 1, 
        GestorGT = 2, 
        SferaDlaGestoraGT = 3, 
        czerwonyPlusdlaInsERTGT = 4, 
        niebieskiPlusdlaInsERTGT = 5, 
        zielonyPlusdlaInsERTGT = 6 , 
        /// <summary>
        /// From here on the members have no explicit value, so the numbering continues: KasiarzGT =
        /// 7, RachmistrzGT = 8, mikroGratyfikantGT = 9.
        /// </summary>
        KasiarzGT, 
        RachmistrzGT , 
        mikroGratyfikantGT
    }

    public class LicenceDataGT
    {
        public TypLicencjiGT LicencjaGT { get; set; }
        public int LiczbaStanowisk { get; set; }
        public string Produkt { get; set; }
        public LicenceStatusGT StatusLicencji { get; set; }
        public string WersjaUprawnien { get; set; }
    }

    /// <summary>
    /// The static properties form a single process-wide set shared by all callers, so assigning one
    /// replaces it for every caller.
    /// </summary>
    public static class SferaConnectionUser
    {
        /// <summary>
        /// Nazwa użytkownika w Sferze
        /// </summary>
        public static string UserLogin { get; set; }

        /// <summary>
        /// Hasło użytkownika w Sferze (jawne)
        /// </summary>
        public static string UserPassword { get; set; }

        /// <summary>
        /// Użyj bieżącego użytkownika
        /// </summary>
        public static bool UseCurrent { get; set; }

        /// <summary>
        /// Zalogowany użytkownik
        /// </summary>
        public static string LoggedInUser { get; set; }
    }
}
