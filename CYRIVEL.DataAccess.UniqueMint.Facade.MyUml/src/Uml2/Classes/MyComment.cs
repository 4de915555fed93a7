/*
 * Represents a comment whose body is the element's documentation text. The elements it annotates
 * are recorded twice: as "AnnotatedElement" references and as dependency connections created
 * through the owning factory. Adding an annotated element writes both records. Removing one
 * deletes the reference and every connection that has an end attached to that element.
 */
using System.Collections.Generic;
using System.Linq;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    internal class MyComment : MyNamedElement, IMyComment
    {


        public MyComment(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region IMyComment Members

        public string Body
        {
            get { return Documentation; }
            set { Documentation = value; }
        }

        public IEnumerable<IMyNamedElement> AnnotatedElements
        {
            get
            {
                // For each connection, takes the element at the first end that is not this
                // comment. Connections with no such end give null, which OfType drops. Union then
                // merges the result with the stored references, so an element recorded both ways
                // appears once.
                return Connections.Select(a => (a.OwnedEnds.FirstOrDefault(b => !Equals(b.ConnectedElement, this)))?.ConnectedElement).OfType<IMyNamedElement>().Union(GetOutReferences<IMyNamedElement>("AnnotatedElement"));
            }
        }

        public void AddAnnotatedElement(IMyNamedElement element)
        {
            AddReference("AnnotatedElement", element);

            // The dependency is created with an empty name and then linked from this comment to
            // the element, so the connection-based half of AnnotatedElements sees it.
            var dependency = OwningFactory.CreateNewModelObject<CYRIVEL.DataModels.MyUml.Uml2.Classes.IMyDependency>("");
            dependency.SetConnectedElements(this, element);
        }

        public void RemoveAnnotatedElement(IMyNamedElement element)
        {
            DeleteReference("AnnotatedElement", element);

            // Matching connections are collected first and deleted in a second loop, so the
            // Connections sequence is not changed while it is being enumerated.
            var toDelete = new List<IMyNamedElement>();

            foreach (var t in Connections)
            {
                if (t.OwnedEnds.Any(x => x.ConnectedElement == element))
                {
                    toDelete.Add(t as IMyNamedElement);
                }
            }


            foreach (IMyNamedElement o in toDelete)
            {
                OwningFactory.DeleteModelObjects(new CYRIVEL.DataModels.MyUml.Uml2.ICommonalities.IModelObject[] { o });
            }
        }

        #endregion
    }
}
