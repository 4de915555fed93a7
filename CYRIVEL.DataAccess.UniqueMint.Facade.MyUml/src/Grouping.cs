/*
 * Decides whether a model element counts as a group. Null and element kinds with no visible
 * representation are rejected first. The element must then match one of a fixed list of resource
 * kinds, and its stereotypes can still veto that match.
 */
using System;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml
{
    public static class Grouping
    {
        /// <summary>
        /// Checks whether the given element is a group.
        /// </summary>
        /// <param name="element">The to be checked element.</param>
        /// <returns>True if the given element is a group; otherwise false.</returns>
        public static bool IsGroup(DataModels.MyUml.Uml2.Classes.IMyNamedElement element)
        {
            if (element == null)
            {
                return false;
            }

            // elements for that no visible representation exists
            if (element is DataModels.MyUml.Uml2.Activity.IMyObjectNode ||
                element is DataModels.MyUml.Uml2.Classes.IMyComment ||
                element is DataModels.MyUml.Uml2.CompositeStructure.IMyPort)
            {
                // These exclusions run before the resource list, so an object node, comment or
                // port returns false even if it also implements a listed interface.
                return false;
            }

            // resource elements
            var result = element is DataModels.MyUml.Uml2.StateMachines.IMyVertex ||
                         (element is DataModels.MyUml.Uml2.Classes.IMyProperty myProperty && myProperty.PropertyKind == DataModels.MyUml.Uml2.Classes.PropertyKinds.Part) ||
                         element is DataModels.MyUml.Uml2.Classes.IMyClassifier ||
                         element is DataModels.MyUml.Uml2.Classes.IMyPackage ||
                         element is DataModels.MyUml.Uml2.Activity.IMyExecutableNode ||
                         element is DataModels.MyUml.Uml2.Deployments.IMyDeployedArtifact ||
                         element is DataModels.MyUml.Uml2.Activity.IMyControlNode ||
                         element is DataModels.MyUml.Uml2.Interactions.IMyLifeline ||
                         element is DataModels.MyUml.Uml2.CommonBehaviors.IMyTrigger ||
                         element is DataModels.MyUml.Uml2.Interactions.IMyInteractionFragment ||
                         element is DataModels.MyUml.DiagramInterchange.IMyDiagram;

            // A matching element is dropped when it has the "Executable Node" stereotype, or when
            // it has "EntryPoint" and its owner is not a package; && binds tighter than ||, so the
            // owner check applies only to EntryPoint. Example: an EntryPoint classifier owned by a
            // package stays a group, but owned by a class it does not.
            if (result &&
                (element.HasStereotype("Executable Node", StringComparison.Ordinal) ||
                 element.HasStereotype("EntryPoint", StringComparison.Ordinal) && !(element.Owner is DataModels.MyUml.Uml2.Classes.IMyPackage)))
            {
                result = false;
            }

            return result;
        }
    }
}
