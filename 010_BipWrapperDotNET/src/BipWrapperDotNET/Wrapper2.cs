/*
 * Emulates the native side of the BIM wrappers in unmanaged memory: each list block stores a
 * GCHandle to a managed List<IntPtr> of element blocks, and Items resolves that handle on every
 * call. Adding or assigning copies elements, so what callers pass in stays theirs, while the at
 * functions return pointers the list still owns. Destroy functions free the elements and the
 * handle but leave the block, which callers then free with NativeDelete, in that order, because
 * destroy reads the handle from the block.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace Wellemex.BIM
{
    /// <summary>
    /// Opaque 8208-byte property; only pointers to it are used, and Size, not the single field,
    /// sets its length.
    /// </summary>
    [NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 8208)] internal struct BimProperty { private long _data; }
    [NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct BimPropertySet { private long _data; }
}

namespace Wellemex.Collections
{
    [NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativePropertyList { private long _data; }
    [NativeCppClass] [StructLayout(LayoutKind.Sequential, Size = 24)] internal struct NativePropertySetList { private long _data; }
}

namespace Wellemex.Wrappers.BIM
{
    /// <summary>
    /// Native glue of the BIM wrappers. A property is a flat 8208-byte block (see BimProperty.Value.cs);
    /// a property set and an object's list of sets are 24-byte blocks holding, at offset 0, the GCHandle of
    /// the list of their element blocks. Lists own their elements: inserting or assigning copies them.
    /// </summary>
    internal static unsafe class Wrapper2
    {
        private const int PropertySize = 8208, ListSize = 24;

        private static List<IntPtr> Items(void* list)
        {
            return (List<IntPtr>)GCHandle.FromIntPtr(*(IntPtr*)list).Target;
        }

        /// <summary>
        /// AllocHGlobal leaves memory uninitialized, so the loop zeroes it; a new property thus
        /// starts with an empty name, an empty string and kind 0.
        /// </summary>
        private static void* NativeNew(int size)
        {
            byte* p = (byte*)Marshal.AllocHGlobal(size);
            for (int i = 0; i < size; i++) p[i] = 0;
            return p;
        }

        private static void* NewList()
        {
            void* list = NativeNew(ListSize);
            *(IntPtr*)list = GCHandle.ToIntPtr(GCHandle.Alloc(new List<IntPtr>()));
            return list;
        }

        /// <summary>
        /// A byte-for-byte copy is a full copy because a property keeps its name and string value
        /// inline, with no pointers.
        /// </summary>
        private static IntPtr CopyProperty(IntPtr prop)
        {
            void* copy = NativeNew(PropertySize);
            wcBimProperttVecAssign((Wellemex.BIM.BimProperty*)copy, (Wellemex.BIM.BimProperty*)prop);
            return (IntPtr)copy;
        }

        /// <summary>
        /// Deep copy: a fresh list holding a copy of every property, so freeing the source set
        /// later leaves the copy intact.
        /// </summary>
        private static IntPtr CopySet(IntPtr set)
        {
            void* copy = NewList();
            Items(copy).AddRange(Items((void*)set).ConvertAll(CopyProperty));
            return (IntPtr)copy;
        }

        /// <summary>
        /// The size is not read; FreeHGlobal frees the whole allocation.
        /// </summary>
        internal static void NativeDelete(void* p, ulong size)
        {
            Marshal.FreeHGlobal((IntPtr)p);
        }

        // Frees the set's properties and its list; the caller deletes the block.
        internal static void wcBimPropertySetDestroy(Wellemex.BIM.BimPropertySet* set)
        {
            List<IntPtr> items = Items(set);
            items.ForEach(Marshal.FreeHGlobal);
            // Freed last, since Items needs the live handle to reach the properties.
            GCHandle.FromIntPtr(*(IntPtr*)set).Free();
        }

        // Frees the object's property sets and its list; the caller deletes the block.
        internal static void wcBimObjPropertiesDestroy(Wellemex.Collections.NativePropertySetList* list)
        {
            // Erasing every set also frees each set's block, leaving only this list's handle to
            // free.
            wcBimObjProperties_erase(list, 0, (uint)Items(list).Count);
            GCHandle.FromIntPtr(*(IntPtr*)list).Free();
        }

        internal static Wellemex.Collections.NativePropertySetList* wcBimObjPropertiesNew()
        {
            return (Wellemex.Collections.NativePropertySetList*)NewList();
        }

        internal static void wcBimObjProperties_push_back(Wellemex.Collections.NativePropertySetList* list, Wellemex.BIM.BimPropertySet* set)
        {
            Items(list).Add(CopySet((IntPtr)set));
        }

        internal static void wcBimObjProperties_erase(Wellemex.Collections.NativePropertySetList* list, uint index, uint count)
        {
            List<IntPtr> items = Items(list);
            // Sets are destroyed and their blocks freed before RemoveRange drops the pointers; for
            // example, index 1 and count 2 free items 1 and 2, and item 3 then shifts to index 1.
            for (int i = (int)index; i < index + count; i++)
            {
                wcBimPropertySetDestroy((Wellemex.BIM.BimPropertySet*)items[i]);
                NativeDelete((void*)items[i], ListSize);
            }
            items.RemoveRange((int)index, (int)count);
        }

        internal static Wellemex.BIM.BimPropertySet* wcBimObjPropertiesVec_at(Wellemex.Collections.NativePropertySetList* list, uint index)
        {
            return (Wellemex.BIM.BimPropertySet*)Items(list)[(int)index];
        }

        internal static void wcBimObjPropVecAssign(Wellemex.BIM.BimPropertySet* target, Wellemex.BIM.BimPropertySet* source)
        {
            // Copies are taken before the target's properties are freed, so assigning a set to
            // itself keeps its contents.
            List<IntPtr> copies = Items(source).ConvertAll(CopyProperty);
            Items(target).ForEach(Marshal.FreeHGlobal);
            Items(target).Clear();
            Items(target).AddRange(copies);
        }

        internal static Wellemex.BIM.BimPropertySet* wcBimPropertySetNew()
        {
            return (Wellemex.BIM.BimPropertySet*)NewList();
        }

        internal static void wcBimPropertySet_push_front(Wellemex.Collections.NativePropertyList* list, Wellemex.BIM.BimProperty* prop)
        {
            // Inserting at 0 puts the newest property first, so index 0 holds the last one pushed.
            Items(list).Insert(0, CopyProperty((IntPtr)prop));
        }

        internal static Wellemex.BIM.BimProperty* wcBimPropertySetVec_at(Wellemex.Collections.NativePropertyList* list, uint index)
        {
            return (Wellemex.BIM.BimProperty*)Items(list)[(int)index];
        }

        internal static void wcBimProperttVecAssign(Wellemex.BIM.BimProperty* target, Wellemex.BIM.BimProperty* source)
        {
            Buffer.MemoryCopy(source, target, PropertySize, PropertySize);
        }

        internal static string wcGetBimPropertyName(sbyte* prop)
        {
            return new string(prop);
        }

        internal static void* wcBimPropertiesReaderXmlNew()
        {
            // A zeroed one-byte block: the XML reader and writer keep no state here.
            return NativeNew(1);
        }

        internal static void* wcBimPropertiesWriterXmlNew()
        {
            return NativeNew(1);
        }
    }
}
