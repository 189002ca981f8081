/*
 * Shows a build-error dialog that can end the process, and defines WDObjet, a base class with
 * virtual methods for setting and reading values, arithmetic, comparison, increment and access to
 * an internal native value. In WDObjet itself, each of those methods except eGetTypeWL calls
 * Module1.abj with the code 200019. If that call returns, the method gives back null, zero, false
 * or nothing, so a subclass has to override every operation it supports. Equals compares exact
 * runtime types and then defers to opEgal(WDObjet), and ToString returns getString. Overloads
 * taking string, double, bool, int and WDObjet let C# choose the operation by the argument's
 * static type.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using WL;

namespace WL
{
	public class WDAPINet
	{
		/// <summary>
		/// Waits for an answer to a Yes/No box titled as a generation error. No calls
		/// Module1.exit(-1), and Yes returns so the caller carries on.
		/// </summary>
		public static void erreurGeneration(string sMessageErreur)
		{
			DialogResult dialogResult = default(DialogResult);
			string msgbox = null;
			msgbox = sMessageErreur + "\r\nVoulez-vous continuer ?";
			dialogResult = MessageBox.Show(msgbox, "Erreur de génération", MessageBoxButtons.YesNo, MessageBoxIcon.Hand);
			if (dialogResult == DialogResult.No)
			{
				Module1.exit(-1);
			}
		}
	}
	public class WDObjet
	{
		/// <summary>
		/// Returns 37 in this class; a subclass can override it to report another code.
		/// </summary>
		public virtual ushort eGetTypeWL()
		{
			ushort result = default(ushort);
			result = (ushort)checked(37);
			return result;
		}

		/// <summary>
		/// No clone is made here: after Module1.abj the result is null, so cloning works only where
		/// a subclass overrides this method.
		/// </summary>
		public virtual WDObjet pclGetClone()
		{
			Module1.abj(200019);
			return null;
		}

		/// <summary>
		/// The types must match exactly. For example, an object of a class B derived from A,
		/// compared with an A object, gives false before opEgal is reached.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(object pclObject)
		{
			bool result = default(bool);
			WDObjet pclObjet = null;
			Type typeObjetMe = null;
			Type typeObjet = null;
			// Null is never equal, and it is checked first so that GetType is not called on it.
			if (pclObject == null)
			{
				return false;
			}
			typeObjetMe = GetType();
			typeObjet = pclObject.GetType();
			if (typeObjetMe != typeObjet)
			{
				result = false;
			}
			else
			{
				// The cast cannot fail, since both objects share this WDObjet-derived type.
				// Equality then rests entirely on opEgal(WDObjet).
				pclObjet = (WDObjet)pclObject;
				result = opEgal(pclObjet);
			}
			return result;
		}

		public override string ToString()
		{
			string result = default(string);
			// String concatenation and interpolation call ToString, so they reach getString and,
			// without an override, Module1.abj.
			result = getString();
			return result;
		}

		/// <summary>
		/// Each setValeur overload here only calls Module1.abj, so a subclass overrides the kinds
		/// of value it accepts.
		/// </summary>
		public virtual void setValeur(DateTime __unnamed000)
		{
			Module1.abj(200019);
		}

		/// <summary>
		/// This overload takes a native char pointer, so callers need an unsafe context; nothing is
		/// read from the pointer here.
		/// </summary>
		public unsafe virtual void setValeur(sbyte* __unnamed000)
		{
			Module1.abj(200019);
		}

		public virtual void setValeur(double __unnamed000)
		{
			checked
			{
				Module1.abj(200019);
			}
		}

		/// <summary>
		/// MarshalAs U1 makes the bool cross a native boundary as one byte instead of the default
		/// four.
		/// </summary>
		public virtual void setValeur([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			checked
			{
				Module1.abj(200019);
			}
		}

		/// <summary>
		/// The overload is chosen by the static argument type: setValeur("x") picks this one, and
		/// setValeur(null) is ambiguous and does not compile.
		/// </summary>
		public virtual void setValeur(string __unnamed000)
		{
			Module1.abj(200019);
		}

		/// <summary>
		/// A byte or short argument picks this int overload over double, because int is the better
		/// conversion; a float argument picks double.
		/// </summary>
		public virtual void setValeur(int __unnamed000)
		{
			checked
			{
				Module1.abj(200019);
			}
		}

		public virtual void setValeur(WDObjet __unnamed000)
		{
			Module1.abj(200019);
		}

		/// <summary>
		/// If Module1.abj returns, the result is null, so ToString then returns null for a WDObjet
		/// without an override.
		/// </summary>
		public virtual string getString()
		{
			Module1.abj(200019);
			return null;
		}

		public virtual int getInt()
		{
			// If Module1.abj returns, getInt, getDouble and getBoolean give 0, 0.0 and false; the
			// checked blocks contain no arithmetic.
			int result = default(int);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		public virtual double getDouble()
		{
			double result = default(double);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool getBoolean()
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		/// <summary>
		/// If Module1.abj returns, each arithmetic overload here returns null. A chain such as
		/// a.opPlus(1).opMult(2) then throws NullReferenceException on the second call unless
		/// opPlus is overridden.
		/// </summary>
		public virtual WDObjet opPlus(string __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		/// <summary>
		/// opPlus(1) selects the int overload and opPlus(1.0) this one, so a subclass that
		/// overrides only one of them still reaches Module1.abj through the other.
		/// </summary>
		public virtual WDObjet opPlus(double __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opPlus([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opPlus(int __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		/// <summary>
		/// Any subclass reference selects this overload, since WDObjet is the only parameter type
		/// it converts to.
		/// </summary>
		public virtual WDObjet opPlus(WDObjet __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMoins(string __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMoins(double __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMoins([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMoins(int __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMoins(WDObjet __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMult(string __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMult(double __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMult([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMult(int __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMult(WDObjet __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		/// <summary>
		/// opDiv lists its overloads in a different order from the other groups, which does not
		/// change which overload a call selects.
		/// </summary>
		public virtual WDObjet opDiv(double __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opDiv([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opDiv(string __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opDiv(int __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opDiv(WDObjet __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		/// <summary>
		/// The comparison overloads return a bool marshalled as one byte. In this class each gives
		/// false after Module1.abj, so a comparison that is not overridden reads as false.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSup(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSup([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSup(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSup(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSup(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSupEgal(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSupEgal([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSupEgal(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSupEgal(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opSupEgal(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInf(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInf([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInf(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInf(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInf(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInfEgal(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInfEgal([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInfEgal(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInfEgal(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opInfEgal(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		/// <summary>
		/// Equals calls only the WDObjet overload of opEgal, so overriding that overload is what
		/// gives a subclass value equality.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgal(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgal([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgal(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgal(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgal(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		/// <summary>
		/// opDiff is not derived from opEgal. A subclass that overrides only opEgal still gets
		/// false from opDiff, so both can report false for the same pair.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opDiff(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opDiff([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opDiff(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opDiff(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opDiff(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		/// <summary>
		/// opInc, opDec and opMoinsUnaire take no argument and return null here, so x = x.opInc()
		/// leaves x null unless the method is overridden.
		/// </summary>
		public virtual WDObjet opInc()
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opDec()
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMoinsUnaire()
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMod(double __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMod([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMod(string __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMod(int __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		public virtual WDObjet opMod(WDObjet __unnamed000)
		{
			Module1.abj(200019);
			return null;
		}

		/// <summary>
		/// Follows the comparison pattern, with five overloads that give false here.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opCommencePar(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opCommencePar([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opCommencePar(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opCommencePar(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opCommencePar(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		/// <summary>
		/// These overloads are separate from opEgal: overriding opEgal does not change them, and
		/// Equals never calls them.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalSouple(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalSouple([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalSouple(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalSouple(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalSouple(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalTresSouple(double __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalTresSouple([MarshalAs(UnmanagedType.U1)] bool __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalTresSouple(string __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalTresSouple(int __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool opEgalTresSouple(WDObjet __unnamed000)
		{
			bool result = default(bool);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}

		/// <summary>
		/// The result is a raw native pointer. In this class it is null after Module1.abj, so
		/// callers must check it before use.
		/// </summary>
		public unsafe virtual CAny* _pclGetInternalValue()
		{
			CAny* result = default(CAny*);
			checked
			{
				Module1.abj(200019);
				return result;
			}
		}
	}
}
