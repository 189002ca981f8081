/*
 * Fixed numeric codes for WL value kinds; they skip values, so each is a set code, not an index.
 */
namespace WL
{
    public class EWType
    {
        public enum typFichiers
        {
            typBooleen = 1,
            typEntier = 8,
            typReel = 10,
            typMonetaire = 14,
            typ16Chaine = 16,
            typDate = 24,
            typHeure = 25,
            typDateHeure = 26,
            typClasse = 36,
        }
    }
}
