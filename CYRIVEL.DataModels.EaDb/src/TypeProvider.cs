/*
 * Converts table and type names read from an EA database into the EaTable and AllEaTypes enums,
 * and throws TypeProviderException when a string can't be mapped. GetEaTable and GetEaType parse
 * enum member names directly through two thread-safe caches. CalculateEaType first resolves the
 * table name, then either picks a fixed type for that table or, for connector and object rows,
 * builds lookup keys from the row's columns and searches two fixed dictionaries. The caches are
 * static and shared by all callers, fill on the first successful parse of each string, and are
 * never cleared, so no setup call is needed before use.
 */
namespace CYRIVEL.DataModels.EaDb
{
  using System;
  using System.Collections.Concurrent;
  using System.Collections.Generic;

  using App.Strings;

  using Exceptions;

  /// <summary>
  /// A static class which provides types enums from <see cref="string"/> representations for database tables and types which only exists in EA on the fly.
  /// </summary>
  public static class TypeProvider
  {
    /// <summary>
    /// Maps combined connector keys, built in CalculateEaType from connectorType, subType and
    /// stereotype, to a type. Several keys share one value (two keys each give Aggregation, for
    /// example), so the map is many-to-one. Keys must be distinct: the collection initializer calls
    /// Add, and a repeated key throws while the static fields initialize, which leaves the whole
    /// class unusable.
    /// </summary>
    private static readonly IDictionary<string, AllEaTypes> eaConnectorTypeFromDb = new Dictionary<string, AllEaTypes>
    {
      { StringTable.GetString15(),  AllEaTypes.Abstraction           },
      { StringTable.GetString16(),  AllEaTypes.Aggregation           },
      { StringTable.GetString17(),  AllEaTypes.Aggregation           },
      { StringTable.GetString18(),  AllEaTypes.Composition           },
      { StringTable.GetString19(),  AllEaTypes.Assembly              },
      { StringTable.GetString20(),  AllEaTypes.Association           },
      { StringTable.GetString21(),  AllEaTypes.Association           },
      { StringTable.GetString22(),  AllEaTypes.CommunicationPath     },
      { StringTable.GetString23(),  AllEaTypes.Connector             },
      { StringTable.GetString24(),  AllEaTypes.Connector             },
      { StringTable.GetString25(),  AllEaTypes.Delegate              },
      { StringTable.GetString26(),  AllEaTypes.Dependency            },
      { StringTable.GetString27(),  AllEaTypes.Deployment            },
      { StringTable.GetString28(),  AllEaTypes.Extension             },
      { StringTable.GetString29(),  AllEaTypes.Generalization        },
      { StringTable.GetString30(),  AllEaTypes.InformationFlow       },
      { StringTable.GetString31(),  AllEaTypes.Instantiation         },
      { StringTable.GetString32(),  AllEaTypes.InterruptFlow         },
      { StringTable.GetString33(),  AllEaTypes.ControlFlow           },
      { StringTable.GetString34(),  AllEaTypes.Manifest              },
      { StringTable.GetString35(),  AllEaTypes.Nesting               },
      { StringTable.GetString36(),  AllEaTypes.NoteLink              },
      { StringTable.GetString37(),  AllEaTypes.ObjectFlow            },
      { StringTable.GetString38(),  AllEaTypes.PackageImport         },
      { StringTable.GetString39(),  AllEaTypes.PackageImport         },
      { StringTable.GetString40(),  AllEaTypes.PackageMerge          },
      { StringTable.GetString41(),  AllEaTypes.Realisation           },
      { StringTable.GetString42(),  AllEaTypes.Sequence              },
      { StringTable.GetString43(),  AllEaTypes.StateFlow             },
      { StringTable.GetString44(),  AllEaTypes.Substitution          },
      { StringTable.GetString45(),  AllEaTypes.TemplateBinding       },
      { StringTable.GetString46(),  AllEaTypes.Usage                 },
      { StringTable.GetString47(),  AllEaTypes.UseCaseLink           },
      { StringTable.GetString48(),  AllEaTypes.Extends               },
      { StringTable.GetString49(),  AllEaTypes.Includes              }
    };

    /// <summary>
    /// Uses the same scheme for t_object rows, keyed by strings that combine objectType, ntype and
    /// stereotype; many keys collapse onto one value, such as the seven that give StateMachine. A
    /// key must match the text that CalculateEaType's formats produce exactly, because the default
    /// string comparer for Dictionary is ordinal and case-sensitive.
    /// </summary>
    private static readonly IDictionary<string, AllEaTypes> eaObjectTypeFromDb = new Dictionary<string, AllEaTypes>
    {
      { StringTable.GetString50(),  AllEaTypes.Association},
      { StringTable.GetString51(),  AllEaTypes.Class},
      { StringTable.GetString52(),  AllEaTypes.Interface},
      { StringTable.GetString53(),  AllEaTypes.Component},
      { StringTable.GetString54(),  AllEaTypes.DataStore},
      { StringTable.GetString55(),  AllEaTypes.Object},
      { StringTable.GetString56(),  AllEaTypes.DataType},
      { StringTable.GetString57(),  AllEaTypes.PrimitiveType},
      { StringTable.GetString58(),  AllEaTypes.Enumeration},
      { StringTable.GetString59(),  AllEaTypes.Enumeration},
      { StringTable.GetString60(),  AllEaTypes.Enumeration},
      { StringTable.GetString61(),  AllEaTypes.ValueType},
      { StringTable.GetString62(),  AllEaTypes.Signal},
      { StringTable.GetString63(),  AllEaTypes.Port},
      { StringTable.GetString64(),  AllEaTypes.Part},
      { StringTable.GetString65(),  AllEaTypes.ProvidedInterface},
      { StringTable.GetString66(),  AllEaTypes.RequiredInterface},
      { StringTable.GetString67(),  AllEaTypes.Requirement},
      { StringTable.GetString68(),  AllEaTypes.Change},
      { StringTable.GetString69(),  AllEaTypes.Defect},
      { StringTable.GetString70(),  AllEaTypes.Issue},
      { StringTable.GetString71(),  AllEaTypes.Feature},
      { StringTable.GetString72(),  AllEaTypes.Risk},
      { StringTable.GetString73(),  AllEaTypes.Task},
      { StringTable.GetString74(),  AllEaTypes.Test},
      { StringTable.GetString75(),  AllEaTypes.Entity},
      { StringTable.GetString76(),  AllEaTypes.Class},
      { StringTable.GetString77(),  AllEaTypes.Class},
      { StringTable.GetString78(),  AllEaTypes.Class},
      { StringTable.GetString79(),  AllEaTypes.GUIElement},
      { StringTable.GetString80(),  AllEaTypes.Screen},
      { StringTable.GetString81(),  AllEaTypes.UMLDiagram},
      { StringTable.GetString82(),  AllEaTypes.Text},
      { StringTable.GetString83(),  AllEaTypes.DiagramFrame},
      { StringTable.GetString84(),  AllEaTypes.InformationItem},
      { StringTable.GetString85(),  AllEaTypes.Boundary},
      { StringTable.GetString86(),  AllEaTypes.Note},
      { StringTable.GetString87(),  AllEaTypes.Constraint},
      { StringTable.GetString88(),  AllEaTypes.Artifact},
      { StringTable.GetString89(),  AllEaTypes.Artifact},
      { StringTable.GetString90(),  AllEaTypes.Actor},
      { StringTable.GetString91(),  AllEaTypes.Collaboration},
      { StringTable.GetString92(),  AllEaTypes.CollaborationOccurrence},
      { StringTable.GetString93(),  AllEaTypes.UseCase},
      { StringTable.GetString94(),  AllEaTypes.Node},
      { StringTable.GetString95(),  AllEaTypes.Device},
      { StringTable.GetString96(),  AllEaTypes.ExecutionEnvironment},
      { StringTable.GetString97(),  AllEaTypes.DeploymentSpecification},
      { StringTable.GetString98(),  AllEaTypes.State},
      { StringTable.GetString99(),  AllEaTypes.Initial},
      { StringTable.GetString100(), AllEaTypes.FinalState},
      { StringTable.GetString101(), AllEaTypes.ShallowHistory},
      { StringTable.GetString102(), AllEaTypes.Synchronization},
      { StringTable.GetString103(), AllEaTypes.Junction},
      { StringTable.GetString104(), AllEaTypes.Choice},
      { StringTable.GetString105(), AllEaTypes.Terminate},
      { StringTable.GetString106(), AllEaTypes.EntryPoint},
      { StringTable.GetString107(), AllEaTypes.EntryPoint},
      { StringTable.GetString108(), AllEaTypes.EntryPoint},
      { StringTable.GetString109(), AllEaTypes.ExitPoint},
      { StringTable.GetString110(), AllEaTypes.ExitPoint},
      { StringTable.GetString111(), AllEaTypes.ExitPoint},
      { StringTable.GetString112(), AllEaTypes.DeepHistory},
      { StringTable.GetString113(), AllEaTypes.StateNode},
      { StringTable.GetString114(), AllEaTypes.StateMachine},
      { StringTable.GetString115(), AllEaTypes.StateMachine},
      { StringTable.GetString116(), AllEaTypes.StateMachine},
      { StringTable.GetString117(), AllEaTypes.StateMachine},
      { StringTable.GetString118(), AllEaTypes.StateMachine},
      { StringTable.GetString119(), AllEaTypes.StateMachine},
      { StringTable.GetString120(), AllEaTypes.StateMachine},
      { StringTable.GetString121(), AllEaTypes.Trigger},
      { StringTable.GetString122(), AllEaTypes.Synchronization},
      { StringTable.GetString123(), AllEaTypes.Synchronization},
      { StringTable.GetString124(), AllEaTypes.Region},
      { StringTable.GetString125(), AllEaTypes.Action},
      { StringTable.GetString126(), AllEaTypes.ActionPin},
      { StringTable.GetString127(), AllEaTypes.ObjectNode},
      { StringTable.GetString128(), AllEaTypes.SequenceNode},
      { StringTable.GetString129(), AllEaTypes.Activity},
      { StringTable.GetString130(), AllEaTypes.ActivityParameter},
      { StringTable.GetString131(), AllEaTypes.ActivityPartition},
      { StringTable.GetString132(), AllEaTypes.ConditionalNode},
      { StringTable.GetString133(), AllEaTypes.CentralBufferNode},
      { StringTable.GetString134(), AllEaTypes.Decision},
      { StringTable.GetString135(), AllEaTypes.Event},
      { StringTable.GetString136(), AllEaTypes.Event},
      { StringTable.GetString137(), AllEaTypes.Event},
      { StringTable.GetString138(), AllEaTypes.Event},
      { StringTable.GetString139(), AllEaTypes.ExceptionHandler},
      { StringTable.GetString140(), AllEaTypes.ExpansionRegion},
      { StringTable.GetString141(), AllEaTypes.InterruptibleActivityRegion},
      { StringTable.GetString142(), AllEaTypes.MergeNode},
      { StringTable.GetString143(), AllEaTypes.LoopNode},
      { StringTable.GetString144(), AllEaTypes.ObjectNode},
      { StringTable.GetString145(), AllEaTypes.ActivityInitial},
      { StringTable.GetString146(), AllEaTypes.ActivityFinal},
      { StringTable.GetString147(), AllEaTypes.FlowFinal},
      { StringTable.GetString148(), AllEaTypes.StructuredActivityNode},
      { StringTable.GetString149(), AllEaTypes.Gate},
      { StringTable.GetString150(), AllEaTypes.MessageEndpoint},
      { StringTable.GetString151(), AllEaTypes.InteractionState},
      { StringTable.GetString152(), AllEaTypes.InteractionState},
      { StringTable.GetString153(), AllEaTypes.Interaction},
      { StringTable.GetString154(), AllEaTypes.InteractionOccurrence},
      { StringTable.GetString155(), AllEaTypes.InteractionFragment},
      { StringTable.GetString156(), AllEaTypes.TimeLine},
      { StringTable.GetString157(), AllEaTypes.TimeLine},
      { StringTable.GetString158(), AllEaTypes.TimeLine},
      { StringTable.GetString159(), AllEaTypes.SequenceLifeLine},
      { StringTable.GetString160(), AllEaTypes.SequenceLifeLine},
      { StringTable.GetString161(), AllEaTypes.ConstraintProperty},
      { StringTable.GetString162(), AllEaTypes.Block},
      { StringTable.GetString163(), AllEaTypes.Block},
      { StringTable.GetString164(), AllEaTypes.ConstraintProperty},
      { StringTable.GetString165(), AllEaTypes.ConstraintBlock},
      { StringTable.GetString166(), AllEaTypes.FlowProperty},
      { StringTable.GetString167(), AllEaTypes.Property},
      { StringTable.GetString168(), AllEaTypes.TestCut},
      { StringTable.GetString169(), AllEaTypes.TestSet},
      { StringTable.GetString170(), AllEaTypes.TestSuite},
      { StringTable.GetString171(), AllEaTypes.ExpansionNode},
      { StringTable.GetString172(), AllEaTypes.ProxyConnector}
    };

    /// <summary>
    /// Caches enum-name strings already parsed to AllEaTypes; ConcurrentDictionary lets several
    /// threads read and add without a lock. Only successful parses are stored, entries are never
    /// removed, and null keys are not allowed, so a null string makes TryGetValue throw
    /// ArgumentNullException.
    /// </summary>
    private static ConcurrentDictionary<string, AllEaTypes> _eaTypeDict = new ConcurrentDictionary<string, AllEaTypes>();
    /// <summary>
    /// Counterpart cache for table names parsed to EaTable, filled by GetEaTable and
    /// CalculateEaType through the EaTable overload below.
    /// </summary>
    private static ConcurrentDictionary<string, EaTable> _eaTableDict = new ConcurrentDictionary<string, EaTable>();

    /// <summary>
    /// Tries to parse <paramref name="stringToParse"/> to <see cref="AllEaTypes"/> and add it, or get it from the <see cref="_eaTypeDict"/> if it already exists.
    /// </summary>
    /// <param name="stringToParse">the string to parse.</param>
    /// <param name="result">Returns the <see cref="AllEaTypes"/> if found.</param>
    /// <returns>Returns true if successfully found or parsed.</returns>
    private static bool TryGetOrAddStringToAllEaTypes(string stringToParse, out AllEaTypes result)
    {
      // Starts true so that a cache hit returns true without calling the parser; only a miss
      // overwrites it with the parse result.
      var foundIt = true;

      // A string seen before comes straight from the cache. This method and its EaTable overload
      // share one name; the compiler picks between them by the type of the out argument.
      if (!_eaTypeDict.TryGetValue(stringToParse, out result))
      {
        // Enum.TryParse is called without ignoreCase, so matching is case-sensitive and a name
        // that differs only in case fails. On failure, result is set to the enum's default value.
        foundIt = Enum.TryParse(stringToParse, out result);
        if (foundIt)
        {
          // TryAdd returns false when another thread stored the same key first; that value is the
          // same, so the result is ignored. Failed strings are not cached and are parsed again on
          // every call.
          _eaTypeDict.TryAdd(stringToParse, result);
        }
      }

      // True means result holds a value from the cache or the parser; false leaves result at its
      // default, and the caller decides how to react.
      return foundIt;
    }

    /// <summary>
    /// Tries to parse <paramref name="stringToParse"/> to <see cref="EaTable"/> and add it, or get it from the <see cref="_eaTableDict"/> if it already exists.
    /// </summary>
    /// <param name="stringToParse">the string to parse.</param>
    /// <param name="result">Returns the <see cref="EaTable"/> if found.</param>
    /// <returns>Returns true if successfully found or parsed.</returns>
    private static bool TryGetOrAddStringToAllEaTypes(string stringToParse, out EaTable result)
    {
      // Applies the same cache-then-parse logic as the AllEaTypes overload to _eaTableDict. A
      // first call with t_element parses and stores EaTable.t_element, and a second call with the
      // same string is a cache hit.
      var foundIt = true;

      if (!_eaTableDict.TryGetValue(stringToParse, out result))
      {
        foundIt = Enum.TryParse(stringToParse, out result);
        if (foundIt)
        {
          _eaTableDict.TryAdd(stringToParse, result);
        }
      }

      return foundIt;
    }

    /// <summary>
    /// Returns the <see cref="EaTable"/> as enum instance from a <see cref="string"/> representation.
    /// </summary>
    /// <param name="tableString">
    /// The <see cref="EaTable"/> as <see cref="string"/> representation.
    /// <example><c>t_element</c></example>
    /// </param>
    /// <returns>
    /// The <see cref="EaTable"/> instance from the enum.
    /// <example><c>EaTable.t_element</c></example>
    /// </returns>
    /// <exception cref="TypeProviderException">If input is null or if input is not found in the enum list.</exception>
    public static EaTable GetEaTable(string tableString)
    {
      // The None start value is never returned: every path either overwrites it through the out
      // parameter or throws.
      var eaTable = EaTable.None;
      // Null or empty input is rejected before the cache is consulted, so the ConcurrentDictionary
      // never receives a null key from this method.
      if (!string.IsNullOrEmpty(tableString))
      {
        if (!TryGetOrAddStringToAllEaTypes(tableString, out eaTable))
        {
          // Places the unrecognised string between two fixed message fragments, so the caller can
          // see which table name failed.
          throw new TypeProviderException(StringTable.GetString0() + tableString + StringTable.GetString1());
        }
      }
      else
      {
        throw new TypeProviderException(StringTable.GetString2());
      }

      return eaTable;
    }

    /// <summary>
    /// Returns the <see cref="AllEaTypes"/> as enum instance from a <see cref="string"/> representation.
    /// Caches the enum instance for the next use.
    /// </summary>
    /// <param name="eaTypeString">
    /// The <see cref="AllEaTypes"/> as <see cref="string"/> representation.
    /// <example>Example type: <c>Class</c></example>
    /// </param>
    /// <returns>
    /// The <see cref="AllEaTypes"/> instance from the enum.
    /// <example>Examples: <c>AllEaTypes.Class</c> <c>AllEaTypes.Connector</c></example>
    /// </returns>
    /// <exception cref="TypeProviderException">Throws if no EA type was found for type string.</exception>
    public static AllEaTypes GetEaType(string eaTypeString)
    {
      // Overwritten through the out argument on success; on any failure the method throws instead
      // of returning None.
      var eaType = AllEaTypes.None;

      // Checked first because the cache lookup would throw ArgumentNullException on null rather
      // than a TypeProviderException.
      if (string.IsNullOrEmpty(eaTypeString))
      {
        throw new TypeProviderException(StringTable.GetString3());
      }
      else if (TryGetOrAddStringToAllEaTypes(eaTypeString, out eaType))
      {
        // OK
      }
      else
      {
        // Reached when the string is neither cached nor an AllEaTypes member name. For example,
        // Class returns AllEaTypes.Class and is cached, while class fails because parsing is
        // case-sensitive. The database key maps used by CalculateEaType play no part here.
        throw new TypeProviderException(StringTable.GetString4() + eaTypeString + StringTable.GetString1());
      }

      return eaType;
    }

    /// <summary>
    /// Returns the <see cref="AllEaTypes"/> as enum instance by calculating it from combined type strings of all provided attributes.
    /// </summary>
    /// <param name="eaTableString">
    /// The <see cref="EaTable"/> as <see cref="string"/> representation.
    /// <example><c>t_connectortype</c></example>
    /// </param>
    /// <param name="stereotype">
    /// The <see cref="EaObject"/> <c>stereotype</c> attribute.
    /// </param>
    /// <param name="subType">
    /// The <see cref="EaObject"/> <c>Subtype</c> attribute of an <see cref="EaConnector"/>.
    /// </param>
    /// <param name="connectorType">
    /// The <see cref="EaObject"/> connector type attribute.
    /// </param>
    /// <param name="isConnectorEnd">
    /// The "<see cref="EaObject"/> attribute.
    /// </param>
    /// <param name="ntype">
    /// The "<see cref="EaObject"/> <c>nType</c> attribute.
    /// </param>
    /// <param name="objectType">
    /// The "<see cref="EaObject"/> <c>ObjectType</c> attribute.
    /// </param>
    /// <returns>
    /// The <see cref="AllEaTypes"/> instance from the enum.
    /// Example: <c>AllEaTypes.Activity</c>
    /// </returns>
    /// <exception cref="TypeProviderException">Throws if mentioned combination is not supported.</exception>
    public static AllEaTypes CalculateEaType(string eaTableString, string stereotype = "", string subType = "", string connectorType = "", string isConnectorEnd = "", string ntype = "", string objectType = "")
    {
      // Every exception raised inside the try is rewrapped as TypeProviderException by the catch
      // below. This includes NotImplementedException from the default case, KeyNotFoundException
      // from the last-resort lookups, and ArgumentNullException from a null table name.
      try
      {
        EaTable eaTable;
        // The bool result is ignored: if the name is unknown, eaTable holds default(EaTable) and
        // the switch goes on with that value. A value that matches no case reaches the default
        // branch and throws.
        TryGetOrAddStringToAllEaTypes(eaTableString, out eaTable);

        var type = AllEaTypes.None;
        string combinedTypeString;

        switch (eaTable)
        {
          case EaTable.t_attribute:
            type = AllEaTypes.Attribute;
            break;
          case EaTable.t_attributetag:
            type = AllEaTypes.AttributeTag;
            break;
          case EaTable.t_attributeconstraints:
            type = AllEaTypes.AttributeConstraint;
            break;
          case EaTable.t_connector:
            // Any non-empty isConnectorEnd, whatever its text, marks the row as a connector end
            // and skips all key lookups; the parameter defaults to empty, so omitting it takes the
            // lookup path.
            if (!string.IsNullOrEmpty(isConnectorEnd))
            {
              type = AllEaTypes.ConnectorEnd;
            }
            else
            {
              // Connector keys are tried from most to least specific: (connectorType, subType,
              // stereotype), then (connectorType, stereotype), then (connectorType, subType), then
              // connectorType alone, and the first key found wins. Each step uses its own format
              // string, so the key text depends on those formats as well as on the argument
              // values.
              combinedTypeString = string.Format(StringTable.GetString5(), connectorType, subType, stereotype);
              if (eaConnectorTypeFromDb.ContainsKey(combinedTypeString))
              {
                type = eaConnectorTypeFromDb[combinedTypeString];
              }
              else
              {
                // Reached when the three-part key is absent; subType is dropped so that an entry
                // keyed on connector type and stereotype can still match whatever the subtype is.
                combinedTypeString = string.Format(StringTable.GetString6(), connectorType, stereotype);
                if (eaConnectorTypeFromDb.ContainsKey(combinedTypeString))
                {
                  type = eaConnectorTypeFromDb[combinedTypeString];
                }
                else
                {
                  // Drops stereotype instead, so an entry keyed on connector type and subtype
                  // matches any stereotype.
                  combinedTypeString = string.Format(StringTable.GetString7(), connectorType, subType);
                  if (eaConnectorTypeFromDb.ContainsKey(combinedTypeString))
                  {
                    type = eaConnectorTypeFromDb[combinedTypeString];
                  }
                  else
                  {
                    combinedTypeString = string.Format(StringTable.GetString8(), connectorType);
                    // The last step uses the indexer rather than ContainsKey, so a connectorType
                    // with no entry throws KeyNotFoundException, which the catch turns into
                    // TypeProviderException.
                    type = eaConnectorTypeFromDb[combinedTypeString];
                  }
                }
              }
            }

            break;
          case EaTable.t_connectortag:
            type = AllEaTypes.ConnectorTag;
            break;
          case EaTable.t_connectorconstraint:
            type = AllEaTypes.ConnectorConstraint;
            break;
          case EaTable.t_diagram:
            type = AllEaTypes.Diagram;
            break;
          case EaTable.t_diagramlinks:
            type = AllEaTypes.DiagramLink;
            break;
          case EaTable.t_diagramobjects:
            type = AllEaTypes.DiagramObject;
            break;
          case EaTable.t_object:
            // t_object rows follow the same four-step narrowing as connectors, with objectType in
            // place of connectorType and ntype in place of subType: (objectType, ntype,
            // stereotype), (objectType, stereotype), (objectType, ntype), then objectType alone.
            // string.Format writes null arguments as empty text, so null and empty columns give
            // identical keys.
            combinedTypeString = string.Format(StringTable.GetString9(), objectType, ntype, stereotype);
            if (eaObjectTypeFromDb.ContainsKey(combinedTypeString))
            {
              type = eaObjectTypeFromDb[combinedTypeString];
            }
            else
            {
              // Drops ntype, so an entry keyed on object type and stereotype matches any ntype.
              combinedTypeString = string.Format(StringTable.GetString10(), objectType, stereotype);
              if (eaObjectTypeFromDb.ContainsKey(combinedTypeString))
              {
                type = eaObjectTypeFromDb[combinedTypeString];
              }
              else
              {
                // Drops stereotype, so an entry keyed on object type and ntype matches any
                // stereotype.
                combinedTypeString = string.Format(StringTable.GetString11(), objectType, ntype);
                if (eaObjectTypeFromDb.ContainsKey(combinedTypeString))
                {
                  type = eaObjectTypeFromDb[combinedTypeString];
                }
                else
                {
                  combinedTypeString = string.Format(StringTable.GetString12(), objectType);
                  // An objectType with no entry throws KeyNotFoundException here; the catch wraps
                  // it with all seven inputs in the message.
                  type = eaObjectTypeFromDb[combinedTypeString];
                }
              }
            }

            break;
          case EaTable.t_objectconstraint:
            type = AllEaTypes.Constraint;
            break;
          case EaTable.t_objectproperties:
            type = AllEaTypes.ElementTag;
            break;
          case EaTable.t_operation:
            type = AllEaTypes.Method;
            break;
          case EaTable.t_operationtag:
            type = AllEaTypes.MethodTag;
            break;
          // Both t_operationposts and t_operationpres rows give MethodConstraint, so the result
          // alone doesn't tell which of the two tables a row came from.
          case EaTable.t_operationposts:
          case EaTable.t_operationpres:
            type = AllEaTypes.MethodConstraint;
            break;
          case EaTable.t_operationparams:
            type = AllEaTypes.Parameter;
            break;
          case EaTable.t_package:
            type = AllEaTypes.Package;
            break;
          case EaTable.t_taggedvalue:
            type = AllEaTypes.TaggedValue;
            break;
          case EaTable.t_stereotypes:
            type = AllEaTypes.Stereotype;
            break;
          case EaTable.t_objectfiles:
            // t_objectfiles rows are reported as Artifact, the same value that two object keys in
            // eaObjectTypeFromDb map to.
            type = AllEaTypes.Artifact;
            break;
          default:
            // Tables without a case end here, as does a failed parse whose default value matches
            // no case. The message formats every input so the unsupported combination is visible,
            // and the catch below wraps it again.
            throw new NotImplementedException(string.Format(StringTable.GetString13(), eaTableString, stereotype, subType, connectorType, isConnectorEnd, ntype, objectType));
        }

        return type;
      }
      catch (Exception e)
      {
        // Catches everything raised in the try, so failures there reach callers as
        // TypeProviderException carrying all seven inputs. The original exception is kept as
        // InnerException, which shows whether a missing key, an unlisted table or a null name
        // caused it.
        throw new TypeProviderException(string.Format(StringTable.GetString14(), eaTableString, stereotype, subType, connectorType, isConnectorEnd, ntype, objectType), e);
      }
    }
  }
}
