using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
	/// <summary>
	/// MyUml2
	/// </summary>
	public interface IMyGeneralization : IMyDirectedRelationship, ITemplateBindingConnection
	{
		/// <summary>
		/// More general element
		/// </summary>
		IMyClassifier General { get; set; }

		/// <summary>
		/// Specialized element
		/// </summary>
		IMyClassifier Specific { get; set; }


	}
}
