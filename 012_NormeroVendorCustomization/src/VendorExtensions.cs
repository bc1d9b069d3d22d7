using Normero.VendorCustomization;

namespace Normero.VendorCustomization
{
    /// <summary>
    /// This class is used to hold any vendor specific extensions.
    /// 
    /// This interface is used to configure/enhance behavior at 
    /// 2 points of the OEM registration flow
    /// 
    /// 1. This interface provides custom behavior for the first registration step which is
    /// used to send unique UserCode information entered by the OEM device User.
    ///  
    /// 2. This interface also is used to pass additional OEM tags which reside in the second
    /// registration stage along with other user provided information such as email address.
    /// 
    /// </summary>
    public class VendorExtensions : IVendorExtensions
    {
        /// <summary>
        /// Holds the UserCode information entered by OEM Device User stored 
        /// from the registration step#1. 
        /// 
        /// If this element is not applicable for the client program 
        /// it can return empty string (e.g., "") from the GET method.
        /// 
        /// </summary>
        public string ElementUserCode
        {
            // Always the empty string. Neither setElement overload stores its values, so this
            // never reflects what the user entered.
            get { return ""; }
        }

        /// <summary>
        /// Used during the failsafe registration for the UserCode postback.
        /// It asks this interface to determine whether the specified usercode
        /// corresponds to a valid UserCode value that OEM device user has entered.
        /// 
        /// It will return true in this function if the entered value is valid value 
        /// otherwise returns false
        /// </summary>
        /// <param name="usercode"></param>
        /// <returns></returns>
        public bool ValidateUserCode(string usercode)
        {
            // Accepts every input, including null or empty, so the UserCode postback is never
            // rejected here.
            return true;
        }

        /// <summary>
        /// This function from the client framework asks for elements count
        /// for the element Name and Value pair.
        /// </summary>
        /// <returns></returns>
        public int getRegElementCount()
        {
            // A count of zero means there is no valid index. The two getters below return null for
            // any index, including negative or large ones.
            return 0;
        }

        /// <summary>
        /// This function from the client framework request for element name located at a specified element index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string getElementNameAt(int index)
        {
            return null;
        }

        /// <summary>
        /// This function from the client framework request for element value located at a specified element index
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        public string getElementValueAt(int index)
        {
            return null;
        }

        /// <summary>
        /// This function from the client framework request for  registration type setup on the client side. 
        /// It can be either Simple or two stages. Defaults is Simple
        /// </summary>
        public RegistrationType ClientRegistrationType
        {
            // Returned regardless of state. Nothing passed to setElement can change it to the
            // two-stage flow.
            get { return RegistrationType.Simple; }
        }

        /// <summary>
        /// This function from the client framework request to set the element
        /// with specified index in the registration flow.
        /// 
        /// Usually, element index can be ignored unless the customer registration flow is
        /// very complex.
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="elementValue"></param>
        /// <param name="index"></param>
        public void setElement(string elementName, string elementValue, int index)
        {
        }

        /// <summary>
        /// This function from the client framework request to set the element
        /// in the registration flow.
        /// </summary>
        /// <param name="elementName"></param>
        /// <param name="elementValue"></param>
        public void setElement(string elementName, string elementValue)
        {
        }
    }
}
