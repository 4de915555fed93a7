using System;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataAccess.UniqueMint.Extensions;


namespace CYRIVEL.DataAccess.UniqueMint.NamespaceStrategies
{
	/// <summary>
	/// Traverses hierarchy from the bottom up until it finds
	/// the first package. It will stick with this ancestor
	/// and not continue searching. This strategy adds a prefix
	/// and parent package name automatically.
	/// Namespace build operation will thrown an exception, 
	/// if the element, whose parents are to be obtained,
	/// is not an instance of IMyNamedElement interface.
	/// </summary>
	public sealed class NamespaceParentPackageStrategy : INamespaceStrategy
	{
		/// <summary>
		/// Initializes an instance of NamespaceParentPackageStrategy class.
		/// </summary>
		/// <param name="prefix">Prefix to be used before normalized parent names.</param>
		/// <param name="separator">Separator to be used between normalized parent names.</param>
		public NamespaceParentPackageStrategy(string prefix = "", string separator = ".")
		{
			// Both values are stored as given; null is not replaced by the defaults.
			Separator = separator;
			Prefix = prefix;
		}
		/// <summary>
		/// Traverses hierarchy from the bottom up until it finds
		/// the first package. It will stick with this ancestor.
		/// This function will thrown an exception, 
		/// if the element, whose parents are to be obtained,
		/// is not an instance of IMyNamedElement interface.
		/// </summary>
		/// <param name="modelObject">The model object being used to build namespaces for.</param>
		/// <returns>Namespace string</returns>
		public string BuildNamespace(IModelObject modelObject)
		{
			string result = string.Empty;
			if (modelObject is null)
			{
				throw new ArgumentNullException(nameof(modelObject));
			}
			// Only named elements have an Owner chain to walk, so any other model object is
			// rejected.
			if (modelObject is IMyNamedElement element == false)
			{
				throw new ArgumentException(nameof(modelObject));
			}
			IMyNamedElement parent = element.Owner;
			// An element without an owner gets the bare prefix, which may itself be empty.
			if(parent is null)
			{
				result = Prefix;
			}
			bool isPackageFound = false;
			while (isPackageFound == false && parent is not null)
			{
				// The prefix is attached only once, next to the nearest owner. Example: with
				// prefix "P" and separator ".", class "Car" in package "Pkg" yields "P.Car", then
				// "Pkg.P.Car".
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
				// The package's name is already in the result when the walk stops, so it becomes
				// the outermost part. If no package is found, the walk runs to the top of the
				// chain.
				if(parent is IMyPackage)
				{
					isPackageFound = true;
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
