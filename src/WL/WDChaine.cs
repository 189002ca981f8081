/*
 * Wraps a WL string as a WDValue. Equals compares against a .NET string by its text, and against
 * another WDChaine through the engine's own equality. The explicit casts convert between string
 * and wrapper. Every string overload in WDValue builds one of these to carry its text operand.
 */
using System;

namespace WL
{
    public partial class WDChaine :WDValue
    {
        
        //-----------------------------------------------------------------------------

        public override WDObjet pclGetClone()
        {
            // A new object, so WDValue's arithmetic can write into it and leave this one
            // unchanged.
            return new WDChaine(this);
        }

        //-----------------------------------------------------------------------------

        public override ushort eGetTypeWL()
        {
            return((int)EWType.typFichiers.typ16Chaine);
        }

        //-----------------------------------------------------------------------------

        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public override bool Equals(object pclObject)
        {
            System.Type pclType = null;        // Type de l'objet à comparer
            WDChaine pclObj = null;        // Type de l'objet à comparer
            System.Type pclTypeLocal = null;
            string pclString = null;

            if (pclObject == null)
                return false;

            pclObj = null;
            pclString = null;
            pclType = pclObject.GetType();
            if (pclType == typeof(System.String))
            {
                pclString = pclObject as System.String;
                // A plain .NET string is compared ordinally and case-sensitively with the text
                // that getString caches.
                return (pclString.Equals(this.getString()));
            }

            pclTypeLocal = this.GetType();
            // Any type other than string or exactly WDChaine gives false.
            if (pclTypeLocal != pclType)
                return false;

            pclObj = (WDChaine)pclObject;
            // Two WDChaine objects are compared by the engine through opEgal, not by their .NET
            // text.
            return (this.opEgal((WDObjet)pclObj));
        }

        //-----------------------------------------------------------------------------

        // Conversion en Objet
        public static explicit operator WDChaine(string Val)
        {
            WDChaine Objet;

            Objet = new WDChaine(Val);

            return Objet;
        }

        //-----------------------------------------------------------------------------

        // Conversion d'un objet
        public static explicit operator string(WDChaine pclObj)
        {
            string Val;

            // A null wrapper throws NullReferenceException here.
            Val = pclObj.getString();

            return (Val);
        }

        //-----------------------------------------------------------------------------

        ~WDChaine()
        {
        }

    }
}
