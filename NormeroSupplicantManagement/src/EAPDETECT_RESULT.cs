/*
 * Result codes 0 to 4; an unset value reads EAPDETECT_NONE.
 */
namespace Normero.SupplicantManagement
{
  public enum EAPDETECT_RESULT
  {
  	EAPDETECT_NONE,
  	EAPDETECT_CONNECT_FAILED,
  	EAPDETECT_CONNECTED,
  	EAPDETECT_COMPLETED,
  	EAPDETECT_TIMEOUT
  }
}
