using System;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;

unsafe internal partial class Module1
{
    // Destructors: each frees its struct's handle slots and texts.
    public static void rh(CDotNetAssembly* i) {
        AssemblyRoot_Destruct((g*)((nint)i + 4));
        CTString_Destruct((CTString*)((nint)i + 12));
        CTString_Destruct((CTString*)((nint)i + 16));
    }
    public static void sb(CDotNetConstructor* i) {
        ConstructorRoot_Destruct((l*)((nint)i + 4));
    }
    public static void td(CDotNetField* i) {
        FieldRoot_Destruct((u*)((nint)i + 4));
        for (int offset = 8; offset <= 16; offset += 4)
            CTString_Destruct((CTString*)((nint)i + offset));
    }
    public static void tp(CDotNetFinder.CAssemblyInfo* i) {
        CTString_Destruct((CTString*)i);
        CTString_Destruct((CTString*)((nint)i + 4));
    }
    public static void ua(CDotNetInstance* i) {
        ObjectRoot_Destruct((ah*)((nint)i + 8));
    }
    public static void wm(CDotNetMethod* i) {
        MethodRoot_Destruct((aw*)((nint)i + 4));
        for (int offset = 8; offset <= 20; offset += 4)
            CTString_Destruct((CTString*)((nint)i + offset));
    }
    public static void xk(CDotNetModule* i) {
        ModuleRoot_Destruct((ay*)((nint)i + 4));
        CTString_Destruct((CTString*)((nint)i + 8));
    }
    public static void xz(CDotNetParameter* i) {
        yf(&i->pgrHandle);
        CTString_Destruct(&i->clName);
        CTString_Destruct(&i->clNameType);
        CTString_Destruct(&i->clFullNameType);
    }
    public static void yl(CDotNetProperty* i) {
        yw(&i->pgrHandle);
        CTString_Destruct(&i->clName);
        CTString_Destruct(&i->clTypeName);
        CTString_Destruct(&i->clTypeFullName);
    }
    public static void zc(CDotNetType* i) {
        TypeRoot_Destruct(&i->pgrHandle);
        CTString_Destruct(&i->clName);
        CTString_Destruct(&i->clNamespaceName);
        aap(&i->grcTabMethods);
    }

    /// <summary>
    /// Adds one CAssemblyInfo per .NET assembly (*.dll, *.exe) of the directory; native and other
    /// files are skipped.
    /// </summary>
    public static void tv(CDotNetFinder* i, string pszDir, bool bSubfolders) {
        SearchOption option = bSubfolders ? SearchOption.AllDirectories : SearchOption.TopDirectoryOnly;
        foreach (string file in Directory.GetFiles(pszDir, "*.*", option)) {
            string extension = Path.GetExtension(file).ToLowerInvariant();
            AssemblyName name;
            if (extension != ".dll" && extension != ".exe")
                continue;
            try {
                name = AssemblyName.GetAssemblyName(file);
            }
            catch (Exception) {
                continue;
            }
            CDotNetFinder.CAssemblyInfo* info = (CDotNetFinder.CAssemblyInfo*)@new(sizeof(CDotNetFinder.CAssemblyInfo));
            abr((CTString*)info, name.Name);
            abr((CTString*)((nint)info + 4), file);
            int* version = (int*)((nint)info + 8);
            version[0] = name.Version.Major;
            version[1] = name.Version.Minor;
            version[2] = name.Version.Build;
            version[3] = name.Version.Revision;
            AssemblyInfoArray_Add((v*)((nint)i + 4), &info);
        }
    }

    /// <summary>
    /// 1 when both instances hold equal objects, else 0.
    /// </summary>
    public static int uq(IDotNetInstance* piObj1, IDotNetInstance* piObj2) {
        return object.Equals(CDotNetInstance_GetObject((CDotNetInstance*)piObj1), CDotNetInstance_GetObject((CDotNetInstance*)piObj2)) ? 1 : 0;
    }

    /// <summary>
    /// Sets the error's code and message from the exception.
    /// </summary>
    public static void abk(CXError* pclError, Exception exception, int nCode) {
        if (pclError == null)
            return;
        pclError->nCode = nCode;
        abr(&pclError->clMessage, exception.Message);
    }

    /// <summary>
    /// Reports "Type.Method(parameters): message" into the CXError at pclError; the message of a
    /// TargetInvocationException is its inner exception's.
    /// </summary>
    public static void xa(int pclError, Exception exception, sbyte* pszTypeName, sbyte* pszMethodName, sbyte* pszParameters) {
        if (exception is TargetInvocationException && exception.InnerException != null)
            exception = exception.InnerException;
        string message = abs(pszTypeName) + "." + abs(pszMethodName) + "(" + abs(pszParameters) + "): " + exception.Message;
        abk((CXError*)pclError, new Exception(message, exception), 0);
    }

    /// <summary>
    /// Writes the by-ref arguments back to their levels and, when asked, the return value onto
    /// pclPile.
    /// </summary>
    public static int xb(sbyte* pszTypeName, sbyte* pszMethodName, sbyte* pszParameters, STOperationDotNet* pstOperation, CSLevel* pclPile, int nNbParamPile, int bValeurRetour, object returnValue, object[] arguments, ParameterInfo[] parameters) {
        for (int index = 0; index < nNbParamPile && index < parameters.Length; index++) {
            if (parameters[index].ParameterType.IsByRef)
                SetLevelValue(arguments[index], pclPile - (nNbParamPile - index), pstOperation);
        }
        if (bValeurRetour != 0)
            SetLevelValue(returnValue, pclPile, pstOperation);
        return 1;
    }

    /// <summary>
    /// Writes a .NET value into a level and sets the level's type.
    /// </summary>
    public static void SetLevelValue(object value, CSLevel* pclNiveau, STOperationDotNet* pstOperation) {
        int piVM = pstOperation != null ? *(int*)((byte*)pstOperation + 4) : 0;
        int pclError = pstOperation != null ? *(int*)((byte*)pstOperation + 8) : 0;
        ushort valueType = abz(value, piVM, pclError, (void*)pclNiveau, &pclNiveau->clData);
        agf(&pclNiveau->stTypeValeur, valueType);
    }

    /// <summary>
    /// Text of the parameter types, as in "Int32, String".
    /// </summary>
    private static string GetParameterText(MethodBase method) {
        string[] types = Array.ConvertAll(method.GetParameters(), parameter => parameter.ParameterType.Name);
        return string.Join(", ", types);
    }

    /// <summary>
    /// Calls method nNumeroMethode of zg's list; static when gcrObj is null.
    /// </summary>
    public static int zs(CDotNetType* i, Object gcrObj, int nNumeroMethode, CSLevel* pclPile, int nNbParamPile, int bValeurRetour, STOperationDotNet* pstOperation) {
        MethodInfo method = zg(i)[nNumeroMethode];
        IntPtr methodName = Marshal.StringToHGlobalAnsi(method.Name);
        IntPtr parameters = Marshal.StringToHGlobalAnsi(GetParameterText(method));
        int result = InvokeMethod(ze(i), (sbyte*)methodName, (sbyte*)parameters, method, gcrObj, pclPile, nNbParamPile, bValeurRetour, pstOperation);
        Marshal.FreeHGlobal(methodName);
        Marshal.FreeHGlobal(parameters);
        return result;
    }

    /// <summary>
    /// The methods of that name (ignoring case or not) and argument count; static only when the
    /// object is null.
    /// </summary>
    private static MethodInfo[] FindMethods(CDotNetType* i, Object gcrObj, STMethodeDotNet* pstMethode, bool bIgnoreCase) {
        string name = abs((sbyte*)*(int*)pstMethode);
        int count = *(int*)((nint)pstMethode + 4);
        BindingFlags flags = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | (gcrObj != null ? BindingFlags.Instance : 0);
        return Array.FindAll(aan(&i->pgrHandle).GetMethods(flags), method =>
            string.Equals(method.Name, name, bIgnoreCase ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal) && method.GetParameters().Length == count);
    }

    /// <summary>
    /// The method of that exact name whose parameter types fit the values on the stack.
    /// </summary>
    public static MethodInfo zv(CDotNetType* i, Object gcrObj, STMethodeDotNet* pstMethode, STOperationDotNet* pstOperation) {
        CSLevel* pclPile = (CSLevel*)*(int*)((nint)pstMethode + 8);
        int count = *(int*)((nint)pstMethode + 4);
        foreach (MethodInfo method in FindMethods(i, gcrObj, pstMethode, false)) {
            if (count == 0 || aai(pclPile, count, method.GetParameters(), pstOperation) != null)
                return method;
        }
        return null;
    }

    /// <summary>
    /// The first method of that name, ignoring case, and argument count.
    /// </summary>
    public static MethodInfo zw(CDotNetType* i, Object gcrObj, STMethodeDotNet* pstMethode, STOperationDotNet* pstOperation) {
        MethodInfo[] methods = FindMethods(i, gcrObj, pstMethode, true);
        return methods.Length > 0 ? methods[0] : null;
    }

    /// <summary>
    /// Converts a value to the wanted type (null: kept as is; by-ref: its element type); null
    /// when it cannot.
    /// </summary>
    private static Object ConvertValue(Object value, Type pgcTypeVoulu) {
        if (pgcTypeVoulu != null && pgcTypeVoulu.IsByRef)
            pgcTypeVoulu = pgcTypeVoulu.GetElementType();
        if (value == null || pgcTypeVoulu == null || pgcTypeVoulu.IsInstanceOfType(value))
            return value;
        try {
            if (pgcTypeVoulu.IsEnum)
                return Enum.ToObject(pgcTypeVoulu, value);
            return Convert.ChangeType(value, pgcTypeVoulu, System.Globalization.CultureInfo.InvariantCulture);
        }
        catch (Exception) {
            return null;
        }
    }

    /// <summary>
    /// The object held by the CDotNetInstance at clData, converted to the wanted type.
    /// </summary>
    public static Object aak(int clData, Type pgcTypeVoulu, STOperationDotNet* pstOperation) {
        return ConvertValue(CDotNetInstance_GetObject((CDotNetInstance*)clData), pgcTypeVoulu);
    }

    /// <summary>
    /// Reads a level by its type and converts it to the wanted type; null when it cannot.
    /// </summary>
    public static Object aal(CSLevel* pclPile, Type pgcTypeVoulu, STOperationDotNet* pstOperation) {
        CAny* value = &pclPile->stValeur;
        ushort type = agg(pclPile);
        Object natural;
        switch (type) {
        case 0:
            return null;
        case 10:
        case 11:
        case 12:
            natural = value->dValue;
            break;
        case 13:
            natural = ((IDecimal*)value->pValue)->dValue;
            break;
        case 14:
            natural = value->mValue;
            break;
        case 24:
        case 25:
        case 26:
            natural = abq((CDateTime*)value);
            break;
        case 15:
            natural = new IntPtr(value->nValue);
            break;
        case 27:
            natural = TimeSpan.FromMilliseconds(value->nValue);
            break;
        case 0xFE00:
            return aak(pclPile->clData, pgcTypeVoulu, pstOperation);
        default:
            if (GetNetType(type) == typeof(string))
                natural = abs(adw((CTString*)value));
            else if (type == 1)
                natural = value->nValue != 0;
            else if (type == 17)
                natural = (char)value->nValue;
            else
                natural = Convert.ChangeType(value->nValue, GetNetType(type));
            break;
        }
        return ConvertValue(natural, pgcTypeVoulu);
    }

    /// <summary>
    /// Writes a .NET value into a level's payload and returns its type code; an object that is
    /// no WL value is held in a new CDotNetInstance (reference count 1) at pclData.
    /// </summary>
    public static ushort abz(Object value, int piVM, int pclError, void* pPayload, int* pclData) {
        if (value == null)
            return 0;
        ushort type = abw(value.GetType());
        switch (type) {
        case 1:
            *(long*)pPayload = (bool)value ? 1 : 0;
            break;
        case 10:
        case 11:
            *(double*)pPayload = Convert.ToDouble(value);
            break;
        case 13:
            return abm(pPayload, (decimal)value, (IVMExterne*)piVM);
        case 16:
            abr((CTString*)pPayload, value.ToString());
            break;
        case 15:
            *(long*)pPayload = ((IntPtr)value).ToInt64();
            break;
        case 17:
            *(long*)pPayload = (char)value;
            break;
        case 26:
            DateTime date = (DateTime)value;
            abp((CDateTime*)pPayload, ref date);
            break;
        case 27:
            *(long*)pPayload = (long)((TimeSpan)value).TotalMilliseconds;
            break;
        case 0xFE00:
            CDotNetInstance* instance = (CDotNetInstance*)@new(sizeof(CDotNetInstance));
            ObjectRoot_Construct((ah*)((nint)instance + 8));
            ObjectRoot_Assign((ah*)((nint)instance + 8), value);
            *(int*)((nint)instance + 12) = 1;
            *pclData = (int)instance;
            break;
        default:
            *(long*)pPayload = Convert.ToInt64(value);
            break;
        }
        return type;
    }

    /// <summary>
    /// The type code of a .NET type, the inverse of GetNetType; any other type gives 0xFE00.
    /// </summary>
    public static ushort abw(Type type) {
        if (type == typeof(double))
            return 10;
        if (type == typeof(DateTime))
            return 26;
        if (type == typeof(string))
            return 16;
        if (type == typeof(decimal))
            return 13;
        for (ushort code = 1; code <= 27; code++) {
            if (GetNetType(code) == type)
                return code;
        }
        return 0xFE00;
    }

    /// <summary>
    /// Fills a .NET array from a WL array, element by element in abu's order.
    /// </summary>
    public static void abv(Array clArray, CWLCommunArray* pclWLArray, IVMExterne* piVM, CXError* pclError, Type pgcTypeElt) {
        int dimensions = clArray.Rank;
        int* positionWL = stackalloc int[dimensions];
        int* start = stackalloc int[dimensions];
        int* stop = stackalloc int[dimensions];
        int[] positionNet = new int[dimensions];
        if (clArray.Length == 0)
            return;
        for (int dimension = 0; dimension < dimensions; dimension++) {
            positionWL[dimension] = 1;
            start[dimension] = positionNet[dimension] = clArray.GetLowerBound(dimension);
            stop[dimension] = clArray.GetUpperBound(dimension);
        }
        do {
            clArray.SetValue(aaj(pclGetElement(pclWLArray, positionWL), pgcTypeElt, null), positionNet);
        } while (abu(dimensions, positionWL, positionNet, start, stop) != 0);
    }
}
