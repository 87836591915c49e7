using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    public enum LicenceValidationResult
    {
        /// <summary>
        /// Lista programów
        /// </summary>
        Execute = 0,

        /// <summary>
        /// Załadowanie nowej licencji
        /// </summary>
        LoadLicence = 1,

        /// <summary>
        /// Zmiana wersji programu
        /// </summary>
        DowngradeApp = 2,

        /// <summary>
        /// Ściągnięcie aktualizacji aplikacji
        /// </summary>
        DownloadUpgrade = 3,

        /// <summary>
        /// Zmiana wersji na pełną
        /// </summary>
        RestoreApp = 4,

        /// <summary>
        /// Wyjście z aplikacji
        /// </summary>
        Close = 5
    }

    public interface ILicenceValidation
    {
        LicenceValidationResult Result { get; }
        /// <summary>
        /// options is params, so it may be empty; which buttons appear depends on which values are
        /// passed.
        /// </summary>
        void Init(string message, string description, params LicenceValidationResult[] options);
        DialogResult ShowDialog();
    }
}
