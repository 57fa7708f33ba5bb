/*
 * Numbers fifteen setup screens from 0 to 14, with the general Setting page at 0, so it is also
 * the default value of this type.
 */
namespace GalreNix
{
	public enum EnumSetupPage
	{
		Setting = 0,
		ExportDatabasePage = 1, 
		ImportDatabasePage = 2,
		MyAccountView = 3,
		EmailSetupView = 4,
		SetupDrawDelayPage = 5,
		SetupPrinterSettingsPage = 6,
		SetupNetRetryPage = 7,
		SetupNetworkDelayPage = 8,
		SetupUpdateFreqPage = 9,
		SetupDemoResetPage = 10,
		SetupResetTransmitTimesPage = 11,
		StepQty = 12,
		AboutPage = 13,
		TableSyncDateView = 14

	}

}
