/*
 * Exposes a classifier element whose data lives in an intermediate object. Its flags are named
 * string properties in the "MyUml" or "MyUmlExt" namespaces, and its related elements come from
 * the base class's owned elements, connections, outgoing links and named references. Each boolean
 * getter treats a missing value as false and parses the stored text with bool.TryParse. Each
 * setter writes the value's invariant string form. Setting CompositeDiagram also rewrites
 * HasCompositeDiagram, so the two stay in step when the diagram is changed through that setter.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyClassifier : MyNamedElement, IMyClassifier
    {
        #region constructors

        public MyClassifier(IIntermediateObject intermediateObject, IUniqueMintFactory factory)
            : base(intermediateObject, factory)
        {
        }

        #endregion constructors

        public IEnumerable<IMyProperty> OwnedAttributes
        {
            get
            {
                // Combines properties owned directly with the ends of connected associations whose
                // owning classifier is this element. Union drops duplicates, so a property found
                // both ways is returned once.
                return OwnedElements.OfType<IMyProperty>()
                    .Union(Connections.OfType<IMyAssociation>().SelectMany(t => t.OwnedEnds)
                        .Where(t => Equals((t as IMyPropertyExt).OwningClassifier, this)));
            }
        }

        public bool IsAbstract
        {
            get
            {
                var value = ((IReadOnlyIntermediateObject) IntermediateObject).GetProperty("IsAbstract", "MyUml");
                // A property that has never been written reads as false instead of being parsed.
                if (value.Value == null) return false;

                bool tmp;
                // When parsing fails, tmp keeps its default of false, so text such as "yes" also
                // reads as false.
                bool.TryParse(value.Value, out tmp);
                return tmp;
            }
            set { SetPropertyValue("IsAbstract", "MyUml", value.ToInvariantString()); }
        }

        public bool IsFinalSpecialization
        {
            get
            {
                var value =
                    ((IReadOnlyIntermediateObject) IntermediateObject).GetProperty("IsFinalSpecialization", "MyUml");
                if (value.Value == null) return false;

                bool tmp;
                // Gives the same results as the IsAbstract getter: missing or unparseable text
                // yields false.
                if (bool.TryParse(value.Value, out tmp)) return tmp;
                return false;
            }
            set { SetPropertyValue("IsFinalSpecialization", "MyUml", value.ToInvariantString()); }
        }

        #region IDiagramOwner Members

        public IEnumerable<CYRIVEL.DataModels.MyUml.DiagramInterchange.IMyDiagram> OwnedDiagrams
        {
            get { return OwnedElements.OfType<CYRIVEL.DataModels.MyUml.DiagramInterchange.IMyDiagram>(); }
        }

        public bool HasCompositeDiagram
        {
            get
            {
                var value = ((IReadOnlyIntermediateObject) IntermediateObject)
                    .GetProperty("HasCompositeDiagram", "MyUmlExt");
                if (value.Value == null) return false;

                bool hasCompositeDiagram;
                bool.TryParse(value.Value, out hasCompositeDiagram);
                return hasCompositeDiagram;
            }
            set { SetPropertyValue("HasCompositeDiagram", "MyUmlExt", value.ToInvariantString()); }
        }

        public CYRIVEL.DataModels.MyUml.DiagramInterchange.IMyDiagram CompositeDiagram
        {
            get
            {
                return GetNullableSingleReference<CYRIVEL.DataModels.MyUml.DiagramInterchange.IMyDiagram>(
                    "CompositeDiagram");
            }
            set
            {
                AddReference("CompositeDiagram", value);
                // The flag is derived from whether a diagram was given. Assigning null clears
                // HasCompositeDiagram, and assigning a diagram sets it.
                HasCompositeDiagram = value != null;
            }
        }

        #endregion

        #region IMyTemplateableElement Members

        public CYRIVEL.DataModels.MyUml.Uml2.Templates.IMyTemplateSignature TemplateSignature
        {
            get
            {
                return GetNullableSingleReference<CYRIVEL.DataModels.MyUml.Uml2.Templates.IMyTemplateSignature>(
                    "TemplateSignature");
            }
            set { AddReference("TemplateSignature", value); }
        }

        #endregion

        public IEnumerable<IMyNamedElement> TemplateBindings
        {
            get
            {
                // Lists outgoing template bindings, plus outgoing template-binding connections
                // (MyGeneralization is one) that carry at least one parameter substitution.
                // Connections with no substitutions are left out. The merged, de-duplicated
                // sequence is then cast to named elements.
                return
                    Outgoings.OfType<CYRIVEL.DataModels.MyUml.Uml2.Templates.IMyTemplateBinding>()
                        .Union(Outgoings.OfType<CYRIVEL.DataModels.MyUml.Uml2.ICommonalities.ITemplateBindingConnection>()
                            .Where(x => x.ParameterSubstitutions.Any())).Cast<IMyNamedElement>();
            }
        }
    }
}
