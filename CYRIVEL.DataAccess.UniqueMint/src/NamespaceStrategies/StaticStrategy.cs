using System;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Factory;

namespace CYRIVEL.DataAccess.UniqueMint.NamespaceStrategies
{
	/// <summary>
	/// This is static strategy, meaning that it will
	/// return the exact same string no matter what
	/// model element was passed into it.
	/// </summary>
	public sealed class StaticStrategy : INamespaceStrategy
	{
		/// <summary>
		/// Initializes an instance of StaticStrategy class.
		/// </summary>
		/// <param name="prefix">Prefix to be used before normalized parent names.</param>
		/// <param name="separator">Separator to be used between normalized parent names.</param>
		public StaticStrategy(string prefix = "", string separator = ".")
		{
			// Both values are stored as given; null is not replaced by the defaults.
			Separator = separator;
			Prefix = prefix;
		}

		/// <summary>
		/// This is static strategy, meaning that it will
		/// return the exact same string no matter what
		/// model element was passed into it.
		/// </summary>
		/// <param name="modelObject">The model object being used to build namespaces for.</param>
		/// <returns>Namespace string</returns>
		public string BuildNamespace(IModelObject modelObject)
		{
			// The null check is kept so this strategy rejects null input in the same way as the
			// others, even though the element itself is never read.
			if (modelObject is null)
			{
				throw new ArgumentNullException(nameof(modelObject));
			}
			// The same Prefix is returned for every element, and it is empty when the default is
			// used.
			return Prefix;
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
