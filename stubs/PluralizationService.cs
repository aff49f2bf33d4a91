// Stand-in for System.Data.Entity.Design.PluralizationServices, which Mono lacks: hands the
// English rules on to Pluralize.NET.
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
            return new EnglishPluralizationService();
        }

        public abstract string Pluralize(string word);
        public abstract bool IsPlural(string word);
    }

    internal class EnglishPluralizationService : PluralizationService, ICustomPluralizationMapping
    {
        private readonly Pluralizer pluralizer = new Pluralizer();

        public override string Pluralize(string word)
        {
            return pluralizer.Pluralize(word);
        }

        public override bool IsPlural(string word)
        {
            return pluralizer.IsPlural(word);
        }

        public void AddWord(string singular, string plural)
        {
            pluralizer.AddIrregularRule(singular, plural);
        }
    }
}
