using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml.BuiltInQueries;
using CYRIVEL.DataModels.MyUml.Uml2.Activity;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CompositeStructure;
using CYRIVEL.DataModels.MyUml.Uml2.Deployments;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Uml2.Classes
{
    /// <summary>
    /// Represents a Property.
    /// </summary>
    internal class MyProperty : MyNamedElement, IMyProperty
    {
        public MyProperty(IIntermediateObject intermediateObject, IUniqueMintFactory factory) : base(intermediateObject, factory)
        {
        }

        #region Persistent attributes

        /// <summary>
        /// Gets or sets the kind of this Property.
        /// </summary>
        public PropertyKinds PropertyKind
        {
            get
            {
                // A stored value that does not parse as a PropertyKinds falls back to the enum
                // default, the same as a missing value.
                var ip = IntermediateObject.GetProperty("PropertyKind", "MyUmlExt");
                if (ip.Value == null)
                {
                    return default(PropertyKinds);
                }
                return ip.Value.ToEnum(default(PropertyKinds));
            }
            set { SetPropertyValue("PropertyKind", "MyUmlExt", value.ToInvariantString()); }
        }

        #endregion

        #region Persistent references

        /// <summary>
        /// Gets the classifier that owns this attribute. If this is an association end,
        /// the class attribute has to be retrieved from the association end.
        /// </summary>
        public IMyClassifier OwningClassifier
        {
            get
            {
                IMyClassifier owningClassifier = null;
                // Association ends are owned by the connection, not by a classifier, so the owning
                // classifier is found through the opposite end instead of by walking up the
                // ownership tree.
                if (this.PropertyKind == PropertyKinds.AssociationEnd)
                {
                    var association = this.Owner as IConnection;
                    if (association == null)
                    {
                        // A missing owner throws, but an owner that is merely not a connection
                        // only logs a warning and the result is null.
                        if (this.Owner == null)
                        {
                            throw new Exceptions.FacadeElementException(
                                "Owner of the IMyProperty with PropertyKinds.AssociationEnd must be a connection.", this.IntermediateObject.Identifier, this.IntermediateObject.MetaInfo);
                        }
                        Logger.Warn(string.Format("Owner of the IMyProperty with PropertyKinds.AssociationEnd must be a connection. Guid: '{0}' OwnerGuid:'{1}'", this.IntermediateObject.Identifier, this.Owner.Guid));
                    }
                    else
                    {
                        // The opposite end is the first owned end that is not this property; with
                        // only one end, or none, the result stays null.
                        var end = association.OwnedEnds.FirstOrDefault(x => !x.Equals(this));
                        if (end != null)
                        {
                            // The result is null when the opposite end connects to something that
                            // is not a classifier.
                            owningClassifier = end.ConnectedElement as IMyClassifier;
                        }
                    }
                }
                else
                {
                    // Ordinary attributes take the nearest classifier among their ancestors.
                    owningClassifier = RecursiveQueries.GetFirstAncestorOfType<IMyClassifier>(this);
                }

                return owningClassifier;
            }
        }

        /// <summary>
        /// Gets the properties that are redefined by this property.
        /// </summary>
        public IEnumerable<IMyProperty> RedefinedProperties
        {
            get
            {
                // The targets are copied into a list before resolving, so the repository query
                // finishes before any lookups run.
                var elementGuids = Repository.GetOutReferences(IntermediateObject.Identifier, "RedefinedProperty").Select(r => r.Target).ToList();
                ICollection<IMyProperty> redefinedProperties = new Collection<IMyProperty>();
                foreach (var elementGuid in elementGuids)
                {
                    var redefinedProperty = OwningFactory.GetModelObjectByGuid(elementGuid.Id) as IMyProperty;
                    // Unresolvable or non-property targets are skipped with a warning, so the
                    // result may be shorter than the stored reference list.
                    if (redefinedProperty == null)
                    {
                        Logger.Warn("Could not find reference {0} for GUID '{1}', MetaInfo: '{2}'", "RedefinedProperty", elementGuid, new MetaInfo());
                        continue;
                    }
                    redefinedProperties.Add(redefinedProperty);
                }
                return redefinedProperties;
            }
        }

        /// <summary>
        /// Gets the connector ends that are connected to this property.
        /// </summary>
        public IEnumerable<IMyConnectorEnd> Ends => GetInReferences<IMyConnectorEnd>("ConnectedObject");

        /// <summary>
        /// Gets or sets the type of the <see cref="IMyTypedElement"/>.
        /// </summary>
        public IMyNamedElement Type
        {
            get => GetNullableSingleReference<IMyNamedElement>("Type");
            // Setting the type adds a "Type" reference through AddReference.
            set => AddReference("Type", value);
        }

        #endregion

        #region Computed persistent attributes

        /// <summary>
        /// Gets or sets a value indicating whether this property is read-only.
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                var ip = IntermediateObject.GetProperty("IsReadOnly", "MyUml");
                if (ip.Value == null)
                {
                    return false;
                }
                // Text that is not "True" or "False" (case-insensitive) leaves ret false, so
                // malformed values read as false.
                bool.TryParse(ip.Value, out var ret);
                return ret;
            }

            set
            {
                SetPropertyValue("IsReadOnly", "MyUml", value.ToInvariantString());    
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this property is static.
        /// </summary>
        public bool IsStatic
        {
            get
            {
                var ip = IntermediateObject.GetProperty("IsStatic", "MyUml");
                if (ip.Value == null)
                {
                    return false;
                }
                bool.TryParse(ip.Value, out var ret);
                return ret;
            }
            set
            {
                SetPropertyValue("IsStatic", "MyUml", value.ToInvariantString()); 
            }
        }

        /// <summary>
        /// Gets or sets the lower bound of this property.
        /// </summary>
        public string LowerBound
        {
            get
            {
                var ip = this.IntermediateObject.GetProperty("LowerBound", "MyUml");
                // Only a null property yields ""; a property whose Value is null returns null,
                // unlike the Value-null checks used by the attributes above.
                return ip == null ? "" : ip.Value;
            }

            set
            {
                SetPropertyValue("LowerBound", "MyUml", value);
            }
        }

        /// <summary>
        /// Gets or sets the upper bound of this property.
        /// </summary>
        public string UpperBound
        {
            get
            {
                var ip = this.IntermediateObject.GetProperty("UpperBound", "MyUml");
                return ip == null ? "" : ip.Value;
            }

            set
            {
                SetPropertyValue("UpperBound", "MyUml", value);
            }
        }

        /// <summary>
        /// Gets or sets the default value string.
        /// </summary>
        public string DefaultValue
        {
            get
            {
                var ip = this.IntermediateObject.GetProperty("DefaultValue", "MyUml");
                return ip == null ? "" : ip.Value;
            }

            set
            {
                SetPropertyValue("DefaultValue", "MyUml", value);
            }
        }

        /// <summary>
        /// Gets or sets the kind of aggregation of this property.
        /// </summary>
        public AggregationKinds AggregationKind
        {
            get
            {
                var ip = this.IntermediateObject.GetProperty("AggregationKind", "MyUml");
                // Only the Empty sentinel maps to None here; any other property with an unparsable
                // value also falls back to None through ToEnum.
                return ip == IntermediateProperty.Empty ? AggregationKinds.None : ip.Value.ToEnum(AggregationKinds.None);
            }
            set => SetPropertyValue("AggregationKind", "MyUml", value.ToInvariantString());
        }

        /// <summary>
        /// Gets or sets a value indicating whether this end of this association is navigable.
        /// </summary>
        public bool IsNavigable
        {
            get
            {
                var ip = IntermediateObject.GetProperty("IsNavigable", "MyUml");
                // Ends are navigable unless stated otherwise: a missing property means true.
                // Boolean.Parse throws on text that is not a boolean.
                return ip == IntermediateProperty.Empty || Boolean.Parse(ip.Value);
            }
            // The value is stored in lower case, for example "true"; Boolean.Parse in the getter
            // accepts either case.
            set => SetPropertyValue("IsNavigable", "MyUml", value.ToInvariantString().ToLowerInvariant());
        }

        #endregion

        #region Computed properties

        /// <summary>
        /// Gets the class if this property is owned by one.
        /// </summary>
        public IMyClass Class => OwningClassifier as IMyClass;

        /// <summary>
        /// Gets the interface if this property is owned by one.
        /// </summary>
        public IMyInterface Interface => OwningClassifier as IMyInterface;

        /// <summary>
        /// Gets or sets the data type if this property is owned by one.
        /// </summary>
        public IMyDataType DataType
        {
            // Unlike Class and Interface, this checks only the direct owner, so a data type
            // further up the tree is not found.
            get => this.Owner as IMyDataType;
            set => this.Owner = value;
        }

        /// <summary>
        /// Gets a value indicating whether this property is derived.
        /// </summary>
        public bool IsDerived => bool.TryParse(IntermediateObject.GetProperty("IsDerived", "MyUml").Value, out var ret) && ret;

        /// <summary>
        /// Gets the element that is connected to this connection end.
        /// </summary>
        public IConnectable ConnectedElement
        {
            get
            {
                var guid = GetNullableSingleReferenceGuid("ConnectedObject");
                // An empty guid means the reference is not set; that case returns null without a
                // warning.
                var me = OwningFactory.GetModelObjectByGuid(guid);
                if (me == null)
                {
                    if (guid != "")
                    {
                        Logger.Warn("Could not find reference {0} for GUID '{1}', MetaInfo: '{2}'", "ConnectedObject", IntermediateObject.Identifier, IntermediateObject.MetaInfo);
                    }
                    return null;
                }
                // An element that does not implement IConnectable is logged and null is returned.
                var myConnectable = me as IConnectable;
                if (!(me is IConnectable))
                {
                    Logger.Warn($"{nameof(ConnectedElement)} does not implement {nameof(IConnectable)}. Guid: {guid}");
                }

                return myConnectable;
            }
        }

        /// <summary>
        /// Gets the deployments of this UML Feature's classifier.
        /// </summary>
        public IEnumerable<IMyDeployment> Deployments
        {
            get
            {
                if (this.OwningClassifier != null)
                {
                    // OwningClassifier is evaluated twice, so the association-end lookup runs
                    // twice per read.
                    return this.OwningClassifier.Connections.OfType<IMyDeployment>();
                }
                // An empty list is returned instead of null when no owning classifier can be
                // resolved.
                return new List<IMyDeployment>();
            }
        }

        /// <summary>
        /// Gets the artifacts deployed by the deployments of this UML Feature's classifier.
        /// </summary>
        public IEnumerable<IMyNamedElement> DeployedElements
        {
            get
            {
                if (this.OwningClassifier != null)
                {
                    // The query is deferred, so the deployed artifacts are read when the caller
                    // enumerates.
                    return this.OwningClassifier.Connections.OfType<IMyDeployment>().SelectMany(x => x.DeployedArtifacts);
                }
                return new List<IMyNamedElement>();
            }
        }

        /// <summary>
        /// Gets the properties that are subsetted by this property.
        /// </summary>
        public IEnumerable<IMyProperty> SubsettedProperties
        {
            get
            {
                var elementGuids = Repository.GetOutReferences(IntermediateObject.Identifier, "SubsettedProperty").Select(r => r.Target).ToList();
                ICollection<IMyProperty> subsettedProperties = new Collection<IMyProperty>();
                foreach (var elementGuid in elementGuids)
                {
                    // Unresolvable targets are skipped with a warning, the same as in
                    // RedefinedProperties.
                    var subsettedProperty = OwningFactory.GetModelObjectByGuid(elementGuid.Id) as IMyProperty;
                    if (subsettedProperty == null)
                    {
                        Logger.Warn("Could not find reference {0} for GUID '{1}', MetaInfo: '{2}'", "SubsettedProperty", elementGuid, new MetaInfo());
                        continue;
                    }
                    subsettedProperties.Add(subsettedProperty);
                }
                return subsettedProperties;
            }
        }

        #endregion
    }
}
