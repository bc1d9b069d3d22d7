/*
 * Holds registry paths and value names: the program's per-user Common and Hotspot keys and the
 * Windows keys it reads. The key paths are relative, so the caller picks the hive, such as
 * CurrentUser or LocalMachine.
 */
namespace Normero.Utilities
{
	public static class RegistryConstants
	{
		public static class Normero
		{
			public const string keyCommon = @"Software\Normero\Common";
			public const string keyHotspot = @"Software\Normero\Hotspot";
			public const string valueRegistration = "registration";
			public const string valueKey = "key";
			public const string valueUUID = "uuid";
			public const string valueInstalled = "Installed";
		}
		
		public static class Microsoft
		{
			public const string keyCryptography = @"SOFTWARE\Microsoft\Cryptography";
			public const string valueMachineGUID = "MachineGuid";
			public const string keyRun = @"Software\Microsoft\Windows\CurrentVersion\Run";
		}
	}
}
