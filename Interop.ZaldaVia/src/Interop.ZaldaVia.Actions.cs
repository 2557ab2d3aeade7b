/*
 * Gives .NET code typed access to a dual COM interface, made up of Boolean properties and one
 * parameterless method, on an object created elsewhere. No managed code runs here: every accessor
 * and the method are marked InternalCall, so the runtime forwards each call to the COM object.
 * Early-bound calls go through the interface vtable. Late-bound callers go through
 * IDispatch::Invoke using the DispId on each member. The GUID fixes the interface identity and
 * declaration order fixes each vtable slot, so both must stay as the COM type library defines
 * them. The CS1591 suppression covers the whole file and is restored after the namespace.
 */
#pragma warning disable CS1591

namespace VDrawI5
{
    
    
    /// <summary>
    /// Casting a COM object reference to this interface makes the runtime call QueryInterface with
    /// the GUID below, so the cast fails unless that GUID matches the object's interface exactly.
    /// No InterfaceTypeAttribute is given, so the runtime treats the ComImport interface as dual.
    /// Slots 0 to 2 belong to IUnknown and 3 to 6 to IDispatch, and the first declared member
    /// starts at slot 7. FDual and FDispatchable record that the same members can be reached both
    /// through that vtable and through IDispatch.
    /// </summary>
    [System.Runtime.InteropServices.ComImportAttribute()]
    [System.Runtime.InteropServices.GuidAttribute("F053A9B2-DB40-4DB8-B09A-3F8CD3FCC365")]
    [System.Runtime.InteropServices.TypeLibTypeAttribute(System.Runtime.InteropServices.TypeLibTypeFlags.FDispatchable | System.Runtime.InteropServices.TypeLibTypeFlags.FDual)]
    public interface vdActions
    {
        
        /// <summary>
        /// DispId 1 is the number a late-bound caller passes to IDispatch::Invoke. The getter and
        /// setter share it, and Invoke tells them apart by its property-get or property-put flag.
        /// As the first declared member, the getter takes vtable slot 7 and the setter slot 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(1)]
        bool DisableRedraw
        {
            // On a COM interface member, bool marshals by default as VARIANT_BOOL, a 16-bit value
            // where 0 is false and -1 is true. The runtime converts it to a managed bool on
            // return. Each read is a call into the COM object, because the interface holds no
            // stored value.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            // The In attribute on the implicit value parameter marks it as passed only from caller
            // to callee. Assigning true sends -1 and false sends 0 under the default VARIANT_BOOL
            // marshaling, and the put happens at the moment of assignment.
            [System.Runtime.InteropServices.DispIdAttribute(1)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// As the second property, this one takes slots 9 and 10. Each property adds two slots,
        /// getter then setter, so before Clear the k-th property's getter sits at 7 + 2 × (k − 1).
        /// Inserting, removing or reordering a member shifts every later early-bound call onto a
        /// different COM method.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(2)]
        bool DisableUndoGroup
        {
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(2)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 3 takes slots 11 and 12, from 7 + 2 × 2. Here MethodImpl is written before DispId
        /// on the accessors. Attribute order has no effect on binding, so these accessors behave
        /// like the ones above.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(3)]
        bool DisableOsnapDialog
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(3)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 4 takes slots 13 and 14. Like every member here, it has no PreserveSig, so a
        /// failing HRESULT from either accessor surfaces as a managed exception rather than a
        /// return value.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(4)]
        bool Disable3d
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(4)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 5 takes slots 15 and 16, the fifth getter and setter pair in declaration order.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5)]
        bool DisableUndoWrite
        {
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 6 takes slots 17 and 18. A late-bound put sends the new value as a VARIANT tagged
        /// VT_BOOL, while an early-bound put passes VARIANT_BOOL directly through the vtable entry.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(6)]
        bool EnableAsyncOpen
        {
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(6)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 7 takes slots 19 and 20. The property-level and accessor-level DispId attributes
        /// carry the same number, so both describe one dispatch member.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(7)]
        bool EnableAutoFocus
        {
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(7)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 8 takes slots 21 and 22. The setter lists MethodImpl before DispId, which again
        /// does not change the slot or the id.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(8)]
        bool DisableMouseStockEvents
        {
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(8)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 9 takes slots 23 and 24, the ninth pair, from 7 + 2 × 8.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(9)]
        bool DisableXrefToolTips
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(9)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispIds go from 9 to 11 here while the vtable slots carry on without a gap, so this
        /// property sits at 25 and 26. Dispatch ids and slot positions are independent, and an id
        /// only has to be unique within the interface and match the type library.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(11)]
        bool EnableFileFromCache
        {
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(11)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 12 takes slots 27 and 28. Only the setter puts MethodImpl first, which has no
        /// effect on the call.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(12)]
        bool EnableExplodeDimensions
        {
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(12)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 14 takes slots 29 and 30. The ids again advance by two while the slots advance by
        /// two per property as always.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(14)]
        bool EnableTransparentTestImages
        {
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(14)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 15 takes slots 31 and 32, the thirteenth pair, from 7 + 2 × 12.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(15)]
        bool DisableMouseWheelPan
        {
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(15)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 16 takes slots 33 and 34.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(16)]
        bool DisableSavePreview
        {
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(16)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 17 takes slots 35 and 36. The getter's attribute order is swapped, but it still
        /// binds by slot 35 early and by id 17 late.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(17)]
        bool IgnoreLockLayers
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(17)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 18 takes slots 37 and 38.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(18)]
        bool EnableTTF3dText
        {
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(18)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 19 takes slots 39 and 40, from 7 + 2 × 16.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(19)]
        bool InverseMouseWheelZoom
        {
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(19)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 20 takes slots 41 and 42.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(20)]
        bool TranslateKeyEvents
        {
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(20)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// As the nineteenth and last property before Clear, this one takes slots 43 and 44. Those
        /// 19 properties fill 38 slots, from 7 to 44.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(21)]
        bool TopMostToolTip
        {
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(21)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// Clear is the only method. It has no parameters and no return value, so a late-bound call
        /// uses Invoke's method flag with id 30 and no arguments. It sits between two properties at
        /// slot 45, right after the 38 accessor slots above. A failing HRESULT becomes a managed
        /// exception.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(30)]
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
        void Clear();
        
        /// <summary>
        /// As the first property after Clear, this one takes slots 46 and 47. From here the j-th
        /// property's getter sits at 46 + 2 × (j − 1), so moving Clear would shift all of these.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(31)]
        bool WidenLinePreview
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(31)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 32 takes slots 48 and 49, the second pair after Clear.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(32)]
        bool DisableSaveImageList
        {
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(32)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 33 takes slots 50 and 51, from 46 + 2 × 2.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(33)]
        bool FilterPretranslateMessages
        {
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(33)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 34 takes slots 52 and 53.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(34)]
        bool EnableAutoNormal
        {
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(34)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 35 takes slots 54 and 55. Both accessors list MethodImpl first, with the same
        /// binding as the rest.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(35)]
        bool EnableSyncOpen
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(35)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 36 takes slots 56 and 57, the sixth pair after Clear.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(36)]
        bool EnableFullCircleArc
        {
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(36)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// From here the DispIds are in the 5000s while the slots continue at 58 and 59. Invoke
        /// only needs each id to be unique and to match what the COM object's IDispatch
        /// implementation expects.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5083)]
        bool DisableVdrawDxf
        {
            [System.Runtime.InteropServices.DispIdAttribute(5083)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5083)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 5084 takes slots 60 and 61, from 46 + 2 × 7.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5084)]
        bool RedrawByWindowRect
        {
            [System.Runtime.InteropServices.DispIdAttribute(5084)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5084)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 5090 takes slots 62 and 63. A gap in the id sequence does not affect the slots.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5090)]
        bool EnableMonochrome3DImage
        {
            [System.Runtime.InteropServices.DispIdAttribute(5090)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5090)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 5107 takes slots 64 and 65. The setter's swapped attribute order does not change
        /// binding.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5107)]
        bool EnableUndoWriteIfGroupOnly
        {
            [System.Runtime.InteropServices.DispIdAttribute(5107)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5107)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 5108 takes slots 66 and 67, the eleventh pair after Clear.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5108)]
        bool DisableShowPrinterPaper
        {
            [System.Runtime.InteropServices.DispIdAttribute(5108)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5108)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// DispId 5110 takes slots 68 and 69.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5110)]
        bool DisableZoomOnResize
        {
            [System.Runtime.InteropServices.DispIdAttribute(5110)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            get;
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5110)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
        
        /// <summary>
        /// As the last declared member, this property takes slots 70 and 71, from 46 + 2 × 12. The
        /// interface therefore spans 72 vtable entries, counting the seven inherited from IUnknown
        /// and IDispatch. Its 32 properties and one method give 65 members of its own.
        /// </summary>
        [System.Runtime.InteropServices.DispIdAttribute(5113)]
        bool EnableDrawPatternMethod2
        {
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [System.Runtime.InteropServices.DispIdAttribute(5113)]
            get;
            [System.Runtime.InteropServices.DispIdAttribute(5113)]
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.InternalCall)]
            [param: System.Runtime.InteropServices.InAttribute()]
            set;
        }
    }
}
#pragma warning restore CS1591
