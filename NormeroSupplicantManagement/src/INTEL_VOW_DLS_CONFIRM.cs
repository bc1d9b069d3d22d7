/*
 * Wraps a native record holding a peer address buffer and a status enum, each read and written
 * through native calls on the wrapped pointer. The public constructor allocates and owns the
 * record, the internal one adopts a pointer, and Dispose frees it only when owned.
 */
namespace Normero.SupplicantManagement
{
    using System;
    using System.Runtime.InteropServices;

    public class INTEL_VOW_DLS_CONFIRM : IDisposable
    {
        /// <summary>
        /// HandleRef keeps this object alive for the duration of each native call that uses the
        /// pointer.
        /// </summary>
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal INTEL_VOW_DLS_CONFIRM(IntPtr cPtr, bool cMemoryOwn)
        {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(INTEL_VOW_DLS_CONFIRM obj)
        {
            if (obj == null)
            {
                return new HandleRef(null, IntPtr.Zero);
            }
            return obj.swigCPtr;
        }

        ~INTEL_VOW_DLS_CONFIRM()
        {
            this.Dispose();
        }

        /// <summary>
        /// Serialized with the finalizer by the lock; ownership is dropped before the delete, so
        /// the record is freed at most once.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if ((this.swigCPtr.Handle != IntPtr.Zero) && this.swigCMemOwn)
                {
                    this.swigCMemOwn = false;
                    PROSetProfileMgrPINVOKE.delete_INTEL_VOW_DLS_CONFIRM(this.swigCPtr);
                }
                this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// The getter gives a non-owning wrapper over the address bytes, or null for a zero
        /// pointer; a null value sets a zero pointer.
        /// </summary>
        public SWIGTYPE_p_unsigned_char PeerMacAddr
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_CONFIRM_PeerMacAddr_set(this.swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
            }
            get
            {
                IntPtr ptr = PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_CONFIRM_PeerMacAddr_get(this.swigCPtr);
                return ((ptr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(ptr, false));
            }
        }

        /// <summary>
        /// The enum is cast to and from int unchecked, so an unknown native status is returned as
        /// its number.
        /// </summary>
        public INTEL_VOW_DLS_CONFIRM_STATUS status
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_CONFIRM_status_set(this.swigCPtr, (int)value);
            }
            get
            {
                INTEL_VOW_DLS_CONFIRM_STATUS intel_vow_dls_confirm_status = (INTEL_VOW_DLS_CONFIRM_STATUS)PROSetProfileMgrPINVOKE.INTEL_VOW_DLS_CONFIRM_status_get(this.swigCPtr);
                return intel_vow_dls_confirm_status;
            }
        }

        /// <summary>
        /// Allocates a new native record owned by this wrapper.
        /// </summary>
        public INTEL_VOW_DLS_CONFIRM() : this(PROSetProfileMgrPINVOKE.new_INTEL_VOW_DLS_CONFIRM(), true)
        {
        }
    }
}
