using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.UseCase
{
    /// <summary>
    /// A relationship from an including use case to the use case it includes.
    /// </summary>
    public interface IMyInclude : IMyDirectedRelationship
    {
        /// <summary>
        /// Addition is the included use case, and IncludingCase is the one that includes it.
        /// </summary>
        IMyUseCase Addition { get; set; }
        IMyUseCase IncludingCase { get; set; }
    } // IInclude
}
