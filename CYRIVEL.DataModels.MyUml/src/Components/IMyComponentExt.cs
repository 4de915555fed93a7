using System.Collections.Generic;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataModels.MyUml.Uml2.Components
{
    //
    // Component
    //
    /// <summary>
    /// 
    /// </summary>
    public interface IMyComponentExt : IMyClass
    {
        /// <summary>
        /// 
        /// </summary>
        IEnumerable<IMyClassifier> Classifiers { get; }
    }
}
