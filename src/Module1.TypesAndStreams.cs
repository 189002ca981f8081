/*
 * Bridges native-side structures to .NET reflection objects, streams and dates. Each small wrapper
 * structure (ay, az, ba, an, bc, br) stores a GCHandle as an int in its first four bytes. Matching
 * functions allocate that handle, set its Target, read it back and free it, so a managed object
 * stays reachable while native code holds only the integer. Parameter, property and type accessors
 * fetch names through these handles and cache ANSI copies in string members. Member access picks a
 * field, property or constructor by index into reflection arrays, converts stack values with aal
 * or aai, and writes results back through abz and agf.
 */
using System;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    /// <summary>
    /// Turns the first four bytes of the ay structure back into a GCHandle and casts its Target to
    /// Module. The handle must already hold a Module, or the cast throws InvalidCastException.
    /// </summary>
    public unsafe static System.Reflection.Module xv(ay* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        return (System.Reflection.Module)handle.Target;
    }
    /// <summary>
    /// Destructor entry that accepts null. It passes flag 1 so xx also releases the block after its
    /// members are cleaned up.
    /// </summary>
    public unsafe static void xw(CDotNetParameter* i) {
        if (i != null)
            xx(i, 1u);
    }
    /// <summary>
    /// xz always runs first. Bit 0 of t decides whether delete releases the storage, so a t of 0
    /// cleans the members but keeps the block. The same pointer is returned either way.
    /// </summary>
    public unsafe static void* xx(CDotNetParameter* i, uint t) {
        xz(i);
        if ((t & 1u) != 0u)
            delete(i);
        return i;
    }
    /// <summary>
    /// When adz reports nonzero for clName, the name is read from the ParameterInfo in pgrHandle
    /// and converted to a temporary HGlobal ANSI buffer. cci copies it into clName and the buffer
    /// is then freed. Later calls return the stored text through adw without touching reflection.
    /// </summary>
    public unsafe static sbyte* ya(CDotNetParameter* i) {
        if (adz(&i->clName) != 0) {
            sbyte* text = (sbyte*)Marshal.StringToHGlobalAnsi(yh(&i->pgrHandle).Name);
            cci(&i->clName, text);
            Marshal.FreeHGlobal((IntPtr)text);
        }
        return adw(&i->clName);
    }
    /// <summary>
    /// Same lazy caching as ya, but for ParameterType.Name (for example "Int32" for an int
    /// parameter), stored in clNameType.
    /// </summary>
    public unsafe static sbyte* yb(CDotNetParameter* i) {
        if (adz(&i->clNameType) != 0) {
            sbyte* text = (sbyte*)Marshal.StringToHGlobalAnsi(yh(&i->pgrHandle).ParameterType.Name);
            cci(&i->clNameType, text);
            Marshal.FreeHGlobal((IntPtr)text);
        }
        return adw(&i->clNameType);
    }
    /// <summary>
    /// Caches ParameterType.FullName, for example "System.Int32", in clFullNameType using the same
    /// adz, cci and adw sequence.
    /// </summary>
    public unsafe static sbyte* yc(CDotNetParameter* i) {
        if (adz(&i->clFullNameType) != 0) {
            sbyte* text = (sbyte*)Marshal.StringToHGlobalAnsi(yh(&i->pgrHandle).ParameterType.FullName);
            cci(&i->clFullNameType, text);
            Marshal.FreeHGlobal((IntPtr)text);
        }
        return adw(&i->clFullNameType);
    }
    /// <summary>
    /// Allocates a GCHandle with a null Target and stores it as an int. yg and yh turn that int
    /// back into a handle, so this must run before them.
    /// </summary>
    unsafe static public az* ye(az* i) {
        IntPtr handle = (IntPtr) GCHandle.Alloc(null);
        *(int*)i = handle.ToInt32();
        return i;
    }
    /// <summary>
    /// Frees the handle and zeroes the slot, so the structure no longer holds the released handle's
    /// number.
    /// </summary>
    unsafe static public void yf(az* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }
    /// <summary>
    /// Swaps the Target inside the existing handle, so the stored integer stays the same.
    /// </summary>
    unsafe static public az* yg(az* i, ParameterInfo t) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Target = t;
        return i;
    }
    /// <summary>
    /// Returns the held ParameterInfo. The handle must have been allocated with ye.
    /// </summary>
    public unsafe static ParameterInfo yh(az* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        return (ParameterInfo)handle.Target;
    }
    /// <summary>
    /// Null-checked destructor for CDotNetProperty. It passes flag 1 so yj releases the memory
    /// after yl.
    /// </summary>
    public unsafe static void yi(CDotNetProperty* i) {
        if (i != null)
            yj(i, 1u);
    }
    /// <summary>
    /// yl cleans the members first. Bit 0 of t then decides whether delete frees the block.
    /// </summary>
    public unsafe static void* yj(CDotNetProperty* i, uint t) {
        yl(i);
        if ((t & 1u) != 0u)
            delete(i);
        return i;
    }
    /// <summary>
    /// Lazily fills clName from PropertyInfo.Name when adz reports nonzero, using a temporary ANSI
    /// buffer that is freed right away.
    /// </summary>
    public unsafe static sbyte* ym(CDotNetProperty* i) {
        if (adz(&i->clName) != 0) {
            sbyte* text = (sbyte*)Marshal.StringToHGlobalAnsi(yy(&i->pgrHandle).Name);
            cci(&i->clName, text);
            Marshal.FreeHGlobal((IntPtr)text);
        }
        return adw(&i->clName);
    }
    /// <summary>
    /// Caches PropertyType.Name in clTypeName with the same fill-once pattern.
    /// </summary>
    public unsafe static sbyte* yn(CDotNetProperty* i) {
        if (adz(&i->clTypeName) != 0) {
            sbyte* text = (sbyte*)Marshal.StringToHGlobalAnsi(yy(&i->pgrHandle).PropertyType.Name);
            cci(&i->clTypeName, text);
            Marshal.FreeHGlobal((IntPtr)text);
        }
        return adw(&i->clTypeName);
    }
    /// <summary>
    /// Caches PropertyType.FullName in clTypeFullName.
    /// </summary>
    public unsafe static sbyte* yo(CDotNetProperty* i) {
        if (adz(&i->clTypeFullName) != 0) {
            sbyte* text = (sbyte*)Marshal.StringToHGlobalAnsi(yy(&i->pgrHandle).PropertyType.FullName);
            cci(&i->clTypeFullName, text);
            Marshal.FreeHGlobal((IntPtr)text);
        }
        return adw(&i->clTypeFullName);
    }
    /// <summary>
    /// Converts CanRead to 1 or 0 for native callers. It reads reflection on every call rather than
    /// caching.
    /// </summary>
    public unsafe static int yq(CDotNetProperty* i) {
        bool canRead = yy(&i->pgrHandle).CanRead;
        return canRead ? 1 : 0;
    }
    /// <summary>
    /// Converts CanWrite to 1 or 0 in the same way.
    /// </summary>
    public unsafe static int yr(CDotNetProperty* i) {
        bool canWrite = yy(&i->pgrHandle).CanWrite;
        return canWrite ? 1 : 0;
    }
    /// <summary>
    /// Allocates the ba handle with a null Target. This is required before yx or yy.
    /// </summary>
    unsafe static public ba* yv(ba* i) {
        IntPtr handle = (IntPtr) GCHandle.Alloc(null);
        *(int*)i = handle.ToInt32();
        return i;
    }
    /// <summary>
    /// Frees the ba handle and zeroes the stored integer.
    /// </summary>
    unsafe static public void yw(ba* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }
    /// <summary>
    /// Stores a PropertyInfo in the already allocated handle.
    /// </summary>
    unsafe static public ba* yx(ba* i, PropertyInfo t) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Target = t;
        return i;
    }
    /// <summary>
    /// Returns the PropertyInfo held by the ba handle.
    /// </summary>
    public unsafe static PropertyInfo yy(ba* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        return (PropertyInfo)handle.Target;
    }
    /// <summary>
    /// Null-checked destructor for CDotNetType. It frees the block after zc through za.
    /// </summary>
    public unsafe static void yz(CDotNetType* i) {
        if (i != null)
            za(i, 1u);
    }
    /// <summary>
    /// zc runs first. Bit 0 of t controls whether delete releases the storage.
    /// </summary>
    public unsafe static void* za(CDotNetType* i, uint t) {
        zc(i);
        if ((t & 1u) != 0u)
            delete(i);
        return i;
    }
    /// <summary>
    /// Calls Type.GetType with throwOnError set, so an unresolved name throws. The exception is
    /// reported to pclError through abk and null is returned. Names that are not assembly-qualified
    /// resolve only in the calling assembly and mscorlib.
    /// </summary>
    public unsafe static Type zd(sbyte* pszTypeName, CXError* pclError) {
        Type type = null;
        try {
            type = Type.GetType(new String(pszTypeName), true);
        }
        catch (Exception ex) {
            abk(pclError, ex, 0); return null;
        }
        return type;
    }
    /// <summary>
    /// Fills clName from Type.Name through abr the first time adz reports nonzero.
    /// </summary>
    public unsafe static sbyte* ze(CDotNetType* i) {
        if (adz(&i->clName) != 0)
            abr(&i->clName, aan(&i->pgrHandle).Name);
        return adw(&i->clName);
    }
    /// <summary>
    /// Uses the bNamespaceNameCalc flag instead of an emptiness test, so the Namespace lookup runs
    /// once per object whatever text comes back. The result is read through aed.
    /// </summary>
    public unsafe static sbyte* zf(CDotNetType* i) {
        if (i->bNamespaceNameCalc == 0) {
            abr(&i->clNamespaceName, aan(&i->pgrHandle).Namespace);
            i->bNamespaceNameCalc = 1;
        }
        return aed(&i->clNamespaceName);
    }
    /// <summary>
    /// Caches the method array, found with all four binding flags, in grcTabMethods on first use.
    /// The method numbers passed elsewhere index this cached array, so its order stays fixed for
    /// the object's lifetime. grcTabMethods must already hold an allocated handle.
    /// </summary>
    public unsafe static MethodInfo[] zg(CDotNetType* i) {
        if (aar(&i->grcTabMethods) == null)
            aaq(&i->grcTabMethods, aan(&i->pgrHandle).GetMethods(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic));
        return aar(&i->grcTabMethods);
    }
    /// <summary>
    /// Counts fields with the same four flags that zy, aac and aag use, so a count here matches the
    /// index range those functions accept. It is not cached.
    /// </summary>
    public unsafe static int zh(CDotNetType* i) {
        return aan(&i->pgrHandle).GetFields(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Length;
    }
    public unsafe static int zj(CDotNetType* i) {
        return aan(&i->pgrHandle).GetProperties(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Length;
    }
    /// <summary>
    /// Counts through the cached array from zg rather than calling GetMethods again.
    /// </summary>
    public unsafe static int zl(CDotNetType* i) {
        return zg(i).Length;
    }
    public unsafe static int zn(CDotNetType* i) {
        return aan(&i->pgrHandle).GetConstructors(BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic).Length;
    }
    /// <summary>
    /// Type.IsPublic is false for nested types even when they are declared public, so this returns
    /// 0 for them.
    /// </summary>
    public unsafe static int zp(CDotNetType* i) {
        bool isPublic = aan(&i->pgrHandle).IsPublic;
        return isPublic ? 1 : 0;
    }
    public unsafe static int zq(CDotNetType* i) {
        // GetNestedTypes without flags returns only public nested types, so non-public ones are
        // not counted.
        return aan(&i->pgrHandle).GetNestedTypes().Length;
    }
    /// <summary>
    /// Forwards to zs with a null target object and all other arguments unchanged.
    /// </summary>
    public unsafe static int zt(CDotNetType* i, int nNumeroMethode, CSLevel* pclPile, int nNbParamPile, int bValeurRetour, STOperationDotNet* pstOperation) { return zs(i, null, nNumeroMethode, pclPile, nNbParamPile, bValeurRetour, pstOperation); }
    /// <summary>
    /// zv is tried first. zw runs only when zv returns null.
    /// </summary>
    public unsafe static MethodInfo zu(CDotNetType* i, Object gcrObj, STMethodeDotNet* pstMethode, STOperationDotNet* pstOperation) {
        MethodInfo method = zv(i, gcrObj, pstMethode, pstOperation);
        if (method != null)
            return method;
        return zw(i, gcrObj, pstMethode, pstOperation);
    }
    /// <summary>
    /// The constructor is picked by index from GetConstructors with all four flags, and an index
    /// out of range throws. Private constructors, and any entry whose IsConstructor is false, yield
    /// null without invoking. aai converts nNbParamPile stack values to the parameter types. When
    /// it returns null for a nonzero count, a conversion failed and nothing is invoked.
    /// </summary>
    public unsafe static Object zx(CDotNetType* i, int nNumeroConstructeur, CSLevel* pclPile, int nNbParamPile, STOperationDotNet* pstOperation) {
        Object result = null;
        ConstructorInfo[] pgrTabConstructeur = aan(&i->pgrHandle).GetConstructors(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        ConstructorInfo constructor = pgrTabConstructeur[nNumeroConstructeur];
        if (!constructor.IsConstructor || constructor.IsPrivate)
            result = null;
        else {
            ParameterInfo[] parameters = constructor.GetParameters();
            Object[] arguments = aai(pclPile, nNbParamPile, parameters, pstOperation);
            if (nNbParamPile > 0 && arguments == null) {
                result = null;
            }
            else {
                result = constructor.Invoke(arguments);
            }
        }
        return result;
    }

    /// <summary>
    /// Sets the field found by index in the four-flag field list. aal converts the stack value to
    /// the field type. A null result returns 0 and leaves the field unchanged, so this path cannot
    /// assign null. A null gcrObj sets a static field.
    /// </summary>
    public unsafe static int zy(CDotNetType* i, Object gcrObj, int nNumeroMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        FieldInfo field = aan(&i->pgrHandle).GetFields(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)[nNumeroMembre];
        Object value = aal(pclPile, field.FieldType, pstOperation);
        if (value == null)
            return 0;
        if (gcrObj == null)
            field.SetValue(null, value);
        else
            field.SetValue(gcrObj, value);
        return 1;
    }
    /// <summary>
    /// Targets the field with a null object, as used for static fields.
    /// </summary>
    public unsafe static int zz(CDotNetType* i, int nNumeroMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        return zy(i, null, nNumeroMembre, pclPile, nDimension, pnTabDimension, pstOperation);
    }
    /// <summary>
    /// Unlike zy, a null from aal is passed on to SetValue, so a property can be set to null. The
    /// result is always 1, and setter exceptions reach the caller wrapped in
    /// TargetInvocationException.
    /// </summary>
    public unsafe static int aaa(CDotNetType* i, Object gcrObj, int nNumeroMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        PropertyInfo property = aan(&i->pgrHandle).GetProperties(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)[nNumeroMembre];
        Object value = aal(pclPile, property.PropertyType, pstOperation);
        if (gcrObj == null)
            property.SetValue(null, value, null);
        else
            property.SetValue(gcrObj, value, null);
        return 1;
    }
    /// <summary>
    /// Sets a property with a null target object through aaa.
    /// </summary>
    public unsafe static int aab(CDotNetType* i, int nNumeroMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        return aaa(i, null, nNumeroMembre, pclPile, nDimension, pnTabDimension, pstOperation);
    }
    /// <summary>
    /// Reads the field at the given index. abz writes the value onto the stack, using the ints at
    /// byte offsets 4 and 8 of pstOperation and the address at offset 20 of pclPile. The type code
    /// it returns is stored into stTypeValeur through agf.
    /// </summary>
    public unsafe static int aac(CDotNetType* i, Object gcrObj, int nNumeroMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        FieldInfo[] fields = aan(&i->pgrHandle).GetFields(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        Object value = fields[nNumeroMembre].GetValue(gcrObj);
        ushort valueType = abz(value, *(int*)((byte*)pstOperation + 4), *(int*)((byte*)pstOperation + 8), pclPile, (int*)((byte*)pclPile + 20));
        agf(&pclPile->stTypeValeur, valueType);
        return 1;
    }
    /// <summary>
    /// Reads a field with a null target object through aac.
    /// </summary>
    public unsafe static int aad(CDotNetType* i, int nNumeroMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        return aac(i, null, nNumeroMembre, pclPile, nDimension, pnTabDimension, pstOperation);
    }
    /// <summary>
    /// Property counterpart of aac. It uses GetValue with no index arguments, so indexed properties
    /// throw TargetParameterCountException.
    /// </summary>
    public unsafe static int aae(CDotNetType* i, Object gcrObj, int nNumeroMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        PropertyInfo[] properties = aan(&i->pgrHandle).GetProperties(BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        Object value = properties[nNumeroMembre].GetValue(gcrObj, null);
        ushort valueType = abz(value, *(int*)((byte*)pstOperation + 4), *(int*)((byte*)pstOperation + 8), pclPile, (int*)((byte*)pclPile + 20));
        agf(&pclPile->stTypeValeur, valueType);
        return 1;
    }
    /// <summary>
    /// Reads a property with a null target object through aae.
    /// </summary>
    public unsafe static int aaf(CDotNetType* i, int nNumeroMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        return aae(i, null, nNumeroMembre, pclPile, nDimension, pnTabDimension, pstOperation);
    }
    /// <summary>
    /// Looks up a field by name first and falls back to a property. The IgnoreCase retry runs only
    /// when the exact-case lookup throws, not when it merely returns null. Returns 0 only if
    /// neither a field nor a property is found. Here a null from aal is assigned as-is.
    /// </summary>
    public unsafe static int aag(CDotNetType* i, Object gcrObj, sbyte* pszNomMembre, CSLevel* pclPile, int nDimension, int* pnTabDimension, STOperationDotNet* pstOperation) {
        Object value = null;
        FieldInfo field = null;
        PropertyInfo property = null;
        try {
            field = aan(&i->pgrHandle).GetField(new String(pszNomMembre), BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        catch (Exception exception) {
            field = aan(&i->pgrHandle).GetField(new String(pszNomMembre), BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
        }
        if (field != null) {
            value = aal(pclPile, field.FieldType, pstOperation);
            if (gcrObj == null)
                field.SetValue(null, value);
            else
                field.SetValue(gcrObj, value);
        }
        else {
            try {
                property = aan(&i->pgrHandle).GetProperty(new String(pszNomMembre), BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            catch (Exception exception) {
                property = aan(&i->pgrHandle).GetProperty(new String(pszNomMembre), BindingFlags.IgnoreCase | BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            }
            if (property != null) {
                value = aal(pclPile, property.PropertyType, pstOperation);
                if (gcrObj == null)
                    property.SetValue(null, value, null);
                else
                    property.SetValue(gcrObj, value, null);
            }
            else
                return 0;
        }
        return 1;
    }
    /// <summary>
    /// Reads nNbVar values that sit just below pclPile. With nNbVar 3, argument 0 comes from
    /// pclPile-3 and argument 2 from pclPile-1, so pclPile points one past the last argument. Any
    /// null conversion aborts the whole array with null. A null gcTabTypes converts without a
    /// target type.
    /// </summary>
    public unsafe static Object[] aai(CSLevel* pclPile, int nNbVar, ParameterInfo[] gcTabTypes, STOperationDotNet* pstOperation) {
        Object[] values = new Object[nNbVar];
        if (gcTabTypes != null) {
            for (int index = 0; index < nNbVar; index++) {
                Object typedValue = aaj(pclPile - (nNbVar - index), gcTabTypes[index].ParameterType, pstOperation);
                if (typedValue == null)
                    return null;
                values[index] = typedValue;
            }
        }
        else {
            for (int index = 0; index < nNbVar; index++) {
                Object untypedValue = aaj(pclPile - (nNbVar - index), null, pstOperation);
                if (untypedValue == null)
                    return null;
                values[index] = untypedValue;
            }
        }
        return values;
    }
    /// <summary>
    /// When agg reports 0xFE00 for the slot, the value is taken from clData through aak. Otherwise
    /// aal converts the slot itself.
    /// </summary>
    public unsafe static Object aaj(CSLevel* pclPile, Type pgcTypeVoulu, STOperationDotNet* pstOperation) {
        if (agg(pclPile) != 0xFE00)
            return aal(pclPile, pgcTypeVoulu, pstOperation);
        else
            return aak(pclPile->clData, pgcTypeVoulu, pstOperation);
    }
    /// <summary>
    /// Allocates the an handle with a null Target. It must exist before aam or aan.
    /// </summary>
    unsafe static public an* vj(an* i) {
        IntPtr handle = (IntPtr) GCHandle.Alloc(null);
        *(int*)i = handle.ToInt32();
        return i;
    }
    /// <summary>
    /// Stores the Type that every CDotNetType accessor reads back through aan.
    /// </summary>
    unsafe static public an* aam(an* i, Type t) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Target = t;
        return i;
    }
    /// <summary>
    /// Returns the Type held by the an handle.
    /// </summary>
    public unsafe static Type aan(an* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        return (Type)handle.Target;
    }
    /// <summary>
    /// Unlike the other allocators, this creates the handle already targeting the given array.
    /// </summary>
    unsafe static public bc* aao(bc* i, MethodInfo[] t) {
        IntPtr handle = (IntPtr) GCHandle.Alloc(t);
        *(int*)i = handle.ToInt32();
        return i;
    }
    /// <summary>
    /// Frees the bc handle and zeroes the slot.
    /// </summary>
    unsafe static public void aap(bc* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }
    /// <summary>
    /// Replaces the array held in an existing bc handle. zg uses this to fill its cache.
    /// </summary>
    unsafe static public bc* aaq(bc* i, MethodInfo[] t) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Target = t;
        return i;
    }
    /// <summary>
    /// Returns the cached array, or null while nothing has been stored. zg uses that null to decide
    /// whether to fill the cache.
    /// </summary>
    public unsafe static MethodInfo[] aar(bc* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        return (MethodInfo[])handle.Target;
    }
    /// <summary>
    /// Returns clName as stored, with no lazy fill from the stream.
    /// </summary>
    public unsafe static sbyte* aas(CDotNetStream* i) {
        return adw(&i->clName);
    }
    /// <summary>
    /// aat does nothing, and aau always returns int.MinValue.
    /// </summary>
    public unsafe static void aat(CDotNetStream* i) { } public unsafe static int aau(CDotNetStream* i) { return int.MinValue; }
    /// <summary>
    /// Reads into a managed buffer and copies only the bytes actually read into pBuffer.
    /// Stream.Read may return fewer than dwSize, and returns 0 at the end of the stream. The result
    /// is always 1, so callers detect the end through *pdwRead. That pointer may be null.
    /// </summary>
    public unsafe static int aay(CDotNetStream* i, void* pBuffer, uint dwSize, uint* pdwRead) {
        byte[] buffer = new byte[(int)dwSize];
        int read = abh(&i->pgrHandle).Read(buffer, 0, (int)dwSize);
        if (pdwRead != null)
            *(int*)pdwRead = read;
        Marshal.Copy(buffer, 0, new IntPtr(pBuffer), read);
        return 1;
    }
    /// <summary>
    /// Maps eMethod through abd and always returns 1. Seek exceptions propagate to the caller.
    /// </summary>
    public unsafe static int aaz(CDotNetStream* i, long oOffset, int eMethod) {
        abh(&i->pgrHandle).Seek(oOffset, abd(eMethod)); return 1;
    }
    /// <summary>
    /// Current Position of the held stream.
    /// </summary>
    public unsafe static long aba(CDotNetStream* i) { return abh(&i->pgrHandle).Position; }
    /// <summary>
    /// abb and abc both return the stream Length.
    /// </summary>
    public unsafe static long abb(CDotNetStream* i) { return abh(&i->pgrHandle).Length; }
    public unsafe static long abc(CDotNetStream* i) { return abh(&i->pgrHandle).Length; }
    /// <summary>
    /// Values 0, 1 and 2 map to Begin, Current and End. Any other value falls back to Begin, so 5
    /// seeks from the start.
    /// </summary>
    public static System.IO.SeekOrigin abd(int eMethod) {
        switch (eMethod) {
        case 0: return SeekOrigin.Begin;
        case 1: return SeekOrigin.Current;
        case 2: return SeekOrigin.End;
        }
        return SeekOrigin.Begin;
    }
    /// <summary>
    /// Allocates the br handle with a null Target. The stream accessors need it before use.
    /// </summary>
    unsafe static public br* abe(br* i) {
        IntPtr handle = (IntPtr) GCHandle.Alloc(null);
        *(int*)i = handle.ToInt32();
        return i;
    }
    /// <summary>
    /// Frees the br handle and zeroes the stored integer.
    /// </summary>
    unsafe static public void abf(br* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Free();
        *(int*)i = 0;
    }
    /// <summary>
    /// Attaches the Stream that the CDotNetStream functions read through abh.
    /// </summary>
    unsafe static public br* abg(br* i, System.IO.Stream t) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        handle.Target = t;
        return i;
    }
    /// <summary>
    /// Returns the Stream held by the br handle.
    /// </summary>
    public unsafe static System.IO.Stream abh(br* i) {
        GCHandle handle = (GCHandle) new IntPtr(*(int*)i);
        return (System.IO.Stream)handle.Target;
    }
    /// <summary>
    /// Decodes the ANSI message with abs and throws it as a plain Exception.
    /// </summary>
    public unsafe static void abj(sbyte* pszErrorMsg) {
        throw new Exception(abs(pszErrorMsg));
    }
    /// <summary>
    /// Raises the runtime error number nErreur as a managed exception.
    /// </summary>
    public static void abj(int nErreur) {
        // For example, nErreur 42 produces the message "Erreur 42".
        throw new Exception("Erreur " + nErreur);
    }
    /// <summary>
    /// Converts the decimal through abl and writes the returned pointer, truncated to an int, into
    /// the first four bytes of pVal. It then reports type code 13.
    /// </summary>
    public unsafe static ushort abm(void* pVal, decimal stDecimal, IVMExterne* piVM) {
        IDecimal* value = abl(stDecimal, piVM);
        *(int*)pVal = (int)value;
        return 13;
    }
    /// <summary>
    /// atm runs before the setters. The components are then copied from year down to millisecond.
    /// Precision below a millisecond and DateTimeKind are not carried over.
    /// </summary>
    public unsafe static void abp(CDateTime* pclWLDateTime, ref DateTime pNetDateTime) {
        atm((CDateTimeBase*)pclWLDateTime);
        atl((CDateTimeBase*)pclWLDateTime, pNetDateTime.Year);
        atk((CDateTimeBase*)pclWLDateTime, pNetDateTime.Month);
        atj((CDateTimeBase*)pclWLDateTime, pNetDateTime.Day);
        ati((CDateTimeBase*)pclWLDateTime, pNetDateTime.Hour);
        ath((CDateTimeBase*)pclWLDateTime, pNetDateTime.Minute);
        atg((CDateTimeBase*)pclWLDateTime, pNetDateTime.Second);
        atf((CDateTimeBase*)pclWLDateTime, pNetDateTime.Millisecond);
    }
    /// <summary>
    /// Builds a DateTime from the seven getters in year-to-millisecond order. A component out of
    /// range throws ArgumentOutOfRangeException.
    /// </summary>
    public unsafe static object abq(CDateTime* pclWLDateTime) {
        return new DateTime(atn((CDateTimeBase*)pclWLDateTime), ato((CDateTimeBase*)pclWLDateTime), atp((CDateTimeBase*)pclWLDateTime), atq((CDateTimeBase*)pclWLDateTime), atr((CDateTimeBase*)pclWLDateTime), ats((CDateTimeBase*)pclWLDateTime), att((CDateTimeBase*)pclWLDateTime));
    }
    /// <summary>
    /// Converts with the system ANSI code page into a temporary HGlobal buffer. agd copies it into
    /// clOut and the buffer is freed.
    /// </summary>
    public unsafe static void abr(CTString* clOut, string clIn) {
        sbyte* text = (sbyte*)Marshal.StringToHGlobalAnsi(clIn);
        agd(clOut, text);
        Marshal.FreeHGlobal((IntPtr)text);
    }
    /// <summary>
    /// Decodes a null-terminated ANSI string.
    /// </summary>
    public unsafe static String abs(sbyte* pszIn) {
        return Marshal.PtrToStringAnsi(new IntPtr(pszIn));
    }
    /// <summary>
    /// Advances a multi-dimensional position like an odometer, starting at dimension 0. A dimension
    /// that passes tabDimStop resets to tabDimStart, while its native position resets to 1, and the
    /// carry moves on. For example, with start 0 and stop 1, [1,0] becomes [0,1] and returns 1,
    /// while [1,1] wraps every dimension and returns 0 to signal the end.
    /// </summary>
    public unsafe static int abu(int nDimNbr, int* tabDimPosWL, int[] gctabDimPosNet, int* tabDimStart, int* tabDimStop) {
        int advanced = 0;
        for (int index = 0; index < nDimNbr && advanced == 0; index++) {
            gctabDimPosNet[index]++;
            tabDimPosWL[index]++;
            if (gctabDimPosNet[index] > tabDimStop[index]) {
                gctabDimPosNet[index] = tabDimStart[index];
                tabDimPosWL[index] = 1;
            }
            else {
                advanced = 1;
            }
        }
        return advanced;
    }
}
