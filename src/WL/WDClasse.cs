/*
 * A WL class object with its own type code; pclGetClone returns null, so it gives no copy.
 */
namespace WL
{
    public class WDClasse : WDObjet
    {
        public override ushort eGetTypeWL()
        {
            return ((int)EWType.typFichiers.typClasse);
        }

        public override WDObjet pclGetClone()
        {
            return null;
        }

        public WDClasse()
        {

        }
    }

}
