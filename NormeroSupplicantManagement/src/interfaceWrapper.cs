/*
 * Wraps raw native pointers of three kinds in typed classes that hold each pointer in a HandleRef.
 * The internal constructor stores a given pointer and the protected one stores a zero pointer. The
 * static getCPtr turns a wrapper, or null, back into a HandleRef for native calls.
 */
namespace Normero.SupplicantManagement {

using System;
using System.Runtime.InteropServices;

/*
 *  This file contains SWIG interface definitions.
 */

public class SWIGTYPE_p_unsigned_char {
  /// <summary>
  /// HandleRef keeps this wrapper reachable while the pointer is in a platform-invoke call.
  /// </summary>
  private HandleRef swigCPtr;

  /// <summary>
  /// The bool argument is not used.
  /// </summary>
  internal SWIGTYPE_p_unsigned_char(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_unsigned_char() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// A null wrapper maps to a zero pointer, so native code receives null.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_unsigned_char obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
public class SWIGTYPE_p_p_CPacData {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_p_CPacData(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_p_CPacData() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  internal static HandleRef getCPtr(SWIGTYPE_p_p_CPacData obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}

public class SWIGTYPE_p_f_p__INTEL_VOW_SNIFFER_STATS_p_void__void {
  private HandleRef swigCPtr;

  internal SWIGTYPE_p_f_p__INTEL_VOW_SNIFFER_STATS_p_void__void(IntPtr cPtr, bool futureUse) {
    swigCPtr = new HandleRef(this, cPtr);
  }

  protected SWIGTYPE_p_f_p__INTEL_VOW_SNIFFER_STATS_p_void__void() {
    swigCPtr = new HandleRef(null, IntPtr.Zero);
  }

  /// <summary>
  /// Same null-to-zero mapping as the other getCPtr methods.
  /// </summary>
  internal static HandleRef getCPtr(SWIGTYPE_p_f_p__INTEL_VOW_SNIFFER_STATS_p_void__void obj) {
    return (obj == null) ? new HandleRef(null, IntPtr.Zero) : obj.swigCPtr;
  }
}
}
