using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataModels.MyUml.Uml2.Components
{
    /// <summary>
    /// In Rose:
    /// - Realizing Classifier (left node on diagram). It realizes the Rhapsody abstraction component.
    /// - Abstraction Component (right node on diagram)
    /// </summary>
    public interface IMyComponentRealization : IMyRealization
    {
        /// <summary>
        /// 
        /// </summary>
        IMyComponent Abstraction { get; set; }

        /// <summary>
        /// 
        /// </summary>
        IMyClassifier RealizingClassifier { get; set; }
    }
}
