/*
 * Describes the host operating system by enum value and display name, with an app-store flag that
 * both constructors leave false.
 */
using System;

namespace Normero.VendorCustomization
{
    public class OsType
    {
        public TypeEnum Type;
        public bool IsIntelAppUp;
        public string Name;

        public OsType()
        {
            Type = TypeEnum.Unknown;
            IsIntelAppUp = false;
            Name = "Unknown";
        }

        public OsType(TypeEnum Type)
        {
            this.Type = Type;
            IsIntelAppUp = false;
            // Name is the enum member's name, e.g. TypeEnum.Windows7 gives "Windows7".
            Name = Type.ToString();
        }

        public enum TypeEnum
        {
            Unknown = 0,
            WindowsXP = 1,
            WindowsVista = 2,
            Windows7 = 3,
            WindowsMobileSmartPhone = 4,
            WindowsMobilePocketPC = 5
        }
    }
}
