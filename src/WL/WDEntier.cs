/*
 * Wraps a WL integer as a WDValue. Equals accepts a boxed int or another WDEntier and compares
 * through getInt, and the explicit casts convert between int and wrapper. Reads query the engine
 * on each call, and arithmetic comes from WDValue.
 */
using System;
namespace WL
{
    public partial class WDEntier :WDValue
    {
        //-----------------------------------------------------------------------------

        public override WDObjet pclGetClone()
        {
            return new WDEntier(this);
        }

        //-----------------------------------------------------------------------------

        public override ushort eGetTypeWL()
        {
            return((int)EWType.typFichiers.typEntier);
        }

        //-----------------------------------------------------------------------------

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object pclObject)
        {
            System.Type pclType = null;        // Type de l'objet à comparer
            WDEntier pclObj = null;        // Type de l'objet à comparer
            System.Type pclTypeLocal = null;

            if (pclObject == null)
                return false;

            pclObj = null;
            pclType = pclObject.GetType();


            // Only a boxed Int32 is compared by value: Equals(5) is true when getInt returns 5,
            // but Equals(5L) falls through and is false.
            if (pclType == typeof(System.Int32))
            {
                int nVal;

                nVal = (int)pclObject;

                return ((nVal == this.getInt()) ? true : false);
            }

            pclTypeLocal = this.GetType();
            // Any type that is neither int nor exactly WDEntier gives false.
            if (pclTypeLocal != pclType)
                return false;

            pclObj = (WDEntier)pclObject;
            // Both values are read from the engine on this call; nothing is cached.
            return ((pclObj.getInt() == this.getInt()) ? true : false);
        }

        //-----------------------------------------------------------------------------

        // Conversion en Objet
        public static explicit operator WDEntier(int Val)
        {
            WDEntier Objet;

            Objet = new WDEntier(Val);

            return Objet;
        }

        //-----------------------------------------------------------------------------

        // Conversion d'un objet
        public static explicit operator int(WDEntier pclObj)
        {
            int Val;

            // A null wrapper throws NullReferenceException here.
            Val = pclObj.getInt();

            return (Val);
        }

        //-----------------------------------------------------------------------------

        ~WDEntier()
        {
        }
    }
}
