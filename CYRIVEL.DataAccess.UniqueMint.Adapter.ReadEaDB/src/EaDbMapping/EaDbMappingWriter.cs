/*
 * Sets up and runs the writes of one package across two tables: a row in t_package and, when the
 * package has an owner, a matching row in t_object. The constructor builds the column map and the
 * initial-value list once. Per write, the base class calls the overrides: BuildConditions finds
 * existing rows by GUID, PrepareMappings and PrepareInitialValues add id columns and the PDATA01
 * value, and ApplyMappings normalises values, turns GUID references into numeric ids and drops the
 * t_object columns for a package with no owner. MaxId and MaxObjectId come from InitializeMaxId
 * and are shared with the base class.
 */
using App.DataUtilities;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.SqlFactory;
using CYRIVEL.DataAccess.UniqueMint.Adapter.ReadEaDB.TableWriter.Mapping;
using CYRIVEL.DataAccess.UniqueMint.Contracts.Extensions;
using CYRIVEL.DataModels.EaDb;
using CYRIVEL.DataModels.MyUml;
using System;
using System.Collections.Generic;
using System.Linq;

namespace EaDbMapping
{
    /// <summary>
    /// Writer whose base table is t_package, though its mappings, conditions and id handling cover
    /// t_object as well, so both rows are written by one instance.
    /// </summary>
    class EaDbMappingWriter : TableWriterBase, IEaDbCache
    {
        /// <summary>
        /// The t_package name goes to the base class as this writer's table; the two lists are
        /// filled once per instance, and nothing else in this class adds to them.
        /// </summary>
        public EaDbMappingWriter(ISqlFactory sqlFactory) : base(sqlFactory, EaTable.t_package.ToInvariantString())
        {
            InitializeMapping();
            InitializeInitialValues();
        }

        /// <summary>
        /// Fills MappingTable. The arguments are table, column, type, reference name, whether an
        /// empty value is written as DB null, and an optional default. Entries whose reference name
        /// is ValueNames.Guid (ParentID, Package_ID, DiagramID) are the ones ApplyMappings later
        /// replaces with numeric ids.
        /// </summary>
        private void InitializeMapping()
        {
            //
            //  Table: t_package 
            //
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_ParentID, EaDbDataType.Integer, ValueNames.Guid, false, ValueNames.int_0);
            // Name, Author and the other package strings pass true for useDbNullIfEmpty, so an
            // empty value is written as DB null; Alias passes false.
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Name, EaDbDataType.String, ValueNames.empty_string, true);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Alias, EaDbDataType.String, ValueNames.empty_string, false);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Author, EaDbDataType.String, ValueNames.empty_string, true);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_ExtendedStyle, EaDbDataType.String, ValueNames.empty_string, true);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Flags, EaDbDataType.String, ValueNames.empty_string, true);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_LastLoadDate, EaDbDataType.String, ValueNames.empty_string, true);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Version, EaDbDataType.String, ValueNames.empty_string, true);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_LastSaveDate, EaDbDataType.String, ValueNames.empty_string, true);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Packageflags, EaDbDataType.String, ValueNames.empty_string, true);
            // These N-prefixed integer columns default to int_0; NIsProtected, NUseDTD,
            // NExtendedStyle and NFlags are also in the zero list in ApplyMappings, which maps a
            // null marker to 0 as well.
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_NIsProtected, EaDbDataType.Integer, ValueNames.empty_string, false, ValueNames.int_0);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_NUseDTD, EaDbDataType.Integer, ValueNames.empty_string, false, ValueNames.int_0);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_NExtendedStyle, EaDbDataType.Integer, ValueNames.empty_string, false, ValueNames.int_0);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_NFlags, EaDbDataType.Integer, ValueNames.empty_string, false, ValueNames.int_0);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_NIsNamespace, EaDbDataType.Integer, ValueNames.empty_string, false, ValueNames.int_0);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_NPkgVersion, EaDbDataType.Integer, ValueNames.empty_string, false, ValueNames.int_0);
            // NIsControlled is an Integer column with an empty default but useDbNullIfEmpty set,
            // so an unset value becomes DB null rather than 0.
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_NIsControlled, EaDbDataType.Integer, ValueNames.empty_string, true, ValueNames.empty_string);
            // Both date columns default to DateValue, and ApplyMappings puts DateValue in again if
            // the value arrives empty.
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_obj_ModifiedDate, EaDbDataType.DateTime, ValueNames.empty_string, false, ValueNames.DateValue);
            AddMapping(EaTable.t_package.ToInvariantString(), FieldNames.Ea_obj_CreatedDate, EaDbDataType.DateTime, ValueNames.empty_string, false, ValueNames.DateValue);

            //
            //  Table: t_object
            //
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_pkg_Package_ID, EaDbDataType.Integer, ValueNames.Guid, false, ValueNames.int_0);
            // DiagramID is a Guid reference only so that it enters the Guid branch of
            // ApplyMappings, which always sets it to int_0.
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_DiagramID, EaDbDataType.Integer, ValueNames.Guid, false, ValueNames.int_0);
            // PDATA01 has reference PackageId and no default; PrepareInitialValues adds or
            // overwrites this column with the resolved package id whenever it finds one.
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_PDATA01, EaDbDataType.String, ValueNames.PackageId, true);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_PDATA02, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_PDATA03, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_pdata04, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_PDATA05, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Note, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Stereotype, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Author, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_StyleEx, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Runstate, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_GenFile, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Alias, EaDbDataType.String, ValueNames.empty_string, true, ValueNames.empty_string);
            // These entries pass false for useDbNullIfEmpty, so an empty value is written as it
            // is, not as DB null.
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_lastloaddate, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_lastsavedate, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Cardinality, EaDbDataType.Integer, ValueNames.empty_string, false, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Abstract, EaDbDataType.Integer, ValueNames.empty_string, false, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_ValidFrom, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.empty_string);
            // Field-name constants with the Ea_pkg prefix (Name, Version, NIsControlled) are also
            // mapped into t_object, so the object row gets the same column names.
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_pkg_Name, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_ValidUntil, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_multiplicity, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_pkg_Version, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.empty_string);
            // The object row's Type defaults to const_ObjectTypePackage, the same value the
            // initial-value list gives it.
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Type, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.const_ObjectTypePackage);
            // Phase uses the five-argument overload, so its DefaultValue is left unset.
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Phase, EaDbDataType.String, ValueNames.empty_string, false);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_pkg_NIsControlled, EaDbDataType.Integer, ValueNames.empty_string, true, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Scope, EaDbDataType.String, ValueNames.empty_string, false, ValueNames.empty_string);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_ModifiedDate, EaDbDataType.DateTime, ValueNames.empty_string, false, ValueNames.DateValue);
            AddMapping(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_CreatedDate, EaDbDataType.DateTime, ValueNames.empty_string, false, ValueNames.DateValue);
        }

        /// <summary>
        /// Fills MappingTableInitialValues with table, column, type, value and the DB-null flag.
        /// Several columns appear both here and in MappingTable with a default, for example
        /// NIsProtected with int_0 and both date columns with DateValue.
        /// </summary>
        private void InitializeInitialValues()
        {
            //
            //  Table: t_package 
            //
            MappingTableInitialValues.Add(
                EaTable.t_package.ToInvariantString(),
                FieldNames.Ea_pkg_NIsProtected,
                EaDbDataType.Integer,
                ValueNames.int_0, false
                );

            // NIsControlled again pairs an empty value with true for the DB-null flag, matching
            // its MappingTable entry.
            MappingTableInitialValues.Add(
                EaTable.t_package.ToInvariantString(),
                FieldNames.Ea_pkg_NIsControlled,
                EaDbDataType.Integer,
                ValueNames.empty_string, true
                );

            MappingTableInitialValues.Add(
                EaTable.t_package.ToInvariantString(),
                FieldNames.Ea_obj_ModifiedDate,
                EaDbDataType.DateTime,
                ValueNames.DateValue, false
            );

            MappingTableInitialValues.Add(
                EaTable.t_package.ToInvariantString(),
                FieldNames.Ea_obj_CreatedDate,
                EaDbDataType.DateTime,
                ValueNames.DateValue, false
            );

            //
            //  Table: t_object 
            //
            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Complexity,
                EaDbDataType.String,
                ValueNames.empty_string,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_NType,
                EaDbDataType.Integer,
                ValueNames.int_0,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_lastloaddate,
                EaDbDataType.String,
                ValueNames.empty_string,
                false
            );

            // Backcolor, Cardinality, BorderWidth and Fontcolor get
            // const_EapPackageConstDictIntNull; in the zero list ApplyMappings turns
            // const_EaPackageConstDictIntNull into this same constant.
            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Backcolor,
                EaDbDataType.Integer,
                ValueNames.const_EapPackageConstDictIntNull,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Cardinality,
                EaDbDataType.Integer,
                ValueNames.const_EapPackageConstDictIntNull,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_BorderStyle,
                EaDbDataType.Integer,
                ValueNames.int_0,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_BorderWidth,
                EaDbDataType.Integer,
                ValueNames.const_EapPackageConstDictIntNull,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Runstate,
                EaDbDataType.Integer,
                ValueNames.const_DefaultIntValue,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Abstract,
                EaDbDataType.Integer,
                ValueNames.int_0,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_tagvalue,
                EaDbDataType.Integer,
                ValueNames.int_0,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_IsRoot,
                EaDbDataType.Integer,
                ValueNames.int_0,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_IsLeaf,
                EaDbDataType.Integer,
                ValueNames.int_0,
                false
            );

            // GenFile and StyleEx take an empty string with the DB-null flag set, so they end up
            // as DB null unless a value is given.
            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_GenFile,
                EaDbDataType.String,
                ValueNames.empty_string,
                true
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_StyleEx,
                EaDbDataType.String,
                ValueNames.empty_string,
                true
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_pkg_Version,
                EaDbDataType.String,
                ValueNames.empty_string,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Scope,
                EaDbDataType.String,
                ValueNames.empty_string,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Effort,
                EaDbDataType.Integer,
                ValueNames.int_0,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Fontcolor,
                EaDbDataType.Integer,
                ValueNames.const_EapPackageConstDictIntNull,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_pkg_NIsControlled,
                EaDbDataType.Integer,
                ValueNames.empty_string,
                true
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Alias,
                EaDbDataType.String,
                ValueNames.const_varstring_40,
                true
            );

            // Type starts as const_ObjectTypePackage, the same value as its MappingTable default.
            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_Type,
                EaDbDataType.String,
                ValueNames.const_ObjectTypePackage,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_ModifiedDate,
                EaDbDataType.DateTime,
                ValueNames.DateValue,
                false
            );

            MappingTableInitialValues.Add(EaTable.t_object.ToInvariantString(),
                FieldNames.Ea_obj_CreatedDate,
                EaDbDataType.DateTime,
                ValueNames.DateValue,
                false
            );
        }

        /// <summary>
        /// Builds the lookup conditions used to find existing rows. t_package is always matched on
        /// the package's own GUID. t_object is matched on the parent-package GUID from the task's
        /// meta info, if one is set.
        /// </summary>
        protected override List<EaDbCondition> BuildConditions(TableWriterContext readParameter, string tableName)
        {
            var parentGuid = readParameter.WriteTask.MetaInfo.GetInfoTag(ValueNames.Info_ParentPackageGuid);
            // Example: with no Info_ParentPackageGuid tag, or an empty one, both conditions use
            // readParameter.Guids.Guid; with a tag value P, the t_object condition uses P and the
            // t_package condition still uses the own GUID.
            var condGuid = string.IsNullOrEmpty(parentGuid) ? readParameter.Guids.Guid : parentGuid;

            return new List<EaDbCondition>
            {
                new EaDbCondition
                {
                    Column       = FieldNames.Ea_pkg_PackageGuid,
                    Columntype   = EaDbDataType.String,
                    TableName    = EaTable.t_package.ToInvariantString(),
                    Value        = readParameter.Guids.Guid
                },
                new EaDbCondition
                {
                    Column       = FieldNames.Ea_pkg_PackageGuid,
                    Columntype   = EaDbDataType.String,
                    TableName    = EaTable.t_object.ToInvariantString(),
                    Value        = condGuid
                }

            };
        }

        /// <summary>
        /// Changes the mapped values in place before they are written: it fills the zero columns,
        /// turns GUID references into numeric ids, fills empty dates, and removes all t_object
        /// columns when the package has no owner.
        /// </summary>
        protected override void ApplyMappings(TableWriterContext readParameter, ColumnMapList columnsAndValues, bool updateExistingObject)
        {
            //
            //  All fields whose value must be restricted to Zero if undefined       
            //
            var PackageZeroValues = new List<string>
            {
                FieldNames.Ea_obj_Abstract,
                FieldNames.Ea_obj_IsRoot,
                FieldNames.Ea_obj_IsLeaf,
                FieldNames.Ea_obj_tagvalue,
                FieldNames.Ea_pkg_NIsProtected,
                FieldNames.Ea_pkg_NUseDTD,
                FieldNames.Ea_pkg_NExtendedStyle,
                FieldNames.Ea_pkg_NFlags
            };

            // GUID columns are added for both tables only when a new row is inserted; on update
            // the existing rows already carry them and are found through BuildConditions.
            if (!updateExistingObject)
            {
                AddGuidMapping(readParameter, columnsAndValues, EaTable.t_object.ToInvariantString(), FieldNames.Ea_pkg_PackageGuid);
                AddGuidMapping(readParameter, columnsAndValues, EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_PackageGuid);
            }

            foreach (ColumnMapItem column in columnsAndValues)
            {
                // For the zero columns, a value equal to NullValue (case ignored) becomes int_0,
                // and const_EaPackageConstDictIntNull becomes const_EapPackageConstDictIntNull;
                // any other value is kept.
                if(PackageZeroValues.Contains(column.ColumnName))
                {
                    if (column.Value.Equals(ValueNames.NullValue, StringComparison.OrdinalIgnoreCase))
                    {
                        column.Value = ValueNames.int_0;
                    }
                    else if(column.Value.Equals(ValueNames.const_EaPackageConstDictIntNull, StringComparison.OrdinalIgnoreCase))
                    {
                        column.Value = ValueNames.const_EapPackageConstDictIntNull;
                    }
                }

                // Only columns whose ReferenceName is ValueNames.Guid reach this branch. Since it
                // is an if/else-if, a Guid column never goes through the date check below.
                if (column.ReferenceName.Equals(ValueNames.Guid))
                {
                    if (column.TableName.Equals(EaTable.t_object.ToInvariantString()))
                    {
                        if (column.ColumnName.Equals(FieldNames.Ea_pkg_Package_ID))
                        {
                            // The column's current value, a GUID, is looked up in t_package and
                            // replaced by the package id; GetPackageId gets int_0 as its argument
                            // here, where PrepareInitialValues passes null.
                            ResolveValue p = SqlFactory.ResolveDbIdsForOwnerGuid(column.Value, EaTable.t_package);
                            column.Value = p.GetPackageId(ValueNames.int_0);
                        }
                        else if (column.ColumnName.Equals(FieldNames.Ea_obj_DiagramID))
                        {
                            // DiagramID is never resolved; the object row always gets 0 here.
                            column.Value = ValueNames.int_0;
                        }
                    }
                    else if (column.TableName.Equals(EaTable.t_package.ToInvariantString()) && column.ColumnName.Equals(FieldNames.Ea_pkg_ParentID))
                    {
                        // Parent darf auch Zero sein!
                        string strPguid = GetOwnerGuid(readParameter);
                        // With no owner GUID the parent id is 0, a top-level package; otherwise
                        // the column's own value is resolved to a package id.
                        if (string.IsNullOrEmpty(strPguid) )
                        {
                            column.Value = ValueNames.int_0;
                        }
                        else
                        {
                            ResolveValue p = SqlFactory.ResolveDbIdsForOwnerGuid(column.Value, EaTable.t_package);
                            column.Value = p.GetPackageId(ValueNames.int_0);
                        }
                    }
                }
                else if (column.ColumnName.Equals(FieldNames.Ea_obj_ModifiedDate) || column.ColumnName.Equals(FieldNames.Ea_obj_CreatedDate))
                {
                    // A null or empty date becomes DateValue; a date that is already set is kept.
                    if (string.IsNullOrEmpty(column.Value))
                    {
                        column.Value = ValueNames.DateValue;
                    }
                }
            }

            // A package without an owner gets no t_object row, so all object columns are removed
            // after the loop. PrepareMappings applies the same test and adds no Object_ID in that
            // case.
            if (string.IsNullOrEmpty(GetOwnerGuid(readParameter)))
            {
                columnsAndValues.RemoveAll(
                        c => c.TableName == EaTable.t_object.ToInvariantString());
            }
        }

        /// <summary>
        /// Reads the current maximum Package_ID from t_package and Object_ID from t_object, then
        /// marks them as initialised.
        /// </summary>
        protected override void InitializeMaxId()
        {
            MaxId = SqlFactory.GetMaxValue(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Package_ID);

            MaxObjectId = SqlFactory.GetMaxValue(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Object_ID);

            // The flag is set only after both maxima are read, so a failed query leaves the ids
            // marked as not initialised.
            IsMaxIdInitialized = true;
        }

        /// <summary>
        /// Adds generated id columns when the mapped values do not already contain them: Package_ID
        /// for t_package always, Object_ID for t_object only when the package has an owner.
        /// </summary>
        protected override void PrepareMappings(TableWriterContext readParameter, ColumnMapList columnsAndValues)
        {
            if(!columnsAndValues.ContainsMapItem(EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Package_ID))  
            {
                AddOracleMaxId(columnsAndValues, EaTable.t_package.ToInvariantString(), FieldNames.Ea_pkg_Package_ID);
            }

            // Uses the same owner test as ApplyMappings, so no Object_ID is added for a row whose
            // t_object columns are removed there.
            if (!string.IsNullOrEmpty(GetOwnerGuid(readParameter)) && !columnsAndValues.ContainsMapItem(EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Object_ID))
            {
                AddOracleMaxId(columnsAndValues, EaTable.t_object.ToInvariantString(), FieldNames.Ea_obj_Object_ID);
            }
        }

        /// <summary>
        /// Works out the package id to store in t_object.PDATA01 and puts it into the column list.
        /// </summary>
        protected override void PrepareInitialValues(TableWriterContext readParameter, ColumnMapList columnsAndValues)
        {
            string tempValue;
            // For the Oracle factory the id is MaxId as an invariant string; for any other factory
            // it is looked up from the intermediate object's GUID in t_package.
            if (SqlFactory is SqlOracleFactory)
            {
                tempValue = MaxId.ToInvariantString();
            }
            else
            {
                // GetPackageId gets null here, so an id that cannot be resolved leads to the empty
                // check below, and PDATA01 is left as it is.
                ResolveValue p = SqlFactory.ResolveDbIdsForOwnerGuid(readParameter.WriteTask.IntermediateObjectGuid.Id, EaTable.t_package);
                tempValue = p.GetPackageId(null);
            }

            // Example: if the lookup gives "42", PDATA01 is set to "42" as an Integer column,
            // added if missing and updated if present; if the result is empty, the list is
            // unchanged.
            if (!string.IsNullOrEmpty(tempValue))
            {
                var columnName = FieldNames.Ea_obj_PDATA01;
                if (!columnsAndValues.ContainsMapItem(EaTable.t_object.ToInvariantString(), columnName))
                {
                    // The added item uses type Integer and UseDbNullIfEmpty false, although the
                    // MappingTable entry for PDATA01 uses String.
                    columnsAndValues.Add
                    (
                        new ColumnMapItem
                        {
                            TableName = EaTable.t_object.ToInvariantString(),
                            ColumnName = columnName,
                            ColumnType = EaDbDataType.Integer,
                            UseDbNullIfEmpty = false,
                            Value = tempValue
                        }
                    );
                }
                else
                {
                    // When PDATA01 is already in the list, only its value is replaced, so its type
                    // and flags stay as they were mapped.
                    columnsAndValues.UpdateItemValue(EaTable.t_object.ToInvariantString(), columnName, tempValue);
                }
            }
        }
        /// <summary>
        /// Overload for columns without a default: DefaultValue is left at its initial value.
        /// </summary>
        private void AddMapping(string tableName, string columnName, EaDbDataType columnType, string referenceName, bool useDbNullIfEmpty)
        {
            MappingTable.Add(new ColumnMapItem
            {
                TableName = tableName,
                ColumnName = columnName,
                ColumnType = columnType,
                UseDbNullIfEmpty = useDbNullIfEmpty,
                ReferenceName = referenceName
            });
        }

        /// <summary>
        /// Same as the overload above, but with DefaultValue set to the given value.
        /// </summary>
        private void AddMapping(string tableName, string columnName, EaDbDataType columnType, string referenceName, bool useDbNullIfEmpty, string defaultValue)
        {
            MappingTable.Add(new ColumnMapItem
            {
                TableName = tableName,
                ColumnName = columnName,
                ColumnType = columnType,
                DefaultValue = defaultValue,
                UseDbNullIfEmpty = useDbNullIfEmpty,
                ReferenceName = referenceName
            });
        }
    }
}
