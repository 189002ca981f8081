/*
 * Wraps a WL date and adds only cloning and the type code, which makes WDValue.setValeur(DateTime)
 * write eight digits.
 */
namespace WL
{
    public partial class WDDate :WDValue
    {
        //-----------------------------------------------------------------------------

        public override WDObjet pclGetClone()
        {
            return new WDDate(this);
        }

        //-----------------------------------------------------------------------------

        public override ushort eGetTypeWL()
        {
            return((int)EWType.typFichiers.typDate);
        }

        ~WDDate()
        {
        }
    }

}
