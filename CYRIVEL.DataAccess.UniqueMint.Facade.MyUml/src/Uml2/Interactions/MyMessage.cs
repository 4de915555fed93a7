/*
 * Wraps a message over the intermediate object: its sort, arguments, result property, connector
 * and signature. The signature setter coordinates with the connector. It removes the tagged value
 * that pointed at the old signature, stores the new reference, renames the message after the
 * signature and writes the signature's guid onto the connector under a key chosen by the
 * signature's kind. Arguments are kept as one comma-separated string. The connector falls back to
 * the owner when no explicit link exists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using CYRIVEL.DataModels.MyUml.Uml2.Components;
using CYRIVEL.DataModels.MyUml.Uml2.Interactions;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Interactions
{
    internal class MyMessage : MyNamedElement, IMyMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MyMessage"/> class.
        /// </summary>
        /// <param name="intermediateObject"></param>
        /// <param name="factory"></param>
        public MyMessage(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Properties
        public string PropertyAssignedToResultName
        {
            get
            {
                // Returns an empty string rather than null when no property is linked.
                return this.PropertyAssignedToResult == null ? string.Empty : this.PropertyAssignedToResult.Name;
            }
            set
            {
                // The name is derived from the linked property. Assign PropertyAssignedToResult
                // instead.
                throw new System.NotSupportedException();
            }
        }

        public IMyProperty PropertyAssignedToResult
        {
            get { return this.GetNullableSingleReference<IMyProperty>("MessagePropertyAssignedToResult"); }
            set { this.AddReference("MessagePropertyAssignedToResult", value); }
        }

        public MessageSorts MessageSort
        {
            get
            {
                // A missing value arrives as "", and ToEnum gets UnspecifiedMessage as its
                // fallback. The setter, unlike InteractionOperator, passes the enum to
                // ToInvariantString without an int cast.
                var value = this.IntermediateObject.GetPropertyValue("MessageSort", "MyUml", "");
                return value.ToEnum<MessageSorts>(MessageSorts.UnspecifiedMessage);
            }
            set
            {
                this.SetPropertyValue("MessageSort", "MyUml", value.ToInvariantString());
            }
        }

        public IMyNamedElement Signature
        {
            get { return this.GetNullableSingleReference<IMyNamedElement>("MessageSignature"); }
            set
            {
                var old = this.Signature;
                if (old != null)
                {
                    // The connector key for the old signature depends on its kind: operation_guid
                    // for an operation, signal_guid for a signal.
                    var oldExtensionsKey = string.Empty;
                    if (old is IMyOperation)
                        oldExtensionsKey = "operation_guid";
                    else if (old is IMySignal)
                        oldExtensionsKey = "signal_guid";

                    // Connector is null when there is no explicit link and the owner is not a
                    // connector. In that case, ?. skips the tag update.
                    this.Connector?.RemoveTaggedValue(oldExtensionsKey);
                }

                this.AddReference("MessageSignature", value);
                // With a null signature, the old tag is removed and the reference is written,
                // while the name and connector tags are left as they were.
                if (value == null)
                    return;

                // Reads back through the getter, so the name and guid come from the stored
                // reference.
                var newSignature = this.Signature;
                // For example, an operation named "Send" gives the message the name "Send()".
                this.Name = newSignature.Name + "()";

                var newExtensionsKey = string.Empty;
                if (newSignature is IMyOperation)
                {
                    newExtensionsKey = "operation_guid";
                    ((IMyOperation)newSignature).AddOrUpdateTaggedValue("ea_guid", newSignature.Guid);
                }
                else if (newSignature is IMySignal)
                {
                    newExtensionsKey = "signal_guid";
                }

                // For example, an operation with guid G leaves the connector tagged
                // operation_guid=G, and the operation itself tagged ea_guid=G.
                this.Connector?.AddOrUpdateTaggedValue(newExtensionsKey, newSignature.Guid);
            }
        }

        public IEnumerable<string> Arguments
        {
            get
            {
                var list = new Collection<string>();
                var prop = this.IntermediateObject.GetProperty("Arguments", "MyUml");
                if (prop != IntermediateProperty.Empty && !string.IsNullOrEmpty(prop.Value))
                {
                    // Split and Trim turn "a, b ,c" into a, b, c. Empty items survive, so "a,,b"
                    // yields an empty middle entry, and a comma inside an argument splits it in
                    // two.
                    foreach (var item in prop.Value.Split(','))
                    {
                        list.Add(item.Trim());
                    }
                }

                return list;
            }
            set
            {
                // The setter joins with ", ", which the getter's Split and Trim undo. string.Join
                // throws ArgumentNullException when value is null.
                this.SetPropertyValue("Arguments", "MyUml", string.Join(", ", value));
            }
        }

        public IMyConnector Connector
        {
            // An explicit MessageConnector link wins. Otherwise the owner is used if it is a
            // connector, and null is returned if not.
            get { return this.GetNullableSingleReference<IMyConnector>("MessageConnector") ?? Owner as IMyConnector; }
            set { this.AddReference("MessageConnector", value); }
        }
        #endregion
    }
}
