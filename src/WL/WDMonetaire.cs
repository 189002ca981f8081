/*
 * Wraps a WL currency value and adds only cloning and the type code, so arithmetic and comparison
 * come entirely from WDValue and the engine.
 */
namespace WL
{
    public partial class WDMonetaire :WDValue
    {

        //-----------------------------------------------------------------------------

        public override WDObjet pclGetClone()
        {
            return new WDMonetaire(this);
        }

        //-----------------------------------------------------------------------------

        public override ushort eGetTypeWL()
        {
            return((int)EWType.typFichiers.typMonetaire);
        }

        ~WDMonetaire()
        {
        }
    }
}
