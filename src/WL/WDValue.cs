/*
 * Wraps one native value per object and exposes it to .NET as typed reads, assignments, arithmetic
 * and comparisons, all carried out by Module1 routines. The constructor allocates the native
 * value. Each setValeur writes it through a Module1 call and then runs _OnSetValeur, which clears
 * the cached text and hands the wrapper's WL type code to Module1.asd. Binary arithmetic and unary
 * minus clone this wrapper and let the engine write the result into the clone. Comparisons return
 * the engine's flag, and opInc and opDec change this object in place. Overloads taking a string
 * wrap it in a new WDChaine first, and a nonzero engine return code is passed to Module1.asi.
 */
using System;
using System.Runtime.InteropServices;

namespace WL
{
    public abstract partial class WDValue : WDObjet
    {
        /// <summary>
        /// _pclGetInternalValue hands out this same pointer, so engine calls made through it read
        /// or change this object's value.
        /// </summary>
        protected unsafe CAny* m_pclAny; // Code PCode de l'objet
        /// <summary>
        /// Cached result of getString, with null meaning not yet read. It stays valid only because
        /// every setValeur, through _OnSetValeur, and opInc and opDec reset it, so new code that
        /// writes m_pclAny directly must also set it to null.
        /// </summary>
        protected string m_sString;

        /// <summary>
        /// A new native value holding the empty value of this wrapper's type.
        /// </summary>
        protected unsafe WDValue()
        {
            // This runs before derived constructor bodies, and _OnSetValeur calls the virtual
            // eGetTypeWL here. Overrides must therefore give their code without using fields set
            // in a derived constructor; the shown overrides return constants.
            m_pclAny = (CAny*)Module1.@new(sizeof(CAny));
            this._OnSetValeur();
        }

        /// <summary>
        /// Called after every write to m_pclAny. It drops the cached text, then passes the native
        /// value and this wrapper's WL type code to Module1.asd. A nonzero code goes to Module1.asi
        /// with the Module1.asj result for the value and the type code.
        /// </summary>
        protected void _OnSetValeur()
        {
            unsafe
            {
                int nCR = 0;

                m_sString = null;

                nCR = Module1.asd(m_pclAny, eGetTypeWL());
                if (nCR != 0)
                    Module1.asi(nCR, Module1.asj(m_pclAny), eGetTypeWL());
            }
        }

        protected unsafe WDObjet _opPlus(CAny* pclVal)
        {
            WDValue pclCopieThis;
            CAny* pclAny;
            int nCR = 0;

            // The result starts as a clone, so it keeps this wrapper's WL type, and this object is
            // left unchanged. For a WDEntier holding 5 and an operand holding 3, nAjoute writes
            // the sum into the clone, and the original still holds 5.
            pclCopieThis = (WDValue)pclGetCloneValue();
            {
                pclAny = pclCopieThis.m_pclAny;
                // This value is the left operand and pclVal the right; the output goes to the
                // clone's pointer, not to m_pclAny. A nonzero code is passed to Module1.asi with
                // the Module1.asj result for each operand.
                nCR = Module1.nAjoute(m_pclAny, pclVal, pclAny);
                if (nCR != 0)
                    Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));
            }

            return pclCopieThis;
        }

        //-----------------------------------------------------------------------------

        protected unsafe WDObjet _opMoins(CAny* pclVal)
        {
            WDValue pclCopieThis;
            CAny* pclAny;
            int nCR = 0;

            // This is the same clone-and-write pattern as _opPlus, with this as the left operand.
            // With this holding 10 and pclVal holding 4, nSoustrait gets 10 then 4.
            pclCopieThis = (WDValue)pclGetCloneValue();
            {
                pclAny = pclCopieThis.m_pclAny;
                nCR = Module1.nSoustrait(m_pclAny, pclVal, pclAny);
                if (nCR != 0)
                    Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));
            }

            return pclCopieThis;
        }

        //-----------------------------------------------------------------------------

        protected unsafe WDObjet _opMult(CAny* pclVal)
        {
            WDValue pclCopieThis;
            CAny* pclAny;
            int nCR = 0;

            // This follows the same pattern as _opPlus; the engine writes the product into the
            // clone.
            pclCopieThis = (WDValue)pclGetCloneValue();
            {
                pclAny = pclCopieThis.m_pclAny;
                nCR = Module1.nMultiplie(m_pclAny, pclVal, pclAny);
                if (nCR != 0)
                    Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));
            }

            return pclCopieThis;
        }

        //-----------------------------------------------------------------------------

        protected unsafe WDObjet _opDiv(CAny* pclVal)
        {
            WDValue pclCopieThis;
            CAny* pclAny;
            int nCR = 0;

            // This follows the same pattern, with this as the dividend and pclVal as the divisor;
            // a nonzero code from nDivise is reported like the others.
            pclCopieThis = (WDValue)pclGetCloneValue();
            {
                pclAny = pclCopieThis.m_pclAny;
                nCR = Module1.nDivise(m_pclAny, pclVal, pclAny);
                if (nCR != 0)
                    Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));
            }

            return pclCopieThis;
        }

        //-----------------------------------------------------------------------------

        protected unsafe WDObjet _opMod(CAny* pclVal)
        {
            WDValue pclCopieThis;
            CAny* pclAny;
            int nCR = 0;

            // This follows the same pattern, with this as the left operand of the modulo.
            pclCopieThis = (WDValue)pclGetCloneValue();
            {
                pclAny = pclCopieThis.m_pclAny;
                nCR = Module1.nModulo(m_pclAny, pclVal, pclAny);
                if (nCR != 0)
                    Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));
            }

            return pclCopieThis;
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this Sup objet).
        /// </summary>
        protected unsafe bool _opSup(CAny* pclVal)
        {
            // The flag starts at 0, so the result is false unless the engine writes a nonzero
            // flag. The flag is still returned whenever Module1.asi returns after a nonzero code.
            int bVrai = 0;
            int nCR = 0;

            // The order matters for the ordered comparisons: with this holding 3 and pclVal
            // holding 5, the engine is asked whether 3 is greater than 5.
            nCR = Module1.nSuperieur(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this SupEgal objet).
        /// </summary>
        protected unsafe bool _opSupEgal(CAny* pclVal)
        {
            int bVrai = 0;
            int nCR = 0;

            // This uses the same flag handling as _opSup, with this on the left.
            nCR = Module1.nSuperieurEgal(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this Inf objet).
        /// </summary>
        protected unsafe bool _opInf(CAny* pclVal)
        {
            int bVrai = 0;
            int nCR = 0;

            // This mirrors _opSup with the engine's less-than test, still with this on the left.
            nCR = Module1.nInferieur(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this InfEgal objet).
        /// </summary>
        protected unsafe bool _opInfEgal(CAny* pclVal)
        {
            int bVrai = 0;
            int nCR = 0;

            // This uses the same flag handling, with this on the left.
            nCR = Module1.nInferieurEgal(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this Egal objet).
        /// </summary>
        protected unsafe bool _opEgal(CAny* pclVal)
        {
            int bVrai = 0;
            int nCR = 0;

            // Equality is decided by the engine's rule for the two values, not by .NET comparison
            // of their text or numbers.
            nCR = Module1.nEgal(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this Diff objet).
        /// </summary>
        protected unsafe bool _opDiff(CAny* pclVal)
        {
            int bVrai = 0;
            int nCR = 0;

            // This uses the same flag handling; the engine decides inequality on its own and does
            // not negate _opEgal.
            nCR = Module1.nDifferent(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this CommencePar objet).
        /// </summary>
        protected unsafe bool _opCommencePar(CAny* pclVal)
        {
            int bVrai = 0;
            int nCR = 0;

            // This value is tested against pclVal as its prefix, so the order is not
            // interchangeable.
            nCR = Module1.nCommencePar(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this EgalSouple objet).
        /// </summary>
        protected unsafe bool _opEgalSouple(CAny* pclVal)
        {
            int bVrai = 0;
            int nCR = 0;

            // This uses the same flag handling, with the engine's looser equality routine.
            nCR = Module1.nEgalSouple(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Comparison by the engine: (this EgalTresSouple objet).
        /// </summary>
        protected unsafe bool _opEgalTresSouple(CAny* pclVal)
        {
            int bVrai = 0;
            int nCR = 0;

            // This uses the same flag handling, with the engine's loosest equality routine.
            nCR = Module1.nEgalTresSouple(m_pclAny, pclVal, &bVrai);
            if (nCR != 0)
                Module1.asi(nCR, Module1.asj(m_pclAny), Module1.asj(pclVal));

            return (bVrai != 0);
        }

        public override unsafe CAny * _pclGetInternalValue()
        {
            // This is the owned pointer itself, not a copy: setValeur(WDObjet) and the binary
            // operators read the other operand's native value through it.
            return m_pclAny;
        }

        public abstract override ushort eGetTypeWL();
        public abstract override WDObjet pclGetClone();
        public virtual WDValue pclGetCloneValue()
        {
            // This is the default clone used by the operators. The cast holds because each shown
            // subclass's pclGetClone returns a new instance of its own class.
            return (WDValue)pclGetClone();
        }

        public override void setValeur(DateTime stDateTime)
        {
            string sString = null;

            sString = null;
            // The text depends on this wrapper's type. A date gets 8 digits, and a time gets 4
            // digits of 24-hour hours and minutes, with seconds and below dropped. Every other
            // type gets 17 digits down to milliseconds, including non-date wrappers such as
            // WDEntier.
            switch (eGetTypeWL())
            {
                case (int)EWType.typFichiers.typDate:
                    // The fields are written with no separators.
                    sString = stDateTime.ToString("yyyyMMdd");
                    break;
                case (int)EWType.typFichiers.typHeure:
                    sString = stDateTime.ToString("HHmm");
                    break;
                default:
                    sString = stDateTime.ToString("yyyyMMddHHmmssfff");
                    break;
            }

            // The text is assigned like any other string, so it goes through ANSI marshaling and
            // _OnSetValeur.
            this.setValeur(sString);
        }

        public override unsafe void setValeur(sbyte* pszChaine)
        {
            // The pointer goes straight to Module1.aso, and _OnSetValeur then clears the cache and
            // passes the type code.
            Module1.aso(m_pclAny, pszChaine);
            this._OnSetValeur();
        }

        public override unsafe void setValeur(string sChaine)
        {
            // This copies the text into an unmanaged ANSI buffer, so characters outside the system
            // ANSI code page do not come through unchanged. A null string becomes a null pointer,
            // and FreeHGlobal on it does nothing.
            IntPtr pszChaine = Marshal.StringToHGlobalAnsi(sChaine);
            this.setValeur((sbyte*)pszChaine);
            Marshal.FreeHGlobal(pszChaine);
        }

        /// <summary>
        /// The text form is cached in m_sString until the next assignment.
        /// </summary>
        public override unsafe string getString()
        {
            // Only the first read after an assignment crosses into the engine; later reads return
            // the same string object.
            if (m_sString == null)
                m_sString = Module1.abs(Module1.pszGetChaine(m_pclAny));
            return m_sString;
        }

        public override unsafe int getInt()
        {
            // Numeric and boolean reads query the engine on each call and use no cache.
            return Module1.nGetEntier(m_pclAny);
        }

        public override unsafe double getDouble()
        {
            return Module1.dGetReel(m_pclAny);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool getBoolean()
        {
            // Any nonzero engine result counts as true.
            return (Module1.bGetBooleen(m_pclAny) != 0);
        }

        public override unsafe void setValeur(double dDouble)
        {
            Module1.asn(m_pclAny, dDouble);
            this._OnSetValeur();
        }

        public override unsafe void setValeur([MarshalAs(UnmanagedType.U1)] bool bBooleen)
        {
            // The engine receives 1 for true and 0 for false.
            Module1.asm(m_pclAny, bBooleen ? 1 : 0);
            this._OnSetValeur();
        }

        public override unsafe void setValeur(int nEntier)
        {
            Module1.asl(m_pclAny, nEntier);
            this._OnSetValeur();
        }

        public override unsafe void setValeur(WDObjet obj)
        {
            // This copies obj's native value into this object's own through Module1.ask, and the
            // type code passed afterwards is this wrapper's, not obj's. A null obj throws
            // NullReferenceException at _pclGetInternalValue.
            Module1.ask(m_pclAny, obj._pclGetInternalValue());
            this._OnSetValeur();
        }

       
        //////////////////////////////////////////////
        ///    Opérateurs arithmétiques               
        //////////////////////////////////////////////

        public override WDObjet opPlus(string strChaine)
        {
            WDObjet obj = null;

            // Each string overload allocates a fresh WDChaine, and with it a native value, on
            // every call, so the right operand is text whatever this wrapper's type.
            obj = new WDChaine(strChaine);

            return (this.opPlus(obj));
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Addition en WLangage : (this + objet)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override unsafe WDObjet opPlus(WDObjet obj)
        {
            WDObjet pclVariant;

            // The result is a new object and this wrapper keeps its value, unlike with opInc and
            // opDec; a null obj throws NullReferenceException.
            pclVariant = this._opPlus(obj._pclGetInternalValue());

            return pclVariant;
        }

        //-----------------------------------------------------------------------------

        public override WDObjet opMoins(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opMoins(obj));
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Soustraction en WLangage : (this - objet)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override unsafe WDObjet opMoins(WDObjet obj)
        {
            WDObjet pclVariant;

            // This is the left operand: with this holding 10 and obj holding 4, the result is 10
            // minus 4, in a clone carrying this wrapper's type.
            pclVariant = this._opMoins(obj._pclGetInternalValue());

            return pclVariant;
        }

        //-----------------------------------------------------------------------------

        public override WDObjet opMult(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opMult(obj));
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Multiplication en WLangage : (this * objet)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override unsafe WDObjet opMult(WDObjet obj)
        {
            WDObjet pclVariant;

            // The product is returned in a clone of this wrapper.
            pclVariant = this._opMult(obj._pclGetInternalValue());

            return pclVariant;
        }

        //-----------------------------------------------------------------------------

        public override WDObjet opDiv(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opDiv(obj));
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Division en WLangage : (this / objet)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override unsafe WDObjet opDiv(WDObjet obj)
        {
            WDObjet pclVariant;

            // The quotient of this by obj is returned in a clone of this wrapper.
            pclVariant = this._opDiv(obj._pclGetInternalValue());

            return pclVariant;
        }

        //-----------------------------------------------------------------------------

        //////////////////////////////////////////////
        ///     Opérateurs logiques                    
        //////////////////////////////////////////////

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opSup(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opSup(obj));
        }
        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opSup(WDObjet obj)
        {
            bool bVrai;

            // Comparisons give a plain bool rather than a WL value, and obj supplies the right
            // operand.
            bVrai = this._opSup(obj._pclGetInternalValue());

            return bVrai;
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opSupEgal(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opSupEgal(obj));
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opSupEgal(WDObjet obj)
        {
            bool bVrai;

            bVrai = this._opSupEgal(obj._pclGetInternalValue());

            return bVrai;
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opInf(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opInf(obj));
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opInf(WDObjet obj)
        {
            bool bVrai;

            bVrai = this._opInf(obj._pclGetInternalValue());

            return bVrai;
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opInfEgal(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opInfEgal(obj));
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opInfEgal(WDObjet obj)
        {
            bool bVrai;

            bVrai = this._opInfEgal(obj._pclGetInternalValue());

            return bVrai;
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opEgal(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opEgal(obj));
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opEgal(WDObjet obj)
        {
            bool bVrai;

            // WDChaine.Equals relies on this for two WDChaine objects, so the engine's equality
            // rule decides there.
            bVrai = this._opEgal(obj._pclGetInternalValue());

            return bVrai;
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opDiff(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opDiff(obj));
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opDiff(WDObjet obj)
        {
            bool bVrai;

            bVrai = this._opDiff(obj._pclGetInternalValue());

            return bVrai;
        }

        //-----------------------------------------------------------------------------

        public override unsafe WDObjet opInc()
        {
            int nCR;

            // This changes this object's native value in place and returns this same object, so
            // every holder of the reference sees the new value.
            nCR = Module1.asz(m_pclAny);
            // The cache is cleared before the error check, so the cached text never outlives the
            // change even when a nonzero code is reported. Module1.asi gets zeros in place of
            // operand descriptions here.
            m_sString = null;
            if (nCR != 0)
                Module1.asi(nCR, 0, 0);

            return this;
        }

        public override unsafe WDObjet opDec()
        {
            int nCR;

            // This mirrors opInc with Module1.ata, again in place and returning this.
            nCR = Module1.ata(m_pclAny);
            m_sString = null;
            if (nCR != 0)
                Module1.asi(nCR, 0, 0);

            return this;
        }

        public override unsafe WDObjet opMoinsUnaire()
        {
            WDValue pclCopieThis;
            CAny* pclAny;
            int nCR;

            // Unary minus does not change this object: nNegatif reads m_pclAny and writes into the
            // clone. A WDEntier holding 7 stays 7, and the returned clone holds the engine's
            // negation.
            pclCopieThis = (WDValue)pclGetCloneValue();
            {
                pclAny = pclCopieThis.m_pclAny;
                nCR = Module1.nNegatif(m_pclAny, pclAny);
                if (nCR != 0)
                    Module1.asi(nCR, 0, 0);
            }
            return pclCopieThis;
        }
        //-----------------------------------------------------------------------------

        public override WDObjet opMod(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opMod(obj));
        }

        //-----------------------------------------------------------------------------

        /// <summary>
        /// Module en WLangage : (this Modulo objet)
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override unsafe WDObjet opMod(WDObjet obj)
        {
            WDObjet pclVariant;

            // This is the left operand of the modulo, and the result is a clone of this wrapper's
            // type.
            pclVariant = this._opMod(obj._pclGetInternalValue());

            return pclVariant;
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opCommencePar(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opCommencePar(obj));
        }
        //-----------------------------------------------------------------------------


        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opCommencePar(WDObjet obj)
        {
            bool bVrai;

            // This value is tested for starting with obj's value, through the engine.
            bVrai = this._opCommencePar(obj._pclGetInternalValue());

            return bVrai;
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opEgalSouple(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opEgalSouple(obj));
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opEgalSouple(WDObjet obj)
        {
            bool bVrai;

            // This is the engine's looser equality, and the result is a plain bool.
            bVrai = this._opEgalSouple(obj._pclGetInternalValue());

            return bVrai;
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override bool opEgalTresSouple(string strChaine)
        {
            WDObjet obj = null;

            obj = new WDChaine(strChaine);

            return (this.opEgalTresSouple(obj));
        }

        //-----------------------------------------------------------------------------

        [return: MarshalAs(UnmanagedType.U1)]
        public override unsafe bool opEgalTresSouple(WDObjet obj)
        {
            bool bVrai;

            // This is the engine's loosest equality, and the result is a plain bool.
            bVrai = this._opEgalTresSouple(obj._pclGetInternalValue());

            return bVrai;
        }

        ~WDValue()
        {
        }
    }
}
