/*
 * Holds a native pointer as an opaque handle that callers pass back to native code unchanged.
 */
using System;
using System.Runtime.InteropServices;

namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

public
 class SWIGTYPE_p_GUID {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_GUID(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_GUID() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_GUID obj) {
    // A null wrapper yields a zero pointer rather than throwing.
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

}
