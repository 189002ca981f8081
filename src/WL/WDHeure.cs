/*
 * Wraps a WL time and adds only cloning and the type code, which makes WDValue.setValeur(DateTime)
 * keep just hours and minutes.
 */
namespace WL
{
    public partial class WDHeure :WDValue
    {

        //-----------------------------------------------------------------------------

        public override WDObjet pclGetClone()
        {
            return new WDHeure(this);
        }

        //-----------------------------------------------------------------------------

        public override ushort eGetTypeWL()
        {
            return((int)EWType.typFichiers.typHeure);
        }

        ~WDHeure()
        {
        }
    }
}
