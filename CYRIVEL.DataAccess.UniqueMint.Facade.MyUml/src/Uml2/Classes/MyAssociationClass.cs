/*
 * Gives an association element the members of a class as well. Boolean flags are stored as string
 * properties on the intermediate object, under the "MyUml" namespace or "MyUmlExt" for the
 * composite diagram flag. References such as the classifier behavior and composite diagram are
 * stored as named single references. Operations, triggers and behaviors come from ElementsQueries.
 * Template-related members forward to what MyAssociation provides.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using CYRIVEL.DataModels.MyUml.Uml2.Templates;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyAssociationClass : MyAssociation, IMyAssociationClass
    {
        #region Constructors

        public MyAssociationClass(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion

        #region IMyClass implementation

        public IEnumerable<IMyOperation> OwnedOperations
            => ElementsQueries.GetOwnedOperations(this);

        /// <summary>
        /// The getter returns false when the property is missing or does not parse as a boolean,
        /// because bool.TryParse leaves the out value false on failure. For example, "True" gives
        /// true and "yes" gives false.
        /// </summary>
        public bool IsActive
        {
            set
            {
                SetPropertyValue("IsActive", "MyUml", value.ToInvariantString());
            }

            get
            {
                var p = IntermediateObject.GetProperty("IsActive", "MyUml");
                if (p == null) return false;

                bool value;
                bool.TryParse(p.Value, out value);
                return value;
            }
        }

        public IMyBehavior ClassifierBehavior
        {
            set { AddReference("ClassifierBehavior", value); }
            get { return GetNullableSingleReference<IMyBehavior>("ClassifierBehavior"); }
        }

        /// <summary>
        /// Triggers are looked up through the model object that the factory returns for this
        /// element's Guid, cast to IMyNamedElement, rather than through this facade instance.
        /// </summary>
        public IEnumerable<IMyTrigger> OwnedTriggers
            => ElementsQueries.GetOwnedTriggers(OwningFactory.GetModelObjectByGuid(Guid) as IMyNamedElement);

        public IEnumerable<IMyBehavior> OwnedBehaviors
            => ElementsQueries.GetOwnedBehaviors(this);

        /// <summary>
        /// Combines directly owned properties with the ends of connected associations whose owning
        /// classifier is this element. Union drops an end that appears in both sets.
        /// </summary>
        public IEnumerable<IMyProperty> OwnedAttributes
            => OwnedElements.OfType<IMyProperty>().Union(Connections.OfType<IMyAssociation>()
                .SelectMany(t => t.OwnedEnds).Where(t => Equals(t.OwningClassifier, this)));

        public bool IsAbstract
        {
            set
            {
                SetPropertyValue("IsAbstract", "MyUml", value.ToInvariantString());
            }

            get
            {
                var p = IntermediateObject.GetProperty("IsAbstract", "MyUml");
                if (p == null) return false;

                bool value;
                bool.TryParse(p.Value, out value);
                return value;
            }
        }

        public bool IsFinalSpecialization
        {
            set
            {
                SetPropertyValue("IsFinalSpecialization", "MyUml", value.ToInvariantString());
            }

            // The TryParse branch gives the same result as the other flags: false for a missing
            // property or an unparseable value.
            get
            {
                var p = IntermediateObject.GetProperty("IsFinalSpecialization", "MyUml");
                if (p == null) return false;

                bool value;
                if (bool.TryParse(p.Value, out value))
                    return value;

                return false;
            }
        }

        public IEnumerable<IMyDiagram> OwnedDiagrams
            => OwnedElements.OfType<IMyDiagram>();

        /// <summary>
        /// This flag lives in the "MyUmlExt" namespace, not "MyUml". The CompositeDiagram setter
        /// keeps it in step with the reference.
        /// </summary>
        public bool HasCompositeDiagram
        {
            set
            {
                SetPropertyValue("HasCompositeDiagram", "MyUmlExt", value.ToInvariantString());
            }

            get
            {
                var p = IntermediateObject.GetProperty("HasCompositeDiagram", "MyUmlExt");
                if (p == null) return false;

                bool value;
                bool.TryParse(p.Value, out value);
                return value;
            }
        }

        public IMyDiagram CompositeDiagram
        {
            set
            {
                AddReference("CompositeDiagram", value);
                // The flag is set after the reference is written, so assigning null records false
                // and assigning a diagram records true.
                HasCompositeDiagram = value != null;
            }

            get
            {
                return GetNullableSingleReference<IMyDiagram>("CompositeDiagram");
            }
        }
        #endregion

        #region IMyTemplateableElement implementation
        /// <summary>
        /// Both explicit interface implementations forward to the inherited TemplateSignature, so
        /// get and set behave exactly as in MyAssociation.
        /// </summary>
        IMyTemplateSignature IMyTemplateableElement.TemplateSignature
        {
            get { return TemplateSignature; }
            set { TemplateSignature = value; }
        }
        #endregion

        #region ITemplateBindingConnection implementation
        IMyTemplateSignature ITemplateBindingConnection.TemplateSignature
        {
            get { return TemplateSignature; }
            set { TemplateSignature = value; }
        }

        /// <summary>
        /// Returns outgoing template bindings plus outgoing binding connections that have at least
        /// one parameter substitution. Union removes any element that matches both filters.
        /// </summary>
        public IEnumerable<IMyNamedElement> TemplateBindings
        {
            get
            {
                return Outgoings.OfType<IMyTemplateBinding>().Union(
                    Outgoings.OfType<ITemplateBindingConnection>()
                        .Where(x => x.ParameterSubstitutions.Any())).Cast<IMyNamedElement>();
            }
        }
        #endregion
    }
}
