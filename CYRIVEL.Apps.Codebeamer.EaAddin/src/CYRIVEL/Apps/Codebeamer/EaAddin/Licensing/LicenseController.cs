namespace CYRIVEL.Apps.Codebeamer.EaAddin.Licensing
{
	/// <summary>
	/// License controller.
	/// </summary>
	public class LicenseController
	{
		/// <summary>
		/// Product version.
		/// </summary>
		public static readonly string PRODUCT_VERSION = "2.7";
	}
}
