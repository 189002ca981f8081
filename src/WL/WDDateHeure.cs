/*
 * Wraps a WL date-time and adds only cloning and the type code, which sends
 * WDValue.setValeur(DateTime) to its 17-digit default.
 */
namespace WL
{
    public partial class WDDateHeure :WDValue
    {

        //-----------------------------------------------------------------------------

        public override WDObjet pclGetClone()
        {
            return new WDDateHeure(this);
        }

        //-----------------------------------------------------------------------------

        public override ushort eGetTypeWL()
        {
            return((int)EWType.typFichiers.typDateHeure);
        }

        ~WDDateHeure()
        {
        }
    }
}
