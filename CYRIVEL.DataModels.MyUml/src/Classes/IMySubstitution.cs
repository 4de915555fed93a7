using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Classes
{
    /// <summary>
    /// A relationship connecting a  SubstitutingClassifier element and a Contract element. A classifier acts as a 
    /// SubstitutingClassifier in a Substitution relationship if it can be substituted for its Contract. The 
    /// SubstitutingClassifier does not need to literally realize the Contract. The effect of this is that the 
    /// SubstitutingClassifier can be used in any context where the Contract can be used. In practice this means
    /// that a SubstitutingClassifier may have to contain additional methods and/or properties to act as a well
    /// formed realization of its Contract in a given context. It is not, however, a requirement that all
    /// SubstitutingClassifiers must contain these additional features in all situations, provided that they satisfy
    /// the use requirements of the clients.
    /// </summary>
    public interface IMySubstitution : IMyRealization
    {
        /// <summary>
        /// 
        /// </summary>
        IMyClassifier Contract { get; set; }

        /// <summary>
        /// 
        /// </summary>
        IMyClassifier SubstitutingClassifier { get; set; }
    }
}
