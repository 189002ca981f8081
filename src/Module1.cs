/*
 * Bridges objects laid out in native memory to .NET reflection. Each wrapper keeps a GCHandle in
 * the first int of a root at a fixed offset, and the *Root helpers allocate, retarget, read and
 * free that handle. The CDotNet* accessors read the Assembly, FieldInfo, MethodInfo,
 * ConstructorInfo, Module or plain object behind those roots. They return 0/1 flags, counts, or
 * sbyte* text cached in CTString fields that are filled on first use. A root must be Constructed
 * before Assign or Dereference and Destructed at most once, because Destruct frees the handle and
 * zeroes the stored int. The loader and finder keep entries in buffer arrays at offset 4 with
 * 4-byte slots, and InvokeMethod converts stacked arguments, calls a method by reflection and
 * passes the outcome to xb.
 */
using System;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;

unsafe partial class Module1
{
    /// <summary>
    /// Adds one to the int counter at offset 4 of self and returns nothing, unlike
    /// CDotNetInstance_AddRef, which uses offset 12 and returns the instance.
    /// </summary>
    public static void
    CDotNetExecution_AddRef(
        global::CDotNetExecution* self)
    {
        *(int*)((nint)self + 4) = *(int*)((nint)self + 4) + 1;
    }
    /// <summary>
    /// Does nothing for null; otherwise runs the deleting destructor with flag 1, so the memory is
    /// released as well as torn down.
    /// </summary>
    public static void
    CDotNetAssembly_Delete(
        global::CDotNetAssembly* self)
    {
        if (self != null)
        {
            CDotNetAssembly_DeletingDestructor(self, 1);
        }
    }
    /// <summary>
    /// Returns adw's text for the CTString at offset 16, which CDotNetLoader_LoadFromPath fills
    /// with the path the assembly was loaded from.
    /// </summary>
    public static sbyte*
    CDotNetAssembly_GetPath(
        global::CDotNetAssembly* self)
    {
        sbyte* path = adw((global::CTString*)((nint)self + 16));
        return path;
    }
    /// <summary>
    /// Runs rh on self first and then calls delete only when bit 0 of flags is set; with flags 0
    /// the memory stays allocated for its owner. Returns self in both cases, so after a call with
    /// bit 0 set the returned pointer no longer refers to live memory.
    /// </summary>
    public static void*
    CDotNetAssembly_DeletingDestructor(
        global::CDotNetAssembly* self,
        uint flags)
    {
        rh(self);
        if ((flags & 1) != 0)
        {
            delete(self);
        }
        return self;
    }
    /// <summary>
    /// Fills the string at offset 12 with the FullName of the Assembly held by the root at offset 4
    /// only when adz returns nonzero for that string. After that the cached text is returned
    /// without querying reflection again for as long as adz returns zero.
    /// </summary>
    public static sbyte*
    CDotNetAssembly_GetFullName(
        global::CDotNetAssembly* self)
    {
        if (adz((global::CTString*)((nint)self + 12)) != 0)
        {
            abr((global::CTString*)((nint)self + 12), AssemblyRoot_GetTarget((global::g*)((nint)self + 4)).FullName);
        }
        sbyte* result = adw((global::CTString*)((nint)self + 12));
        return result;
    }
    /// <summary>
    /// Assembly.GetType(string) returns null instead of throwing when the type is absent, and that
    /// maps to 0; any type found maps to 1. The lookup is case-sensitive and expects reflection's
    /// name form, e.g. Outer+Inner for a nested type.
    /// </summary>
    public static int
    CDotNetAssembly_ContainsType(
        global::CDotNetAssembly* self,
        sbyte* pszTypeName)
    {
        int found;
        if (AssemblyRoot_Dereference((global::g*)((nint)self + 4)).GetType(new string(pszTypeName)) == null)
        {
            found = 0;
        }
        else
        {
            found = 1;
        }
        return found;
    }
    /// <summary>
    /// Allocates a normal GCHandle with no target and stores its value, narrowed with ToInt32, in
    /// the first int of root. Until Assign runs, reading the root yields null. Returns root so the
    /// call can be chained.
    /// </summary>
    public static global::g*
    AssemblyRoot_Construct(
        global::g* root)
    {
        nint handlePointer;
        System.Runtime.InteropServices.GCHandle handle, handleCopy;
        // A normal handle keeps its target reachable until Free, so every Construct needs a
        // matching Destruct or the target stays alive.
        System.Runtime.InteropServices.GCHandle allocated = System.Runtime.InteropServices.GCHandle.Alloc(null);
        handleCopy = allocated;
        handle = handleCopy;
        handlePointer = (nint)handle;
        System.IntPtr pointer = handlePointer;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Rebuilds the handle from the stored int, frees it and writes 0 back. A second Destruct, or
    /// any read after this one, converts a zero pointer to GCHandle, which throws
    /// InvalidOperationException.
    /// </summary>
    public static void
    AssemblyRoot_Destruct(
        global::g* root)
    {
        System.Runtime.InteropServices.GCHandle handle, converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        handle = converted;
        System.Runtime.InteropServices.GCHandle toFree = handle;
        toFree.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Retargets the already allocated handle instead of allocating a new one, so the stored int
    /// does not change. Passing null releases this root's hold on the previous assembly while the
    /// handle stays valid.
    /// </summary>
    public static global::g*
    AssemblyRoot_Assign(
        global::g* root,
        System.Reflection.Assembly value)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        handle.Target = (object)(value);
        global::g* result = root;
        return result;
    }
    /// <summary>
    /// Returns the handle's target cast to Assembly. That is null if nothing has been assigned
    /// since Construct, and the cast throws InvalidCastException if the target is of another type.
    /// </summary>
    public static System.Reflection.Assembly
    AssemblyRoot_GetTarget(
        global::g* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Reflection.Assembly)(target);
    }
    /// <summary>
    /// Performs the same read as AssemblyRoot_GetTarget; ContainsType uses this method and
    /// GetFullName uses the other.
    /// </summary>
    public static System.Reflection.Assembly
    AssemblyRoot_Dereference(
        global::g* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Reflection.Assembly)(target);
    }
    /// <summary>
    /// Unlike most Construct helpers here, this allocates the handle directly on value, so no
    /// Assign is needed first; a null array still gives a valid handle with no target.
    /// </summary>
    public static global::h*
    ModuleArrayRoot_Construct(
        global::h* root,
        System.Reflection.Module[] value)
    {
        nint handlePointer;
        System.Runtime.InteropServices.GCHandle handle, handleCopy;
        System.Runtime.InteropServices.GCHandle allocated = System.Runtime.InteropServices.GCHandle.Alloc(value);
        handleCopy = allocated;
        handle = handleCopy;
        handlePointer = (nint)handle;
        System.IntPtr pointer = handlePointer;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Frees the handle and zeroes the stored int, after which this root no longer keeps the array
    /// reachable and must not be read again.
    /// </summary>
    public static void
    ModuleArrayRoot_Destruct(
        global::h* root)
    {
        System.Runtime.InteropServices.GCHandle handle, converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        handle = converted;
        System.Runtime.InteropServices.GCHandle toFree = handle;
        toFree.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Points the existing handle at a different array and returns root; the stored handle value is
    /// unchanged.
    /// </summary>
    public static global::h*
    ModuleArrayRoot_Assign(
        global::h* root,
        System.Reflection.Module[] value)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        handle.Target = (object)(value);
        global::h* result = root;
        return result;
    }
    /// <summary>
    /// Reads the handle's target as Module[]; it returns null when the root was constructed or
    /// assigned with null.
    /// </summary>
    public static System.Reflection.Module[]
    ModuleArrayRoot_GetTarget(
        global::h* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Reflection.Module[])(target);
    }
    /// <summary>
    /// Same read as ModuleArrayRoot_GetTarget, with the same cast failure if the target is not a
    /// Module[].
    /// </summary>
    public static System.Reflection.Module[]
    ModuleArrayRoot_Dereference(
        global::h* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Reflection.Module[])(target);
    }
    /// <summary>
    /// Null-checked delete that runs the deleting destructor with flag 1 so the memory is freed
    /// too.
    /// </summary>
    public static void
    CDotNetConstructor_Delete(
        global::CDotNetConstructor* self)
    {
        if (self != null)
        {
            CDotNetConstructor_DeletingDestructor(self, 1);
        }
    }
    /// <summary>
    /// Runs sb on self before any release, then calls delete only when bit 0 of flags is set; self
    /// is returned in both cases.
    /// </summary>
    public static void*
    CDotNetConstructor_DeletingDestructor(
        global::CDotNetConstructor* self,
        uint flags)
    {
        sb(self);
        if ((flags & 1) != 0)
        {
            delete(self);
        }
        return self;
    }
    /// <summary>
    /// Counts the entries GetParameters returns for the ConstructorInfo at offset 4; a
    /// parameterless constructor gives 0.
    /// </summary>
    public static int
    CDotNetConstructor_GetParameterCount(
        global::CDotNetConstructor* self)
    {
        int count = ConstructorRoot_Dereference((global::l*)((nint)self + 4)).GetParameters().Length;
        return count;
    }
    /// <summary>
    /// Like the other flag accessors here, this reads one ConstructorInfo property through the root
    /// at offset 4 and returns 1 for true and 0 for false.
    /// </summary>
    public static int
    CDotNetConstructor_IsVirtual(
        global::CDotNetConstructor* self)
    {
        bool flag = ConstructorRoot_Dereference((global::l*)((nint)self + 4)).IsVirtual;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetConstructor_IsStatic(
        global::CDotNetConstructor* self)
    {
        // A static type initializer reports 1 here, while instance constructors report 0.
        bool flag = ConstructorRoot_Dereference((global::l*)((nint)self + 4)).IsStatic;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetConstructor_IsPrivate(
        global::CDotNetConstructor* self)
    {
        bool flag = ConstructorRoot_Dereference((global::l*)((nint)self + 4)).IsPrivate;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetConstructor_IsPublic(
        global::CDotNetConstructor* self)
    {
        bool flag = ConstructorRoot_Dereference((global::l*)((nint)self + 4)).IsPublic;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetConstructor_IsConstructor(
        global::CDotNetConstructor* self)
    {
        bool flag = ConstructorRoot_Dereference((global::l*)((nint)self + 4)).IsConstructor;
        return flag ? 1 : 0;
    }
    /// <summary>
    /// Allocates an empty normal handle and stores it as an int in root; ConstructorRoot_Assign
    /// must supply the ConstructorInfo before the flag accessors can use it.
    /// </summary>
    public static global::l*
    ConstructorRoot_Construct(
        global::l* root)
    {
        nint handlePointer;
        System.Runtime.InteropServices.GCHandle handle, handleCopy;
        System.Runtime.InteropServices.GCHandle allocated = System.Runtime.InteropServices.GCHandle.Alloc(null);
        handleCopy = allocated;
        handle = handleCopy;
        handlePointer = (nint)handle;
        System.IntPtr pointer = handlePointer;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Frees the handle and zeroes the int; reading the root after this throws because the stored
    /// handle is zero.
    /// </summary>
    public static void
    ConstructorRoot_Destruct(
        global::l* root)
    {
        System.Runtime.InteropServices.GCHandle handle, converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        handle = converted;
        System.Runtime.InteropServices.GCHandle toFree = handle;
        toFree.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Replaces the target of the existing handle and returns root; null clears it without freeing
    /// the handle.
    /// </summary>
    public static global::l*
    ConstructorRoot_Assign(
        global::l* root,
        System.Reflection.ConstructorInfo value)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        handle.Target = (object)(value);
        global::l* result = root;
        return result;
    }
    /// <summary>
    /// Returns the held ConstructorInfo. The accessors above dereference the result at once, so a
    /// root with no target makes them throw NullReferenceException.
    /// </summary>
    public static System.Reflection.ConstructorInfo
    ConstructorRoot_Dereference(
        global::l* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Reflection.ConstructorInfo)(target);
    }
    /// <summary>
    /// Returns the constant 2 and ignores self; Minor and Build return the constants 1 and 20 in
    /// the same way.
    /// </summary>
    public static int
    CDotNetExecution_GetVersionMajor(
        global::CDotNetExecution* self)
    {
        int value = 2;
        return value;
    }
    public static int
    CDotNetExecution_GetVersionMinor(
        global::CDotNetExecution* self)
    {
        int value = 1;
        return value;
    }
    public static int
    CDotNetExecution_GetVersionBuild(
        global::CDotNetExecution* self)
    {
        int value = 20;
        return value;
    }
    /// <summary>
    /// Passes both instance pointers unchanged to uq and returns its int as is.
    /// </summary>
    public static int
    CDotNetExecution_CompareInstances(
        global::CDotNetExecution* self,
        global::IDotNetInstance* piObj1,
        global::IDotNetInstance* piObj2)
    {
        int result = uq(piObj1, piObj2);
        return result;
    }
    /// <summary>
    /// Null-checked delete that runs the deleting destructor with flag 1.
    /// </summary>
    public static void
    CDotNetField_Delete(
        global::CDotNetField* self)
    {
        if (self != null)
        {
            CDotNetField_DeletingDestructor(self, 1);
        }
    }
    /// <summary>
    /// Calls td on self, then frees the memory only when bit 0 of flags is set, and returns self in
    /// both cases.
    /// </summary>
    public static void*
    CDotNetField_DeletingDestructor(
        global::CDotNetField* self,
        uint flags)
    {
        td(self);
        if ((flags & 1) != 0)
        {
            delete(self);
        }
        return self;
    }
    /// <summary>
    /// Fills the CTString at offset 8 with the field's Name when adz returns nonzero for it, then
    /// returns adw's text for offset 8 in either case. The name passes through a temporary ANSI
    /// buffer that is freed right after cci, so nothing may keep that raw pointer.
    /// </summary>
    public static sbyte*
    CDotNetField_GetName(
        global::CDotNetField* self)
    {
        if (adz((global::CTString*)((nint)self + 8)) != 0)
        {
            sbyte* text;
            nint freePointer, allocated;
            // StringToHGlobalAnsi converts with the system's default ANSI code page and allocates
            // unmanaged memory that only FreeHGlobal releases.
            nint ansi = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(FieldRoot_Dereference((global::u*)((nint)self + 4)).Name);
            allocated = ansi;
            text = (sbyte*)(allocated);
            cci((global::CTString*)((nint)self + 8), text);
            freePointer = new System.IntPtr(text);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freePointer);
        }
        sbyte* result = adw((global::CTString*)((nint)self + 8));
        return result;
    }
    /// <summary>
    /// Caches the short name of the field's type at offset 12, e.g. Int32 for a System.Int32 field,
    /// using the same fill-once steps as GetName.
    /// </summary>
    public static sbyte*
    CDotNetField_GetTypeName(
        global::CDotNetField* self)
    {
        if (adz((global::CTString*)((nint)self + 12)) != 0)
        {
            sbyte* text;
            nint freePointer, allocated;
            nint ansi = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(FieldRoot_Dereference((global::u*)((nint)self + 4)).FieldType.Name);
            allocated = ansi;
            text = (sbyte*)(allocated);
            cci((global::CTString*)((nint)self + 12), text);
            freePointer = new System.IntPtr(text);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freePointer);
        }
        sbyte* result = adw((global::CTString*)((nint)self + 12));
        return result;
    }
    /// <summary>
    /// Caches the namespace-qualified type name at offset 16, e.g. System.Int32, the same way as
    /// the short name.
    /// </summary>
    public static sbyte*
    CDotNetField_GetTypeFullName(
        global::CDotNetField* self)
    {
        if (adz((global::CTString*)((nint)self + 16)) != 0)
        {
            sbyte* text;
            nint freePointer, allocated;
            nint ansi = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(FieldRoot_Dereference((global::u*)((nint)self + 4)).FieldType.FullName);
            allocated = ansi;
            text = (sbyte*)(allocated);
            cci((global::CTString*)((nint)self + 16), text);
            freePointer = new System.IntPtr(text);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freePointer);
        }
        sbyte* result = adw((global::CTString*)((nint)self + 16));
        return result;
    }
    /// <summary>
    /// Returns 1 when the FieldInfo at offset 4 is static and 0 otherwise; a constant or static
    /// field gives 1.
    /// </summary>
    public static int
    CDotNetField_IsStatic(
        global::CDotNetField* self)
    {
        bool flag = FieldRoot_Dereference((global::u*)((nint)self + 4)).IsStatic;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetField_IsPrivate(
        global::CDotNetField* self)
    {
        bool flag = FieldRoot_Dereference((global::u*)((nint)self + 4)).IsPrivate;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetField_IsPublic(
        global::CDotNetField* self)
    {
        bool flag = FieldRoot_Dereference((global::u*)((nint)self + 4)).IsPublic;
        return flag ? 1 : 0;
    }
    /// <summary>
    /// Allocates an empty normal handle for a FieldInfo and stores it as a 32-bit int at root.
    /// </summary>
    public static global::u*
    FieldRoot_Construct(
        global::u* root)
    {
        nint handlePointer;
        System.Runtime.InteropServices.GCHandle handle, handleCopy;
        System.Runtime.InteropServices.GCHandle allocated = System.Runtime.InteropServices.GCHandle.Alloc(null);
        handleCopy = allocated;
        handle = handleCopy;
        handlePointer = (nint)handle;
        System.IntPtr pointer = handlePointer;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Frees the FieldInfo handle and zeroes the int; any later Dereference throws.
    /// </summary>
    public static void
    FieldRoot_Destruct(
        global::u* root)
    {
        System.Runtime.InteropServices.GCHandle handle, converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        handle = converted;
        System.Runtime.InteropServices.GCHandle toFree = handle;
        toFree.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Points the existing handle at the given FieldInfo and returns root.
    /// </summary>
    public static global::u*
    FieldRoot_Assign(
        global::u* root,
        System.Reflection.FieldInfo value)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        handle.Target = (object)(value);
        global::u* result = root;
        return result;
    }
    /// <summary>
    /// Returns the held FieldInfo. Every field accessor above reads it through this method.
    /// </summary>
    public static System.Reflection.FieldInfo
    FieldRoot_Dereference(
        global::u* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Reflection.FieldInfo)(target);
    }
    /// <summary>
    /// Deletes each non-null CAssemblyInfo in the array at offset 4 with flag 1, then calls aen on
    /// the array. The loop reads the count from aeo again on every pass and reads each slot as a
    /// 32-bit pointer.
    /// </summary>
    public static void
    CDotNetFinder_Clear(
        global::CDotNetFinder* self)
    {
        for (int index = 0; index < aeo((global::CTableauDeBuffer*)((nint)self + 4)); index = index + 1)
        {
            // Each slot holds a 4-byte pointer, so the slot address from GetAt is dereferenced as
            // an int and then cast back to a pointer.
            global::CDotNetFinder.CAssemblyInfo* info = (global::CDotNetFinder.CAssemblyInfo*)*(int*)AssemblyInfoArray_GetAt((global::v*)((nint)self + 4), index);
            if (info != null)
            {
                CAssemblyInfo_DeletingDestructor(info, 1);
            }
        }
        aen((global::CTableauDeBuffer*)((nint)self + 4));
    }
    /// <summary>
    /// Calls tp on the entry before delete, which runs only when bit 0 of flags is set, as Clear
    /// does with 1.
    /// </summary>
    public static void*
    CAssemblyInfo_DeletingDestructor(
        global::CDotNetFinder.CAssemblyInfo* self,
        uint flags)
    {
        tp(self);
        if ((flags & 1) != 0)
        {
            delete(self);
        }
        return self;
    }
    /// <summary>
    /// Converts aep's text for gpiManager to a managed string and passes it to tv with true. It
    /// returns 1 in all cases, so the result does not show whether anything was found.
    /// </summary>
    public static int
    CDotNetFinder_SearchDefault(
        global::CDotNetFinder* self)
    {
        tv(self, new string(aep(gpiManager)), true);
        return 1;
    }
    /// <summary>
    /// Works like SearchDefault but takes the caller's directory, converted by abs, and passes
    /// false to tv; it also returns 1 in all cases.
    /// </summary>
    public static int
    CDotNetFinder_SearchDirectory(
        global::CDotNetFinder* self,
        sbyte* pszDir)
    {
        tv(self, abs(pszDir), false);
        return 1;
    }
    /// <summary>
    /// aeq receives the address of a variable that holds the element pointer, not the pointer
    /// itself, matching how LoadFromPath calls AssemblyArray_Add with &amp;assembly.
    /// </summary>
    public static void
    AssemblyInfoArray_Add(
        global::v* array,
        global::CDotNetFinder.CAssemblyInfo** Element)
    {
        aeq((global::CTableauDeBuffer*)array, (void*)(Element));
    }
    /// <summary>
    /// Computes a slot address without bounds checks: the base from the int at array+24 plus
    /// nIndice*4, e.g. base 0x1000 and index 3 give 0x100C.
    /// </summary>
    public static global::CDotNetFinder.CAssemblyInfo**
    AssemblyInfoArray_GetAt(
        global::v* array,
        int nIndice)
    {
        global::CDotNetFinder.CAssemblyInfo** element = (global::CDotNetFinder.CAssemblyInfo**)(*(int*)((nint)array + 24) + nIndice * 4);
        return element;
    }
    /// <summary>
    /// Returns the object held by the handle at offset 8; this is null after ReleaseObject or
    /// before any assignment.
    /// </summary>
    public static System.Object
    CDotNetInstance_GetObject(
        global::CDotNetInstance* self)
    {
        object instance = ObjectRoot_Dereference((global::ah*)((nint)self + 8));
        return instance;
    }
    /// <summary>
    /// Calls ua on self, frees the memory only when bit 0 of flags is set, and returns self.
    /// </summary>
    public static void*
    CDotNetInstance_DeletingDestructor(
        global::CDotNetInstance* self,
        uint flags)
    {
        ua(self);
        if ((flags & 1) != 0)
        {
            delete(self);
        }
        return self;
    }
    /// <summary>
    /// Retargets the root at offset 8 to null but keeps the handle allocated, so GetObject returns
    /// null afterwards and the object can be collected if nothing else references it. Returns 1.
    /// </summary>
    public static int
    CDotNetInstance_ReleaseObject(
        global::CDotNetInstance* self,
        global::STOperationDotNet* pstOperation)
    {
        ObjectRoot_Assign((global::ah*)((nint)self + 8), null);
        return 1;
    }
    /// <summary>
    /// Adds one to the counter at offset 12 and returns self. The cast applies no offset, so the
    /// IDotNetInstance pointer has the same address as self.
    /// </summary>
    public static global::IDotNetInstance*
    CDotNetInstance_AddRef(
        global::CDotNetInstance* self)
    {
        *(int*)((nint)self + 12) = *(int*)((nint)self + 12) + 1;
        global::CDotNetInstance* instance = self;
        return (global::IDotNetInstance*)instance;
    }
    /// <summary>
    /// Allocates an empty normal handle for an arbitrary object and stores it as an int at root.
    /// </summary>
    public static global::ah*
    ObjectRoot_Construct(
        global::ah* root)
    {
        nint handlePointer;
        System.Runtime.InteropServices.GCHandle handle, handleCopy;
        System.Runtime.InteropServices.GCHandle allocated = System.Runtime.InteropServices.GCHandle.Alloc(null);
        handleCopy = allocated;
        handle = handleCopy;
        handlePointer = (nint)handle;
        System.IntPtr pointer = handlePointer;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Frees the object handle and zeroes the int, which ends this root's hold on the object.
    /// </summary>
    public static void
    ObjectRoot_Destruct(
        global::ah* root)
    {
        System.Runtime.InteropServices.GCHandle handle, converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        handle = converted;
        System.Runtime.InteropServices.GCHandle toFree = handle;
        toFree.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Replaces the held object; null clears it while leaving the handle allocated, as
    /// ReleaseObject relies on.
    /// </summary>
    public static global::ah*
    ObjectRoot_Assign(
        global::ah* root,
        System.Object value)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        handle.Target = (object)(value);
        global::ah* result = root;
        return result;
    }
    /// <summary>
    /// Returns the handle's target unchanged, without the type cast that the other roots apply.
    /// </summary>
    public static System.Object
    ObjectRoot_Dereference(
        global::ah* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Object)(target);
    }
    /// <summary>
    /// Loads the assembly at that path and adds it, path kept, to the loader's array. Returns 0,
    /// leaving the array as it was, when the file cannot be loaded.
    /// </summary>
    public static int
    CDotNetLoader_LoadFromPath(
        global::CDotNetLoader* self,
        sbyte* pszFullPath)
    {
        System.Reflection.Assembly loaded;
        try
        {
            // abs turns the native path into the managed string that LoadFrom takes, and the catch
            // below accepts every exception type, so no load error escapes this method.
            loaded = System.Reflection.Assembly.LoadFrom(abs(pszFullPath));
        }
        catch (System.Exception)
        {
            return 0;
        }
        // The wrapper is raw memory from @new, and only the root at offset 4 and the path at
        // offset 16 are set up before it is stored.
        global::CDotNetAssembly* assembly = (global::CDotNetAssembly*)@new(sizeof(global::CDotNetAssembly));
        // The root must exist before Assign, because Assign rebuilds the handle from the root's
        // first int.
        AssemblyRoot_Construct((global::g*)((nint)assembly + 4));
        AssemblyRoot_Assign((global::g*)((nint)assembly + 4), loaded);
        cci((global::CTString*)((nint)assembly + 16), pszFullPath);
        // aeq is given the address of the local variable that holds the new wrapper pointer.
        AssemblyArray_Add((global::aj*)((nint)self + 4), &assembly);
        return 1;
    }
    /// <summary>
    /// Loads the file of that name from the manager's default directory as LoadFromPath does and
    /// returns it, or null.
    /// </summary>
    public static global::IDotNetAssembly*
    CDotNetLoader_LoadByName(
        global::CDotNetLoader* self,
        sbyte* pszFileName)
    {
        global::IDotNetAssembly* result = null;
        // Path.Combine joins the manager's directory and the file name, e.g. dir and a.dll give
        // dir\a.dll on Windows; a rooted file name replaces the directory entirely.
        nint path = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(System.IO.Path.Combine(abs(aep(gpiManager)), abs(pszFileName)));
        if (CDotNetLoader_LoadFromPath(self, (sbyte*)path) != 0)
        {
            // On success the assembly is read back at GetCount minus one, e.g. index 2 once the
            // count has reached 3.
            result = CDotNetLoader_GetAssembly(self, CDotNetLoader_GetCount(self) - 1);
        }
        // The ANSI path buffer is freed whether or not the load succeeded.
        System.Runtime.InteropServices.Marshal.FreeHGlobal(path);
        return result;
    }
    /// <summary>
    /// Passes the address of the element variable to aeq, in the same way as AssemblyInfoArray_Add.
    /// </summary>
    public static void
    AssemblyArray_Add(
        global::aj* array,
        global::CDotNetAssembly** Element)
    {
        aeq((global::CTableauDeBuffer*)array, (void*)(Element));
    }
    /// <summary>
    /// Returns the slot address at base plus nIndice*4, with the base taken from the int at
    /// array+24 and no range check.
    /// </summary>
    public static global::CDotNetAssembly**
    AssemblyArray_GetAt(
        global::aj* array,
        int nIndice)
    {
        global::CDotNetAssembly** element = (global::CDotNetAssembly**)(*(int*)((nint)array + 24) + nIndice * 4);
        return element;
    }
    /// <summary>
    /// Allocates the handle directly on value, as ModuleArrayRoot_Construct does, so the Type is
    /// reachable from the start.
    /// </summary>
    public static global::an*
    TypeRoot_Construct(
        global::an* root,
        System.Type value)
    {
        nint handlePointer;
        System.Runtime.InteropServices.GCHandle handle, handleCopy;
        System.Runtime.InteropServices.GCHandle allocated = System.Runtime.InteropServices.GCHandle.Alloc(value);
        handleCopy = allocated;
        handle = handleCopy;
        handlePointer = (nint)handle;
        System.IntPtr pointer = handlePointer;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Frees the Type handle and zeroes the int; reading the root after this throws.
    /// </summary>
    public static void
    TypeRoot_Destruct(
        global::an* root)
    {
        System.Runtime.InteropServices.GCHandle handle, converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        handle = converted;
        System.Runtime.InteropServices.GCHandle toFree = handle;
        toFree.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Returns the held target cast to Type, which is null if value was null at Construct.
    /// </summary>
    public static System.Type
    TypeRoot_Dereference(
        global::an* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Type)(target);
    }
    /// <summary>
    /// Reads the name from the CTString at offset 0 of the entry.
    /// </summary>
    public static sbyte*
    CAssemblyInfo_GetName(
        global::CDotNetFinder.CAssemblyInfo* info)
    {
        sbyte* name = adw((global::CTString*)info);
        return name;
    }
    /// <summary>
    /// Reads the path from the CTString at offset 4 of the entry.
    /// </summary>
    public static sbyte*
    CAssemblyInfo_GetPath(
        global::CDotNetFinder.CAssemblyInfo* info)
    {
        sbyte* path = adw((global::CTString*)((nint)info + 4));
        return path;
    }
    /// <summary>
    /// Reads the int at offset 8 plus nVer*4 with no range check, e.g. nVer 0 reads offset 8 and
    /// nVer 2 reads offset 16.
    /// </summary>
    public static int
    CAssemblyInfo_GetVersion(
        global::CDotNetFinder.CAssemblyInfo* info,
        int nVer)
    {
        int version = *(int*)((nint)info + 8 + nVer * 4);
        return version;
    }
    /// <summary>
    /// Returns aeo's count for the array at offset 4, which is the bound for the index-based
    /// getters below.
    /// </summary>
    public static int
    CDotNetFinder_GetCount(
        global::CDotNetFinder* self)
    {
        int count = aeo((global::CTableauDeBuffer*)((nint)self + 4));
        return count;
    }
    /// <summary>
    /// No bounds check is made; nIndex must be from 0 to GetCount minus one, or a stray slot is
    /// dereferenced.
    /// </summary>
    public static sbyte*
    CDotNetFinder_GetName(
        global::CDotNetFinder* self,
        int nIndex)
    {
        sbyte* name = CAssemblyInfo_GetName((global::CDotNetFinder.CAssemblyInfo*)*(int*)AssemblyInfoArray_GetAt((global::v*)((nint)self + 4), nIndex));
        return name;
    }
    public static sbyte*
    CDotNetFinder_GetPath(
        global::CDotNetFinder* self,
        int nIndex)
    {
        sbyte* path = CAssemblyInfo_GetPath((global::CDotNetFinder.CAssemblyInfo*)*(int*)AssemblyInfoArray_GetAt((global::v*)((nint)self + 4), nIndex));
        return path;
    }
    public static int
    CDotNetFinder_GetVersion(
        global::CDotNetFinder* self,
        int nIndex,
        int nVer)
    {
        // Combines both unchecked lookups, first the entry at nIndex and then the version int at
        // nVer.
        int version = CAssemblyInfo_GetVersion((global::CDotNetFinder.CAssemblyInfo*)*(int*)AssemblyInfoArray_GetAt((global::v*)((nint)self + 4), nIndex), nVer);
        return version;
    }
    /// <summary>
    /// Passes the array to afb; Clear should run first if the entries themselves must be deleted.
    /// </summary>
    public static void
    AssemblyInfoArray_Destruct(
        global::v* array)
    {
        afb((global::CTableauDeBuffer*)array);
    }
    public static int
    CDotNetLoader_GetCount(
        global::CDotNetLoader* self)
    {
        int count = aeo((global::CTableauDeBuffer*)((nint)self + 4));
        return count;
    }
    /// <summary>
    /// Reads the slot at nIndex as a 32-bit pointer and returns it as IDotNetAssembly* with no
    /// offset adjustment and no range check.
    /// </summary>
    public static global::IDotNetAssembly*
    CDotNetLoader_GetAssembly(
        global::CDotNetLoader* self,
        int nIndex)
    {
        global::IDotNetAssembly* assembly = (global::IDotNetAssembly*)*(int*)AssemblyArray_GetAt((global::aj*)((nint)self + 4), nIndex);
        return assembly;
    }
    public static void
    AssemblyArray_Destruct(
        global::aj* array)
    {
        afb((global::CTableauDeBuffer*)array);
    }
    /// <summary>
    /// Returns the key stored at offset 20 by SetKey.
    /// </summary>
    public static sbyte*
    CDotNetMethod_GetKey(
        global::CDotNetMethod* self)
    {
        sbyte* key = adw((global::CTString*)((nint)self + 20));
        return key;
    }
    /// <summary>
    /// Passes the element block and count to afv without further checks.
    /// </summary>
    public static void
    AssemblyInfoArray_Init(
        global::v* array,
        global::CDotNetFinder.CAssemblyInfo** Element,
        int nNombreElement)
    {
        afv((global::CTableauDeBuffer*)array, (void*)(Element), nNombreElement);
    }
    public static void
    AssemblyArray_Init(
        global::aj* array,
        global::CDotNetAssembly** Element,
        int nNombreElement)
    {
        afv((global::CTableauDeBuffer*)array, (void*)(Element), nNombreElement);
    }
    public static void
    CDotNetMethod_Delete(
        global::CDotNetMethod* self)
    {
        if (self != null)
        {
            CDotNetMethod_DeletingDestructor(self, 1);
        }
    }
    /// <summary>
    /// Calls wm on self, then calls delete only when bit 0 of flags is set; self is returned in
    /// both cases.
    /// </summary>
    public static void*
    CDotNetMethod_DeletingDestructor(
        global::CDotNetMethod* self,
        uint flags)
    {
        wm(self);
        if ((flags & 1) != 0)
        {
            delete(self);
        }
        return self;
    }
    /// <summary>
    /// Stores the key at offset 20, then stores at offset 24 a pointer into that key's buffer just
    /// past the position age returns for 40. If age returns 7, the pointer is aed's buffer start
    /// plus 8; a result of -1 gives the buffer start itself. The pointer is computed once from aed
    /// here and is refreshed only by another SetKey.
    /// </summary>
    public static void
    CDotNetMethod_SetKey(
        global::CDotNetMethod* self,
        sbyte* pszKey)
    {
        adu((global::CTString*)((nint)self + 20), pszKey);
        int separator = age((global::CTString*)((nint)self + 20), 40);
        *(int*)((nint)self + 24) = (int)((nint)aed((global::CTString*)((nint)self + 20)) + (separator + 1));
    }
    /// <summary>
    /// Caches the MethodInfo's Name at offset 8 through a temporary ANSI buffer when adz returns
    /// nonzero for that string, then returns adw's text.
    /// </summary>
    public static sbyte*
    CDotNetMethod_GetName(
        global::CDotNetMethod* self)
    {
        if (adz((global::CTString*)((nint)self + 8)) != 0)
        {
            sbyte* text;
            nint freePointer, allocated;
            nint ansi = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(MethodRoot_Dereference((global::aw*)((nint)self + 4)).Name);
            allocated = ansi;
            text = (sbyte*)(allocated);
            cci((global::CTString*)((nint)self + 8), text);
            freePointer = new System.IntPtr(text);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freePointer);
        }
        sbyte* result = adw((global::CTString*)((nint)self + 8));
        return result;
    }
    /// <summary>
    /// Caches the short return type name at offset 12, e.g. Void for a method that returns nothing.
    /// </summary>
    public static sbyte*
    CDotNetMethod_GetReturnTypeName(
        global::CDotNetMethod* self)
    {
        if (adz((global::CTString*)((nint)self + 12)) != 0)
        {
            sbyte* text;
            nint freePointer, allocated;
            nint ansi = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(MethodRoot_Dereference((global::aw*)((nint)self + 4)).ReturnType.Name);
            allocated = ansi;
            text = (sbyte*)(allocated);
            cci((global::CTString*)((nint)self + 12), text);
            freePointer = new System.IntPtr(text);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freePointer);
        }
        sbyte* result = adw((global::CTString*)((nint)self + 12));
        return result;
    }
    /// <summary>
    /// Caches the qualified return type name at offset 16, e.g. System.Void, with the same steps as
    /// the short name.
    /// </summary>
    public static sbyte*
    CDotNetMethod_GetReturnTypeFullName(
        global::CDotNetMethod* self)
    {
        if (adz((global::CTString*)((nint)self + 16)) != 0)
        {
            sbyte* text;
            nint freePointer, allocated;
            nint ansi = System.Runtime.InteropServices.Marshal.StringToHGlobalAnsi(MethodRoot_Dereference((global::aw*)((nint)self + 4)).ReturnType.FullName);
            allocated = ansi;
            text = (sbyte*)(allocated);
            cci((global::CTString*)((nint)self + 16), text);
            freePointer = new System.IntPtr(text);
            System.Runtime.InteropServices.Marshal.FreeHGlobal(freePointer);
        }
        sbyte* result = adw((global::CTString*)((nint)self + 16));
        return result;
    }
    /// <summary>
    /// Counts the parameters from GetParameters on the MethodInfo at offset 4; a method with no
    /// parameters gives 0.
    /// </summary>
    public static int
    CDotNetMethod_GetParameterCount(
        global::CDotNetMethod* self)
    {
        int count = MethodRoot_Dereference((global::aw*)((nint)self + 4)).GetParameters().Length;
        return count;
    }
    /// <summary>
    /// Returns 1 when the MethodInfo at offset 4 is virtual and 0 otherwise; the other method flag
    /// accessors read their properties the same way.
    /// </summary>
    public static int
    CDotNetMethod_IsVirtual(
        global::CDotNetMethod* self)
    {
        bool flag = MethodRoot_Dereference((global::aw*)((nint)self + 4)).IsVirtual;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetMethod_IsStatic(
        global::CDotNetMethod* self)
    {
        bool flag = MethodRoot_Dereference((global::aw*)((nint)self + 4)).IsStatic;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetMethod_IsPrivate(
        global::CDotNetMethod* self)
    {
        bool flag = MethodRoot_Dereference((global::aw*)((nint)self + 4)).IsPrivate;
        return flag ? 1 : 0;
    }
    public static int
    CDotNetMethod_IsPublic(
        global::CDotNetMethod* self)
    {
        bool flag = MethodRoot_Dereference((global::aw*)((nint)self + 4)).IsPublic;
        return flag ? 1 : 0;
    }
    /// <summary>
    /// Converts the stacked values with aai into the argument array, calls gcMethod on gcObj, and
    /// returns whatever xb produces. If conversion or the call fails, it returns 0 at that point.
    /// </summary>
    public static int
    InvokeMethod(
        sbyte* pszTypeName,
        sbyte* pszMethodName,
        sbyte* pszParameters,
        System.Reflection.MethodInfo gcMethod,
        object gcObj,
        global::CSLevel* pclPile,
        int nNbParamPile,
        int bValeurRetour,
        global::STOperationDotNet* pstOperation)
    {
        object[] arguments = null;
        object returnValue = null;
        System.Reflection.ParameterInfo[] parameters = gcMethod.GetParameters();
        try
        {
            arguments = aai(pclPile, nNbParamPile, parameters, pstOperation);
            // A null argument array is accepted only when nNbParamPile is 0; with stacked values,
            // a null result returns 0 without calling xa.
            if (nNbParamPile > 0 && arguments == null)
            {
                return 0;
            }
        }
        catch (System.Exception exception)
        {
            // Conversion exceptions go to xa with the int at pstOperation+8 and the type, method
            // and parameter texts, after which 0 is returned.
            xa(*(int*)((nint)pstOperation + 8), exception, pszTypeName, pszMethodName, pszParameters);
            return 0;
        }
        try
        {
            // MethodBase.Invoke ignores gcObj for a static method, and it wraps exceptions thrown
            // inside the called method in TargetInvocationException, which is what xa then
            // receives.
            returnValue = gcMethod.Invoke(gcObj, arguments);
        }
        catch (System.Exception exception)
        {
            xa(*(int*)((nint)pstOperation + 8), exception, pszTypeName, pszMethodName, pszParameters);
            return 0;
        }
        // Invoke writes by-ref and out values back into the argument array, so xb sees the values
        // after the call together with returnValue.
        return xb(pszTypeName, pszMethodName, pszParameters, pstOperation, pclPile, nNbParamPile, bValeurRetour, returnValue, arguments, parameters);
    }
    /// <summary>
    /// Allocates an empty normal handle for a MethodInfo and stores it as an int at root.
    /// </summary>
    public static global::aw*
    MethodRoot_Construct(
        global::aw* root)
    {
        nint handlePointer;
        System.Runtime.InteropServices.GCHandle handle, handleCopy;
        System.Runtime.InteropServices.GCHandle allocated = System.Runtime.InteropServices.GCHandle.Alloc(null);
        handleCopy = allocated;
        handle = handleCopy;
        handlePointer = (nint)handle;
        System.IntPtr pointer = handlePointer;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Frees the MethodInfo handle and zeroes the int; any later read throws.
    /// </summary>
    public static void
    MethodRoot_Destruct(
        global::aw* root)
    {
        System.Runtime.InteropServices.GCHandle handle, converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        handle = converted;
        System.Runtime.InteropServices.GCHandle toFree = handle;
        toFree.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Points the existing handle at value and returns root.
    /// </summary>
    public static global::aw*
    MethodRoot_Assign(
        global::aw* root,
        System.Reflection.MethodInfo value)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        handle.Target = (object)(value);
        global::aw* result = root;
        return result;
    }
    /// <summary>
    /// Returns the held target cast to MethodInfo, or null if none has been assigned.
    /// </summary>
    public static System.Reflection.MethodInfo
    MethodRoot_GetTarget(
        global::aw* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Reflection.MethodInfo)(target);
    }
    /// <summary>
    /// Same read as MethodRoot_GetTarget, and every method accessor above goes through it.
    /// </summary>
    public static System.Reflection.MethodInfo
    MethodRoot_Dereference(
        global::aw* root)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        object target = handle.Target;
        return (System.Reflection.MethodInfo)(target);
    }
    /// <summary>
    /// Null-checked delete that runs the deleting destructor with flag 1.
    /// </summary>
    public static void
    CDotNetModule_Delete(
        global::CDotNetModule* self)
    {
        if (self != null)
        {
            CDotNetModule_DeletingDestructor(self, 1);
        }
    }
    /// <summary>
    /// Calls xk on self, then frees the memory only when bit 0 of flags is set, and returns self.
    /// </summary>
    public static void*
    CDotNetModule_DeletingDestructor(
        global::CDotNetModule* self,
        uint flags)
    {
        xk(self);
        if ((flags & 1) != 0)
        {
            delete(self);
        }
        return self;
    }
    /// <summary>
    /// Fills the CTString at offset 8 with the Name of what xv returns for the root at offset 4,
    /// but only when adz returns nonzero for that string, then returns adw's text.
    /// </summary>
    public static sbyte*
    CDotNetModule_GetName(
        global::CDotNetModule* self)
    {
        if (adz((global::CTString*)((nint)self + 8)) != 0)
        {
            abr((global::CTString*)((nint)self + 8), xv((global::ay*)((nint)self + 4)).Name);
        }
        sbyte* name = adw((global::CTString*)((nint)self + 8));
        return name;
    }
    /// <summary>
    /// Allocates an empty normal handle for a Module and stores it as an int at root.
    /// </summary>
    public static global::ay*
    ModuleRoot_Construct(
        global::ay* root)
    {
        nint handlePointer;
        System.Runtime.InteropServices.GCHandle handle, handleCopy;
        System.Runtime.InteropServices.GCHandle allocated = System.Runtime.InteropServices.GCHandle.Alloc(null);
        handleCopy = allocated;
        handle = handleCopy;
        handlePointer = (nint)handle;
        System.IntPtr pointer = handlePointer;
        *(int*)root = pointer.ToInt32();
        return root;
    }
    /// <summary>
    /// Frees the Module handle and zeroes the int, so the root must not be read afterwards.
    /// </summary>
    public static void
    ModuleRoot_Destruct(
        global::ay* root)
    {
        System.Runtime.InteropServices.GCHandle handle, converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        handle = converted;
        System.Runtime.InteropServices.GCHandle toFree = handle;
        toFree.Free();
        *(int*)root = 0;
    }
    /// <summary>
    /// Replaces the handle's target with the given Module and returns root, keeping the same stored
    /// handle value.
    /// </summary>
    public static global::ay*
    ModuleRoot_Assign(
        global::ay* root,
        System.Reflection.Module value)
    {
        System.Runtime.InteropServices.GCHandle converted;
        nint pointer;
        pointer = new System.IntPtr(*(int*)root);
        converted = (System.Runtime.InteropServices.GCHandle)pointer;
        System.Runtime.InteropServices.GCHandle handle = converted;
        handle.Target = (object)(value);
        global::ay* result = root;
        return result;
    }
}
