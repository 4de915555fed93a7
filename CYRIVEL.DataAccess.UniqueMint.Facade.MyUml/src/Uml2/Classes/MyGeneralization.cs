/*
 * Generalization between two classifiers, where Specific is the source and General is the target.
 * Both are read-only here because their setters throw NotSupportedException, so the ends are
 * changed through Source, Target or BoundElement. The class also acts as a template binding
 * connection whose parameter substitutions are its owned elements. When it has any,
 * MyClassifier.TemplateBindings lists it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyGeneralization : MyDirectedRelationship, IMyGeneralization, ITemplateBindingConnection
    {
        #region constructors

        public MyGeneralization(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion constructors

        #region IMyGeneralization Members

        public IMyClassifier General
        {
            // The as-cast yields null when the target is a named element but not a classifier.
            get { return Target as IMyClassifier; }
            set
            {
                throw new NotSupportedException();
            }
        }

        public IMyClassifier Specific
        {
            get { return Source as IMyClassifier; }
            set { throw new NotSupportedException();}
        }

        #endregion

        #region Implementation of ITemplateBindingConnection

        public IEnumerable<IMyTemplateParameterSubstitution> ParameterSubstitutions
        {
            get { return OwnedElements.OfType<IMyTemplateParameterSubstitution>(); }
        }

        public IMyClassifier BoundElement
        {
            get { return Source as IMyClassifier; }
            // Writes go through Source, so a null bound element throws ArgumentNullException and
            // the matching connection end is repointed.
            set { Source = value; }
        }

        public IMyTemplateSignature TemplateSignature
        {
            get
            {
                // Dieses Attribut ist überflüssig. Weil die Meta-Klasse TemplateableElement bereits die Signatur kennt.
                var boundElement = Target as IMyClassifier;
                
                // The signature is read from the target classifier. A target that is not a
                // classifier yields null, and the setter below then does nothing.
                return boundElement?.TemplateSignature;
            }
            set
            {
                var boundElement = Target as IMyClassifier;
                if (boundElement != null)
                   boundElement.TemplateSignature = value;
            }
        }

        #endregion
    }
}
