namespace Normero.VendorCustomization
{
    /// <summary>
    /// Stub with no user code and no registration data; every member returns a fixed value and
    /// stores nothing.
    /// </summary>
    public class VendorExtensions : IVendorExtensions
    {
        // No user code for this implementation
        public string ElementUserCode
        {
            get
            {
                return "";
            }
        }

        /// <summary>
        /// Accepts any input, including null, because this client asks for no user code.
        /// </summary>
        public bool ValidateUserCode(string usercode)
        {
            return true;
        }

        /// <summary>
        /// Zero elements, so a caller looping up to this count never reaches the index getters.
        /// </summary>
        public int getRegElementCount()
        {
            return 0;
        }

        public string getElementNameAt(int index)
        {
            // Discouraged but we return null becuase there is no more data
            return null;
        }

        public string getElementValueAt(int index)
        {
            // Discouraged but we return null becuase there is no more data
            return null;
        }

        public RegistrationType ClientRegistrationType
        {
            get
            {
                return RegistrationType.Default;
            }
        }

        /// <summary>
        /// Both overloads discard their arguments, so later reads still return null.
        /// </summary>
        public void setElement(string elementName, string elementValue, int index)
        {
        }

        public void setElement(string elementName, string elementValue)
        {
        }
    }
}
