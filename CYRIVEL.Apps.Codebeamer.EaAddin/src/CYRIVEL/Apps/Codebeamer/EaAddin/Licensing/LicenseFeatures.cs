/*
 * Turns a license type into a fixed table of feature flags and answers whether a single feature is
 * allowed. Light enables only NavigateFromEaToCodebeamer, and Pro enables all nine features it
 * lists. Any other type gets an empty table. IsAllowed treats a feature missing from the table as
 * denied, so None denies everything, and any feature not listed is denied for every type.
 */
using CYRIVEL.Apps.Codebeamer.EaAddin.Features;
using NLog;
using System.Collections.Generic;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Licensing
{
	public class LicenseFeatures
	{
		private readonly Dictionary<Feature, bool> _licenseFeatures;

		public LicenseFeatures(LicenseType licenseType)
		{
			LogManager.GetCurrentClassLogger().Info($"License type is '{licenseType}'.");
			switch (licenseType)
			{
				case LicenseType.Light:
				{
					_licenseFeatures = GetLightLicenseFeatures();
					break;
				}
				case LicenseType.Pro:
				{
					_licenseFeatures = GetProLicenseFeatures();
					break;
				}
				default:
				{
					_licenseFeatures = new Dictionary<Feature, bool>();
					break;
				}
			}
		}

		private Dictionary<Feature, bool> GetLightLicenseFeatures()
        {
			return new Dictionary<Feature, bool>()
			{
				{Feature.AdvancedMappingConfiguration, false},
				{Feature.Export, false},
				{Feature.ExportDiagramsOnly, false},
				{Feature.ExportAllNestedDiagrams, false},
				{Feature.NavigateFromEaToCodebeamer, true},
				{Feature.NavigateFromCodebeamerToEa, false},
				{Feature.MultiServerConfiguration, false},
				{Feature.OpenIdConnect, false},
				{Feature.Baselines, false },
			};
		}

		private Dictionary<Feature, bool> GetProLicenseFeatures()
		{
			return new Dictionary<Feature, bool>()
			{
				{Feature.AdvancedMappingConfiguration, true},
				{Feature.Export, true},
				{Feature.ExportDiagramsOnly, true},
				{Feature.ExportAllNestedDiagrams, true},
				{Feature.NavigateFromEaToCodebeamer, true},
				{Feature.NavigateFromCodebeamerToEa, true},
				{Feature.MultiServerConfiguration, true},
				{Feature.OpenIdConnect, true},
				{Feature.Baselines, true },
			};
		}

		/// <summary>
		/// A missing key returns false instead of throwing. For example, with the None table,
		/// IsAllowed(Feature.Export) finds no entry and returns false.
		/// </summary>
		public bool IsAllowed(Feature feature)
		{
			if (_licenseFeatures.ContainsKey(feature) == false)
			{
				return false;
			}

			return _licenseFeatures[feature];
		}
	}
}
