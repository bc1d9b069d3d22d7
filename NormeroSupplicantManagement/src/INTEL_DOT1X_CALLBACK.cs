/*
 * Wraps a native record pairing a callback function pointer with a context pointer. Both fields
 * are read and written through native calls on the wrapped handle. Each getter returns a
 * non-owning wrapper, or null for a zero pointer. The record itself is freed on Dispose only when
 * this wrapper owns it.
 */
namespace Normero.SupplicantManagement
{
    using System;
    using System.Runtime.InteropServices;

    public class INTEL_DOT1X_CALLBACK : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        /// <summary>
        /// Pass true only when this wrapper is to free the native record.
        /// </summary>
        internal INTEL_DOT1X_CALLBACK(IntPtr cPtr, bool cMemoryOwn)
        {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(INTEL_DOT1X_CALLBACK obj)
        {
            if (obj == null)
            {
                return new HandleRef(null, IntPtr.Zero);
            }
            return obj.swigCPtr;
        }

        ~INTEL_DOT1X_CALLBACK()
        {
            this.Dispose();
        }

        /// <summary>
        /// Clearing the ownership flag before the delete and zeroing the handle afterwards make
        /// repeated calls harmless.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if ((this.swigCPtr.Handle != IntPtr.Zero) && this.swigCMemOwn)
                {
                    this.swigCMemOwn = false;
                    PROSetProfileMgrPINVOKE.delete_INTEL_DOT1X_CALLBACK(this.swigCPtr);
                }
                this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        public SWIGTYPE_p_f_INTEL_DOT1X_EVENT_p_void__void fnDot1xCallback
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_DOT1X_CALLBACK_fnDot1xCallback_set(this.swigCPtr, SWIGTYPE_p_f_INTEL_DOT1X_EVENT_p_void__void.getCPtr(value));
            }
            get
            {
                IntPtr ptr = PROSetProfileMgrPINVOKE.INTEL_DOT1X_CALLBACK_fnDot1xCallback_get(this.swigCPtr);
                return ((ptr == IntPtr.Zero) ? null : new SWIGTYPE_p_f_INTEL_DOT1X_EVENT_p_void__void(ptr, false));
            }
        }

        /// <summary>
        /// Setting null stores a null pointer, because getCPtr turns null into a zero handle.
        /// </summary>
        public SWIGTYPE_p_void pContext
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_DOT1X_CALLBACK_pContext_set(this.swigCPtr, SWIGTYPE_p_void.getCPtr(value));
            }
            get
            {
                IntPtr ptr = PROSetProfileMgrPINVOKE.INTEL_DOT1X_CALLBACK_pContext_get(this.swigCPtr);
                return ((ptr == IntPtr.Zero) ? null : new SWIGTYPE_p_void(ptr, false));
            }
        }

        /// <summary>
        /// Allocates and owns a new native record.
        /// </summary>
        public INTEL_DOT1X_CALLBACK() : this(PROSetProfileMgrPINVOKE.new_INTEL_DOT1X_CALLBACK(), true)
        {
        }
    }
}
