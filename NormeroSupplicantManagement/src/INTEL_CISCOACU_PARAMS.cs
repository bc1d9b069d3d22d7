/*
 * Wraps one native parameter record holding a name string, three byte-buffer fields and two signed
 * 16-bit readings, each reached through a native get or set call on the wrapped pointer. The
 * public constructor allocates and owns a new record, and the internal constructor adopts an
 * existing pointer with the ownership it is given. Dispose or the finalizer frees the record only
 * when it is owned, then leaves a zero handle.
 */
namespace Normero.SupplicantManagement
{
    using System;
    using System.Runtime.InteropServices;

    public class INTEL_CISCOACU_PARAMS : IDisposable
    {
        /// <summary>
        /// HandleRef ties the native pointer to this object so the object is not collected during a
        /// native call.
        /// </summary>
        private HandleRef swigCPtr;
        /// <summary>
        /// Cleared before the native delete, so repeated Dispose calls free the record at most
        /// once.
        /// </summary>
        protected bool swigCMemOwn;

        internal INTEL_CISCOACU_PARAMS(IntPtr cPtr, bool cMemoryOwn)
        {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Null becomes a zero handle, which reaches native code as a null pointer.
        /// </summary>
        internal static HandleRef getCPtr(INTEL_CISCOACU_PARAMS obj)
        {
            if (obj == null)
            {
                return new HandleRef(null, IntPtr.Zero);
            }
            return obj.swigCPtr;
        }

        ~INTEL_CISCOACU_PARAMS()
        {
            this.Dispose();
        }

        /// <summary>
        /// Locked so the finalizer and an explicit call cannot both free the record; the handle is
        /// zeroed whether or not it was owned.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if ((this.swigCPtr.Handle != IntPtr.Zero) && this.swigCMemOwn)
                {
                    this.swigCMemOwn = false;
                    PROSetProfileMgrPINVOKE.delete_INTEL_CISCOACU_PARAMS(this.swigCPtr);
                }
                this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        public uint dwSize
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_dwSize_set(this.swigCPtr, value);
            }
            get
            {
                uint num = PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_dwSize_get(this.swigCPtr);
                return num;
            }
        }

        public string szCiscoAPName
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_szCiscoAPName_set(this.swigCPtr, value);
            }
            get
            {
                string str = PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_szCiscoAPName_get(this.swigCPtr);
                return str;
            }
        }

        /// <summary>
        /// Returns a non-owning wrapper over the native bytes, or null for a zero pointer;
        /// disposing the result frees nothing.
        /// </summary>
        public SWIGTYPE_p_unsigned_char szIPAddress
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_szIPAddress_set(this.swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
            }
            get
            {
                IntPtr ptr = PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_szIPAddress_get(this.swigCPtr);
                return ((ptr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(ptr, false));
            }
        }

        public SWIGTYPE_p_unsigned_char szIPv6Address
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_szIPv6Address_set(this.swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
            }
            get
            {
                IntPtr ptr = PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_szIPv6Address_get(this.swigCPtr);
                return ((ptr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(ptr, false));
            }
        }

        /// <summary>
        /// Signed 16-bit value, read and written straight through to the native field on every
        /// access.
        /// </summary>
        public short avgNoise
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_avgNoise_set(this.swigCPtr, value);
            }
            get
            {
                short num = PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_avgNoise_get(this.swigCPtr);
                return num;
            }
        }

        public short avgRssi
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_avgRssi_set(this.swigCPtr, value);
            }
            get
            {
                short num = PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_avgRssi_get(this.swigCPtr);
                return num;
            }
        }

        public SWIGTYPE_p_unsigned_char reserved
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_reserved_set(this.swigCPtr, SWIGTYPE_p_unsigned_char.getCPtr(value));
            }
            get
            {
                IntPtr ptr = PROSetProfileMgrPINVOKE.INTEL_CISCOACU_PARAMS_reserved_get(this.swigCPtr);
                return ((ptr == IntPtr.Zero) ? null : new SWIGTYPE_p_unsigned_char(ptr, false));
            }
        }

        /// <summary>
        /// Allocates a new native record owned by this wrapper.
        /// </summary>
        public INTEL_CISCOACU_PARAMS() : this(PROSetProfileMgrPINVOKE.new_INTEL_CISCOACU_PARAMS(), true)
        {
        }
    }
}
