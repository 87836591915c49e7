using System.Windows.Forms;

namespace Brarevel.Interfaces
{
    /// <summary>
    /// Overloads resolve as follows: ShowAbout() binds to the parameterless one, ShowAbout(true) to
    /// the bool one, and ShowAbout(null) to the string[] one.
    /// </summary>
    public interface IAbout
    {
        /// <summary>
        /// Pokazuje formatkę informującą o wersji i autorze aplikacji.
        /// </summary>
        /// <param name="Linie">Dodatkowe informacje.</param>
        /// <param name="u">Uprawnienia</param>
        DialogResult ShowAbout(string[] Linie = null, bool u = true);

        /// <summary>
        /// Pokazuje formatkę informującą o wersji i autorze aplikacji.
        /// </summary>
        DialogResult ShowAbout();

        /// <summary>
        /// Pokazuje formatkę informującą o wersji i autorze aplikacji.
        /// </summary>
        /// <param name="u">Uprawnienia</param>
        DialogResult ShowAbout(bool u = true);

        /// <summary>
        /// Unlike the other overloads, u defaults to false here.
        /// </summary>
        DialogResult ShowMinAbout(bool u = false);

        void ShowAboutNormal(string[] Linie = null, bool u = true);
    }
}
