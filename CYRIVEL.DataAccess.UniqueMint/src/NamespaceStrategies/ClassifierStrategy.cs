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
	/// the first classifier. It will stick with this ancestor
	/// and not continue searching. This strategy adds a prefix
	/// and parent names automatically.
	/// Namespace build operation will thrown an exception, 
	/// if the element, whose parents are to be obtained,
	/// is not an instance of IMyNamedElement interface.
	/// </summary>
	public sealed class ClassifierStrategy : INamespaceStrategy
	{
		/// <summary>
		/// Initializes an instance of ClassifierStrategy class.
		/// Note that prefix and separator will not be used once
		/// parent Package is identified.
		/// In other words, if current "hierarchy branch" would result
		/// in a parent package being the root, then no prefix and
		/// separator will be used.
		/// </summary>
		/// <param name="prefix">Prefix to be used before normalized parent names.</param>
		/// <param name="separator">Separator to be used between normalized parent names.</param>
		public ClassifierStrategy(string prefix = "", string separator = ".")
		{
			// Both values are stored as given; null is not replaced by the defaults.
			Separator = separator;
			Prefix = prefix;
		}

		/// <summary>
		/// Traverses hierarchy from the bottom up until it finds
		/// the first classifier. It will stick with this ancestor.
		/// The search also stops at the first parent Package.
		/// This function will thrown an exception, 
		/// if the element, whose parents are to be obtained,
		/// is not an instance of IMyNamedElement interface.
		/// Note that prefix and separator will not be used once
		/// parent Package is identified.
		/// In other words, if current "hierarchy branch" would result
		/// in a parent package being the root, then no prefix and
		/// separator will be used.
		/// </summary>
		/// <param name="modelObject">The model object being used to build namespaces for.</param>
		/// <returns>Namespace string</returns>
		public string BuildNamespace(IModelObject modelObject)
		{
			// Starts empty so the first name found can decide whether the prefix is put in front.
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
			if (parent is null)
			{
				result = Prefix;
			}
			// If the direct owner is a package, the loop never runs and the result stays empty, so
			// neither prefix nor separator appears.
			bool isClassifierFound = false;
			// The walk stops after adding the first classifier, or before any package, or at the
			// top of the chain, whichever comes first.
			while (isClassifierFound == false && parent is not null && parent is IMyPackage == false)
			{
				// The prefix is attached only once, next to the nearest owner, and later names are
				// put in front of it. Example: with prefix "P" and separator ".", an element owned
				// by operation "Op" inside class "Car" yields "P.Op", then "Car.P.Op".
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
				// The classifier's own name is already in the result when the walk stops, so it is
				// the outermost part of the namespace.
				if (parent is IMyClassifier)
				{
					isClassifierFound = true;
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
