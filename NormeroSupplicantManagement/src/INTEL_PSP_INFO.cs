/*
 * Wraps a native record holding a settings count and a mode enum, each accessed through native get
 * and set calls. The wrapper frees the record on Dispose or finalization only when it owns it.
 */
namespace Normero.SupplicantManagement
{
    using System;
    using System.Runtime.InteropServices;

    public class INTEL_PSP_INFO : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        /// <summary>
        /// Passing false leaves freeing to another owner.
        /// </summary>
        internal INTEL_PSP_INFO(IntPtr cPtr, bool cMemoryOwn)
        {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        internal static HandleRef getCPtr(INTEL_PSP_INFO obj)
        {
            if (obj == null)
            {
                return new HandleRef(null, IntPtr.Zero);
            }
            return obj.swigCPtr;
        }

        ~INTEL_PSP_INFO()
        {
            this.Dispose();
        }

        /// <summary>
        /// The ownership flag is cleared before the delete and the handle zeroed afterwards, so a
        /// second call does nothing.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if ((this.swigCPtr.Handle != IntPtr.Zero) && this.swigCMemOwn)
                {
                    this.swigCMemOwn = false;
                    PROSetProfileMgrPINVOKE.delete_INTEL_PSP_INFO(this.swigCPtr);
                }
                this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        public uint dwNumSettings
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_PSP_INFO_dwNumSettings_set(this.swigCPtr, value);
            }
            get
            {
                uint num = PROSetProfileMgrPINVOKE.INTEL_PSP_INFO_dwNumSettings_get(this.swigCPtr);
                return num;
            }
        }

        /// <summary>
        /// Cast to and from int without validation, so an unknown native value comes back as that
        /// number.
        /// </summary>
        public INTEL_PSP_MODE pspMode
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_PSP_INFO_pspMode_set(this.swigCPtr, (int)value);
            }
            get
            {
                INTEL_PSP_MODE intel_psp_mode = (INTEL_PSP_MODE)PROSetProfileMgrPINVOKE.INTEL_PSP_INFO_pspMode_get(this.swigCPtr);
                return intel_psp_mode;
            }
        }

        /// <summary>
        /// Allocates and owns a fresh native record.
        /// </summary>
        public INTEL_PSP_INFO() : this(PROSetProfileMgrPINVOKE.new_INTEL_PSP_INFO(), true)
        {
        }
    }
}
