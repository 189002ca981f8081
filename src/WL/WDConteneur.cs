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
        /// A root container takes the root environment; a child takes a child of its parent's.
        /// </summary>
        unsafe public WDConteneur(System.Object pOwner, WDConteneur pclConteneurParent)
        {
            // The engine module is started by CClasseWDL's static constructor.
            RuntimeHelpers.RunClassConstructor(typeof(CClasseWDL).TypeHandle);
            m_Object = pOwner;
            m_pclConteneurParent = pclConteneurParent;
            if (pclConteneurParent == null)
                m_pclVMNet = Module1.CVMNet_Racine(Module1.gpclAccesVM);
            else
                m_pclVMNet = pclConteneurParent._pclGetVMNetChild();
        }

        /// <summary>
        /// Calls the component (module, function) with the parameters; the result is the WL value
        /// of its type, or null when there is none.
        /// </summary>
        unsafe public WDObjet AppelComposante(int nModule, int nFonction, Object pParam)
        {
            int nNbParam = _nDetermineParamNbr(pParam);
            int nNiveaux = _EmpileParametres(pParam);
            if (Module1.CVMNet_AppelComposante(m_pclVMNet, nModule, nFonction, nNbParam) == 0)
                CClasseWDL.xThrowVMError();
            return _pclGetRetour(nNiveaux);
        }

        /// <summary>
        /// Calls the method of the object by their names, as AppelComposante does.
        /// </summary>
        unsafe public WDObjet ExecutePCode(WDChaine sNomObjet, WDChaine sNomMethode, Object pParam)
        {
            int nNbParam = _nDetermineParamNbr(pParam);
            int nNiveaux = _EmpileParametres(pParam);
            if (Module1.CVMNet_ExecutePCode(m_pclVMNet, sNomObjet.getString(), sNomMethode.getString(), nNbParam) == 0)
                CClasseWDL.xThrowVMError();
            return _pclGetRetour(nNiveaux);
        }

        /// <summary>
        /// Pushes each parameter: a WDObjet by its value, anything else as its .NET value.
        /// Returns the stack depth before them.
        /// </summary>
        unsafe protected int _EmpileParametres(Object pParam)
        {
            int nNiveaux = Module1.gpclAccesVM->nNiveaux;
            Array tabParam = null;

            if (pParam == null)
                tabParam = new Object[0];
            else
                tabParam = (pParam as Array) ?? new Object[] { pParam };

            foreach (Object pclParam in tabParam)
            {
                CSLevel* pclNiveau = Module1.CAccesVM_Empile(Module1.gpclAccesVM);
                if (pclParam is WDObjet)
                    Module1.ask(&pclNiveau->stValeur, ((WDObjet)pclParam)._pclGetInternalValue());
                else
                    Module1.agf(&pclNiveau->stTypeValeur, Module1.abz(pclParam, (int)Module1.gpclAccesVM, 0, &pclNiveau->stValeur, &pclNiveau->clData));
            }
            return nNiveaux;
        }

        /// <summary>
        /// Pops the result pushed above nNiveaux as the WL value of its type; null when there is
        /// none or it is no WL value.
        /// </summary>
        unsafe protected WDObjet _pclGetRetour(int nNiveaux)
        {
            WDValue pclRetour = null;
            CSLevel* pclNiveau = null;

            if (Module1.gpclAccesVM->nNiveaux <= nNiveaux)
                return null;
            pclNiveau = Module1.CAccesVM_Depile(Module1.gpclAccesVM);
            switch (Module1.agg(pclNiveau))
            {
                case 1: pclRetour = new WDBooleen(); break;
                case 2: case 3: case 4: case 5: case 6: case 7: case 8: case 9: case 17: case 27:
                    pclRetour = new WDEntier(); break;
                case 10: case 11: case 12: pclRetour = new WDReel(); break;
                case 13: case 14: pclRetour = new WDMonetaire(); break;
                case 16: case 18: case 19: case 21: case 22: case 23: pclRetour = new WDChaine(); break;
                case 24: pclRetour = new WDDate(); break;
                case 25: pclRetour = new WDHeure(); break;
                case 26: pclRetour = new WDDateHeure(); break;
                default: return null;
            }
            Module1.ask(pclRetour._pclGetInternalValue(), &pclNiveau->stValeur);
            Module1.asd(pclRetour._pclGetInternalValue(), pclRetour.eGetTypeWL());
            return pclRetour;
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
