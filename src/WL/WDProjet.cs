/*
 * Holds one root container for the project's business PCode and forwards component calls to it.
 * _DechargeVM passes unloading on to the same container.
 */
using System;
namespace WL
{
    public class WDProjet :WDObjet
    {

        protected WDConteneur m_clConteneur; // Contients les PCode "Projet Metiers" en WL

        public WDProjet()
        {
            // A null parent makes this a root container.
            m_clConteneur = new WDConteneur(this, null);
        }

        public WDObjet AppelComposante(int nModule, int nFonction, Object pParam)
        {
            WDObjet pclRetour = null;

            pclRetour = m_clConteneur.AppelComposante(nModule, nFonction, pParam);
            return pclRetour;
        }

        protected void _DechargeVM()
        {
            m_clConteneur.DechargeVM();
        }

    }
}
