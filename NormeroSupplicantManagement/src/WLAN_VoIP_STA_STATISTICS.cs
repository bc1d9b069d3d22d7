namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

/// <summary>
/// Wraps a native struct that is only reached as a member of its parent struct; the parent owns
/// the memory, so this wrapper never frees it. No caller reads its fields.
/// </summary>
public class WLAN_VoIP_STA_STATISTICS : IDisposable {
  private HandleRef swigCPtr;

  internal WLAN_VoIP_STA_STATISTICS(IntPtr cPtr, bool cMemoryOwn) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  internal static HandleRef getCPtr(WLAN_VoIP_STA_STATISTICS obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }

  public virtual void Dispose() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }
}

}
