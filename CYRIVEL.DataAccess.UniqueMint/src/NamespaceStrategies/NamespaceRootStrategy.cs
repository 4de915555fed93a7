using System;
using System.Linq;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.ProfilesApplication;
using CYRIVEL.DataAccess.UniqueMint.Extensions;

namespace CYRIVEL.DataAccess.UniqueMint.NamespaceStrategies
{
	/// <summary>
	/// Traverses hierarchy from the bottom up until it finds
	/// the root of project. It will interpret a root element as the
	/// last element having a specific Tag set.
	/// The builder will combine all parent model element names
	/// into one namespace notation. This strategy adds a prefix
	/// and uses parents all the way to the root automatically.
	/// </summary>
	public sealed class NamespaceRootStrategy : INamespaceStrategy
	{
		/// <summary>
		/// Initializes an instance of NamespaceRootStrategy class.
		/// </summary>
		/// <param name="prefix">Prefix to be used before normalized parent names.</param>
		/// <param name="separator">Separator to be used between normalized parent names.</param>
		public NamespaceRootStrategy(string prefix = "", string separator = ".")
		{
			// Both values are stored as given; null is not replaced by the defaults.
			Separator = separator;
			Prefix = prefix;
		}

		/// <summary>
		/// Traverses hierarchy from the bottom up until it finds
		/// the root of project. It will interpret a root element as the
		/// last element having a specific Tag set.
		/// The builder will combine all parent model element names
		/// into one namespace notation.
		/// </summary>
		/// <param name="modelObject">The model object being used to build namespaces for.</param>
		/// <returns>Namespace string</returns>
		public string BuildNamespace(IModelObject modelObject)
		{
			string result = string.Empty;
			if(modelObject is null)
			{
				throw new ArgumentNullException(nameof(modelObject));
			}
			// Only named elements have an Owner chain to walk, so any other model object is
			// rejected.
			if(modelObject is IMyNamedElement element == false)
			{
				throw new ArgumentException(nameof(modelObject));
			}
			IMyNamedElement parent = element.Owner;
			// An element without an owner gets the bare prefix, which may itself be empty.
			if (parent is null)
			{
				result = Prefix;
			}
			bool isRootFound = false;
			// Packages do not stop this walk. Without a matching tag, every owner up to the top of
			// the chain is included.
			while (isRootFound == false && parent is not null)
			{
				// The prefix is attached only once, next to the nearest owner, and each later
				// owner's name is put in front of the result.
				if (string.IsNullOrEmpty(result))
				{
					if (string.IsNullOrEmpty(Prefix))
					{
						result = $"{parent.NameNormalized}";
					}
					else
					{
						result = $"{Prefix}{Separator}{parent.NameNormalized}";
					}
				}
				else
				{
					result = $"{parent.NameNormalized}{Separator}{result}";
				}

				// Only the first tagged value with this name is checked. Other values under the
				// same tag name are ignored.
				ITaggedValue? rootImageTag =
					parent.GetTaggedValueByName(
						CommonConstants.PROFILES_EXTENSION_UML2_STD,
						CommonConstants.STCL_LPU_IMAGE)
						.FirstOrDefault();
				if (rootImageTag is not null)
				{
					// The root's name is added before this check, so the root is included as the
					// outermost part of the namespace.
					if (rootImageTag.Value.Equals(
							CommonConstants.STCL_LPU_IMAGE_INSTANCE_ETALON_LPU))
					{
						isRootFound = true;
					}
				}
				parent = parent.Owner;
			}
			return result;
		}

		/// <summary>
		/// Separator to be used between normalized parent names.
		/// </summary>
		public string Separator { get; set; }

		/// <summary>
		/// Prefix to be used before normalized parent names.
		/// </summary>
		public string Prefix { get; set; }
	}
}
