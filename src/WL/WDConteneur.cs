using System;
using System.Runtime.CompilerServices;

namespace WL
{
    public class WDConteneur
    {
        /// <summary>
        /// Engine environment holding the loaded code; DechargeVM and _pclGetVMNetChild both use
        /// it.
        /// </summary>
        protected unsafe CVMNet* m_pclVMNet; // Environnement VM du "contenu"
        protected System.Object m_Object;
        protected WDConteneur m_pclConteneurParent;

        unsafe protected CVMNet* _pclGetVMNetChild()
        {
            return (Module1.anp(m_pclVMNet));
        }

        /// <summary>
        /// Always returns null; neither the names nor the parameters are used.
        /// </summary>
        public WDObjet ExecutePCode(WDChaine sNomObjet, WDChaine sNomMethode, Object pParam)
        {
            return null;
        }

        /// <summary>
        /// Number of call parameters: 0 for null, the element count for any array (so an empty
        /// array also gives 0), and 1 for any other object.
        /// </summary>
        unsafe protected int _nDetermineParamNbr(Object pParam)
        {
            Type pclCls = null;
            Array ttArray = null;

            ttArray = null;
            if (pParam == null)
                return 0;

            pclCls = pParam.GetType();

            // Si la classe de pParam est un tableau, on cast pParam en tableau
            // pour en trouver sa longueur, la quantité de paramètres recherchée
            if (pclCls.IsArray)
            {
                ttArray = (Array)pParam;
                return (ttArray.Length);
            }

            return 1;
        }


        ~WDConteneur()
        {
        }

        /// <summary>
        /// Releases the engine environment; the object is not expected to call the loaded code
        /// afterwards.
        /// </summary>
        unsafe public void DechargeVM()
        {
            Module1.anm(m_pclVMNet);
        }
    }
}
