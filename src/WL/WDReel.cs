/*
 * Wraps a WL real as a WDValue. Equals accepts a boxed double or another WDReel and compares
 * through getDouble, and the explicit casts convert between double and wrapper. Arithmetic and the
 * other comparisons come from WDValue and the engine.
 */
using System;

namespace WL
{
    public partial class WDReel :WDValue
    {
        //-----------------------------------------------------------------------------

        public override WDObjet pclGetClone()
        {
            return new WDReel(this);
        }

        //-----------------------------------------------------------------------------

        public override ushort eGetTypeWL()
        {
            return ((int)EWType.typFichiers.typReel);
        }

        //-----------------------------------------------------------------------------

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object pclObject)
        {
            System.Type pclType = null;        // Type de l'objet à comparer
            WDReel pclObj = null;        // Type de l'objet à comparer
            System.Type pclTypeLocal = null;

            if (pclObject == null)
                return false;

            pclObj = null;
            pclType = pclObject.GetType();

            // Only a boxed Double is compared by value; a boxed float such as 1.5f has type
            // Single, reaches the type check below and gives false.
            if (pclType == typeof(System.Double))
            {
                double dVal;

                dVal = (double)pclObject;

                // This is exact == on doubles, so a NaN value equals nothing, not even another
                // NaN.
                return ((dVal == this.getDouble()) ? true : false);
            }
            pclTypeLocal = this.GetType();
            // Any type that is neither double nor exactly WDReel gives false.
            if (pclTypeLocal != pclType)
                return false;

            pclObj = (WDReel)pclObject;
            return ((pclObj.getDouble() == this.getDouble()) ? true : false);
        }

        //-----------------------------------------------------------------------------

        // Conversion en Objet
        public static explicit operator WDReel(double Val)
        {
            WDReel Objet;

            Objet = new WDReel(Val);

            return Objet;
        }

        //-----------------------------------------------------------------------------

        // Conversion d'un objet
        public static explicit operator double(WDReel pclObj)
        {
            double Val;

            // A null wrapper throws NullReferenceException here.
            Val = pclObj.getDouble();

            return (Val);
        }

        //-----------------------------------------------------------------------------

        ~WDReel()
        {
        }
    }
}
