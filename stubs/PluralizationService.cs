// Stand-in for System.Data.Entity.Design.PluralizationServices, which Mono lacks: hands the
// English rules on to Pluralize.NET.
using System.Collections.Generic;
using System.Globalization;
using Pluralize.NET;

namespace System.Data.Entity.Design.PluralizationServices
{
    public interface ICustomPluralizationMapping
    {
        void AddWord(string singular, string plural);
    }

    public abstract class PluralizationService
    {
        public static PluralizationService CreateService(CultureInfo culture)
        {
            // Every culture gets English here; the real CreateService throws
            // NotImplementedException for any other culture.
            return new EnglishPluralizationService();
        }

        public abstract string Pluralize(string word);
        public abstract bool IsPlural(string word);
    }

    internal class EnglishPluralizationService : PluralizationService, ICustomPluralizationMapping
    {
        private readonly Pluralizer pluralizer = new Pluralizer();
        private readonly Dictionary<string, string> plurals = new Dictionary<string, string>();

        public override string Pluralize(string word)
        {
            string plural;
            return plurals.TryGetValue(word, out plural) ? plural : pluralizer.Pluralize(word);
        }

        public override bool IsPlural(string word)
        {
            if (plurals.ContainsValue(word)) return true;
            return !plurals.ContainsKey(word) && pluralizer.IsPlural(word);
        }

        /// <summary>
        /// A mapping of this service only, as each service keeps its own.
        /// </summary>
        public void AddWord(string singular, string plural)
        {
            plurals.Add(singular, plural);
        }
    }
}
