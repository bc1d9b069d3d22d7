/*
 * Wraps a native record of signal readings: a quality enum, a nested record and three unsigned
 * counters. Each property crosses into native code on every access, so values are always current
 * and never cached. The nested record is handed out as a non-owning wrapper. Ownership of the
 * outer record follows the constructor used, and Dispose frees it only when owned.
 */
namespace Normero.SupplicantManagement
{
    using System;
    using System.Runtime.InteropServices;

    public class INTEL_SIGNAL_PARAMETERS : IDisposable
    {
        private HandleRef swigCPtr;
        protected bool swigCMemOwn;

        /// <summary>
        /// Pass true only when this wrapper is responsible for freeing the record.
        /// </summary>
        internal INTEL_SIGNAL_PARAMETERS(IntPtr cPtr, bool cMemoryOwn)
        {
            this.swigCMemOwn = cMemoryOwn;
            this.swigCPtr = new HandleRef(this, cPtr);
        }

        /// <summary>
        /// Null maps to a zero handle rather than throwing.
        /// </summary>
        internal static HandleRef getCPtr(INTEL_SIGNAL_PARAMETERS obj)
        {
            if (obj == null)
            {
                return new HandleRef(null, IntPtr.Zero);
            }
            return obj.swigCPtr;
        }

        ~INTEL_SIGNAL_PARAMETERS()
        {
            this.Dispose();
        }

        /// <summary>
        /// Locked against the finalizer; the flag is cleared before the delete and the handle
        /// zeroed after, so only the first call frees.
        /// </summary>
        public virtual void Dispose()
        {
            lock (this)
            {
                if ((this.swigCPtr.Handle != IntPtr.Zero) && this.swigCMemOwn)
                {
                    this.swigCMemOwn = false;
                    PROSetProfileMgrPINVOKE.delete_INTEL_SIGNAL_PARAMETERS(this.swigCPtr);
                }
                this.swigCPtr = new HandleRef(null, IntPtr.Zero);
                GC.SuppressFinalize(this);
            }
        }

        /// <summary>
        /// Cast to and from int with no range check, so an out-of-range native value is returned as
        /// that number.
        /// </summary>
        public INTEL_SIG_QUALITY eQuality
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_eQuality_set(this.swigCPtr, (int)value);
            }
            get
            {
                INTEL_SIG_QUALITY intel_sig_quality = (INTEL_SIG_QUALITY)PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_eQuality_get(this.swigCPtr);
                return intel_sig_quality;
            }
        }

        /// <summary>
        /// The getter returns a non-owning wrapper, or null for a zero pointer, so disposing it
        /// frees nothing. The setter passes the given wrapper's native pointer, or a zero pointer
        /// for null.
        /// </summary>
        public INTEL_RSSI rssi
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_rssi_set(this.swigCPtr, INTEL_RSSI.getCPtr(value));
            }
            get
            {
                IntPtr cPtr = PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_rssi_get(this.swigCPtr);
                return ((cPtr == IntPtr.Zero) ? null : new INTEL_RSSI(cPtr, false));
            }
        }

        /// <summary>
        /// Unsigned value read straight from the native field; no range is applied here.
        /// </summary>
        public uint dwPercentMissedBeacons
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_dwPercentMissedBeacons_set(this.swigCPtr, value);
            }
            get
            {
                uint num = PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_dwPercentMissedBeacons_get(this.swigCPtr);
                return num;
            }
        }

        public uint dwPercentTxRetries
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_dwPercentTxRetries_set(this.swigCPtr, value);
            }
            get
            {
                uint num = PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_dwPercentTxRetries_get(this.swigCPtr);
                return num;
            }
        }

        public uint dwCrcErrors
        {
            set
            {
                PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_dwCrcErrors_set(this.swigCPtr, value);
            }
            get
            {
                uint num = PROSetProfileMgrPINVOKE.INTEL_SIGNAL_PARAMETERS_dwCrcErrors_get(this.swigCPtr);
                return num;
            }
        }

        /// <summary>
        /// Allocates a new native record and owns it.
        /// </summary>
        public INTEL_SIGNAL_PARAMETERS() : this(PROSetProfileMgrPINVOKE.new_INTEL_SIGNAL_PARAMETERS(), true)
        {
        }
    }
}
