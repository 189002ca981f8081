/*
 * Wraps a WL boolean as a WDValue whose native value the engine holds. The clone and type code tie
 * it to the engine's boolean type. Equals accepts either a .NET bool or another WDBooleen, and the
 * explicit casts convert between bool and wrapper. Every read goes through getBoolean on the
 * native value.
 */
using System;

namespace WL
{
    public partial class WDBooleen : WDValue
    {
        //-----------------------------------------------------------------------------

        public override WDObjet pclGetClone()
        {
            // The result is a new object, and WDValue's arithmetic writes into it, so the original
            // keeps its value.
            return new WDBooleen(this);
        }

        //-----------------------------------------------------------------------------

        public override ushort eGetTypeWL()
        {
            // WDValue._OnSetValeur hands this code to Module1.asd after each assignment.
            return ((int)EWType.typFichiers.typBooleen);
        }

        //-----------------------------------------------------------------------------

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object pclObject)
        {
            System.Type pclType = null;             // Type de l'objet à comparer
            WDBooleen pclObj = null;                // Type de l'objet à comparer
            System.Type pclTypeLocal = null;        // Type de l'objet à comparer

            // A null argument is never equal.
            if (pclObject == null)
                return false;

            pclObj = null;
            pclType = pclObject.GetType();
            // A boxed bool compares by value, so a wrapper holding true equals true.
            if (pclType == typeof(System.Boolean))
            {
                bool bVal;

                bVal = (bool)pclObject;

                return ((bVal == this.getBoolean()) ? true : false);
            }

            pclTypeLocal = this.GetType();
            // Otherwise the runtime types must match exactly, so a boxed int or a derived type
            // gives false.
            if (pclTypeLocal != pclType)
                return false;

            pclObj = (WDBooleen)pclObject;
            return ((pclObj.getBoolean() == this.getBoolean()) ? true : false);
        }

        //-----------------------------------------------------------------------------

        // Conversion en Objet
        public static explicit operator WDBooleen([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
 bool Val)
        {
            WDBooleen Objet;

            Objet = new WDBooleen(Val);

            return Objet;
        }

        //-----------------------------------------------------------------------------

        // Conversion d'un objet
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public static explicit operator bool(WDBooleen pclObj)
        {
            bool bVal;

            // A null wrapper throws NullReferenceException here; otherwise the engine's current
            // value is read.
            bVal = pclObj.getBoolean();

            return (bVal);
        }

        //-----------------------------------------------------------------------------

        ~WDBooleen()
        {
        }
    }

}
