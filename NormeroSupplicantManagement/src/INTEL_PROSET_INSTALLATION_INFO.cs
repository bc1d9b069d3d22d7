/*
 * Wraps a native record with an integer flag and a version string, both read and written through
 * native calls on each access. Ownership decides whether Dispose frees the record: the public
 * constructor allocates and owns it, while the internal one adopts a pointer with the ownership it
 * is given.
 */
namespace Normero.SupplicantManagement
{
    using System;
    using System.Runtime.InteropServices;

    public class INTEL_PROSET_INSTALLATION_INFO : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        internal INTEL_PROSET_INSTALLATION_INFO(IntPtr cPtr, bool cMemoryOwn)
        {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Null maps to a zero handle, so native code sees a null pointer.
        /// </summary>
        internal static HandleRef getCPtr(INTEL_PROSET_INSTALLATION_INFO obj)
        {
            if (obj == null)
            {
                return new HandleRef(null, IntPtr.Zero);
            }
            return obj.swigCPtr;
        }

        ~INTEL_PROSET_INSTALLATION_INFO()
        {
            this.Dispose();
        }

        /// <summary>
        /// The lock keeps the finalizer and an explicit call from freeing twice, and the handle is
        /// zeroed in every case.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if ((this.swigCPtr.Handle != IntPtr.Zero) && this.swigCMemOwn)
                {
                    this.swigCMemOwn = false;
                    PROSetProfileMgrPINVOKE.delete_INTEL_PROSET_INSTALLATION_INFO(this.swigCPtr);
                }
                this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Plain int from the native side, passed through unchanged.
        /// </summary>
        public int bProsetInstalled
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_PROSET_INSTALLATION_INFO_bProsetInstalled_set(this.swigCPtr, value);
            }
            get
            {
                int num = PROSetProfileMgrPINVOKE.INTEL_PROSET_INSTALLATION_INFO_bProsetInstalled_get(this.swigCPtr);
                return num;
            }
        }

        /// <summary>
        /// The string is marshalled on every get and set, and nothing is kept on the managed side.
        /// </summary>
        public string szProsetVersion
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_PROSET_INSTALLATION_INFO_szProsetVersion_set(this.swigCPtr, value);
            }
            get
            {
                string str = PROSetProfileMgrPINVOKE.INTEL_PROSET_INSTALLATION_INFO_szProsetVersion_get(this.swigCPtr);
                return str;
            }
        }

        /// <summary>
        /// Allocates a fresh native record and owns it.
        /// </summary>
        public INTEL_PROSET_INSTALLATION_INFO() : this(PROSetProfileMgrPINVOKE.new_INTEL_PROSET_INSTALLATION_INFO(), true)
        {
        }
    }
}
