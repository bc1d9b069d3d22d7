/*
 * Wraps one native adapter-list record so managed code can read and write its fields in place. An
 * instance holds a native pointer plus an ownership flag. The public constructor allocates a fresh
 * record and owns it, while the internal constructor adopts a pointer that may belong to someone
 * else. Every property call passes that pointer to a matching native get or set entry point, so
 * nothing is cached on the managed side. Dispose, or the finalizer, frees the record only when
 * this wrapper owns it, and afterwards the wrapper holds a zero handle.
 */
namespace Normero.SupplicantManagement
{
    using System;
    using System.Runtime.InteropServices;

    public class INTEL_ADAPTER_LIST_ENTRY_Ex : IDisposable
    {
        /// <summary>
        /// Native address held in a HandleRef whose wrapper is this object, which keeps the object
        /// from being collected while a native call using the handle is still running.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// True only when this wrapper must free the native record; Dispose clears it before
        /// freeing, so a second Dispose never frees twice.
        /// </summary>
        protected bool swigCMemOwn;

        /// <summary>
        /// Adopts an existing native pointer: pass false for memory another owner frees, or true to
        /// hand over the duty of freeing it.
        /// </summary>
        internal INTEL_ADAPTER_LIST_ENTRY_Ex(IntPtr cPtr, bool cMemoryOwn)
        {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Lets other wrappers pass this record to native calls; a null argument becomes a zero
        /// handle, so native code receives a null pointer rather than the caller getting a managed
        /// exception.
        /// </summary>
        internal static HandleRef getCPtr(INTEL_ADAPTER_LIST_ENTRY_Ex obj)
        {
            if (obj == null)
            {
                return new HandleRef(null, IntPtr.Zero);
            }
            return obj.swigCPtr;
        }

        /// <summary>
        /// Runs only if Dispose was never called, because Dispose suppresses finalization.
        /// </summary>
        ~INTEL_ADAPTER_LIST_ENTRY_Ex()
        {
            this.Dispose();
        }

        /// <summary>
        /// The lock serializes an explicit Dispose against the finalizer. The handle is reset to
        /// zero even when the record was not owned, so a borrowed wrapper also stops pointing at
        /// native memory.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if ((this.swigCPtr.Handle != IntPtr.Zero) && this.swigCMemOwn)
                {
                    this.swigCMemOwn = false;
                    PROSetProfileMgrPINVOKE.delete_INTEL_ADAPTER_LIST_ENTRY_Ex(this.swigCPtr);
                }
                this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        public uint dwSize
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_dwSize_set(this.swigCPtr, value);
            }
            get
            {
                uint num = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_dwSize_get(this.swigCPtr);
                return num;
            }
        }

        public uint hAdapter
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_hAdapter_set(this.swigCPtr, value);
            }
            get
            {
                uint num = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_hAdapter_get(this.swigCPtr);
                return num;
            }
        }

        /// <summary>
        /// The getter returns a non-owning wrapper, so disposing it never frees the bytes, and a
        /// zero native pointer yields null; the setter sends a zero pointer when given null.
        /// </summary>
        public SWIGTYPE_p_unsigned_char btMACAddress
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_btMACAddress_set(this.swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
            }
            get
            {
                IntPtr ptr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_btMACAddress_get(this.swigCPtr);
                return ((ptr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(ptr, false));
            }
        }

        public string szAdapterName
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szAdapterName_set(this.swigCPtr, value);
            }
            get
            {
                string str = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szAdapterName_get(this.swigCPtr);
                return str;
            }
        }

        public string szAdapterDescription
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szAdapterDescription_set(this.swigCPtr, value);
            }
            get
            {
                string str = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szAdapterDescription_get(this.swigCPtr);
                return str;
            }
        }

        public string szAdapterClsguid
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szAdapterClsguid_set(this.swigCPtr, value);
            }
            get
            {
                string str = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szAdapterClsguid_get(this.swigCPtr);
                return str;
            }
        }

        public string szRegistryPath
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szRegistryPath_set(this.swigCPtr, value);
            }
            get
            {
                string str = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szRegistryPath_get(this.swigCPtr);
                return str;
            }
        }

        public string szPnPId
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szPnPId_set(this.swigCPtr, value);
            }
            get
            {
                string str = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_szPnPId_get(this.swigCPtr);
                return str;
            }
        }

        /// <summary>
        /// Exposed as a plain int, not bool, so the raw native value comes through unchanged.
        /// </summary>
        public int bPROSetEnabled
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_bPROSetEnabled_set(this.swigCPtr, value);
            }
            get
            {
                int num = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_bPROSetEnabled_get(this.swigCPtr);
                return num;
            }
        }

        /// <summary>
        /// The enum is cast to and from int with no range check, so a native value outside the
        /// enum's members is returned as that number.
        /// </summary>
        public INTEL_ADAPTER_TYPE eAdapterType
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_eAdapterType_set(this.swigCPtr, (int)value);
            }
            get
            {
                INTEL_ADAPTER_TYPE intel_adapter_type = (INTEL_ADAPTER_TYPE)PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_eAdapterType_get(this.swigCPtr);
                return intel_adapter_type;
            }
        }

        public INTEL_ADAPTER_PROTOCOL eAdapterProtocol
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_eAdapterProtocol_set(this.swigCPtr, (int)value);
            }
            get
            {
                INTEL_ADAPTER_PROTOCOL intel_adapter_protocol = (INTEL_ADAPTER_PROTOCOL)PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_eAdapterProtocol_get(this.swigCPtr);
                return intel_adapter_protocol;
            }
        }

        /// <summary>
        /// Unlike the other pointer fields, the getter wraps the returned pointer as owned, so
        /// disposing the result frees that native memory. Both accessors then check for an error
        /// the native side recorded during the call and rethrow it as a managed exception.
        /// </summary>
        public SWIGTYPE_p_GUID adapterInstanceId
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_adapterInstanceId_set(this.swigCPtr, SWIGTYPE_p_GUID.getCPtr(value));
                if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending)
                {
                    throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
                }
            }
            get
            {
                IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_ADAPTER_LIST_ENTRY_Ex_adapterInstanceId_get(this.swigCPtr);
                SWIGTYPE_p_GUID sWIGTYPE_p_guid = new SWIGTYPE_p_GUID(cPtr, true);
                if (PROSetProfileMgrPINVOKE.SWIGPendingException.Pending)
                {
                    throw PROSetProfileMgrPINVOKE.SWIGPendingException.Retrieve();
                }
                return sWIGTYPE_p_guid;
            }
        }

        /// <summary>
        /// Allocates a new native record and takes ownership, so Dispose or the finalizer will free
        /// it.
        /// </summary>
        public INTEL_ADAPTER_LIST_ENTRY_Ex() : this(PROSetProfileMgrPINVOKE.new_INTEL_ADAPTER_LIST_ENTRY_Ex(), true)
        {
        }
    }
}
