/*
 * Converts intermediate objects into facade instances and back. At type initialization it compiles
 * one delegate that switches over AllUmlTypes and calls the constructor of the matching
 * implementation type. CreateFacadeObject reads the uml type from the intermediate object and
 * invokes that delegate, wrapping any failure in a FacadeElementException. The other members map
 * between types and meta info, unwrap a facade to its intermediate object, and fill in default
 * property values declared by PropertyBagItemAttribute across a facade interface hierarchy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Extensions;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Exceptions;
using CYRIVEL.DataAccess.UniqueMint.Facades;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.Factory;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.ICommonalities;
using NLog;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml.Internal
{
    internal sealed class IntermediateToMyUml : IIntermediateToFacade
    {
        // Properties
        private static readonly Logger _logger;

        /// <summary>
        /// Built once in the static constructor, so creating a facade costs a switch plus a
        /// constructor call with no reflection per call.
        /// </summary>
        private static readonly Func<AllUmlTypes, IIntermediateObject, IUniqueMintFactory, IModelObject> FastActivator;

        /// <summary>
        /// Builds the equivalent of "switch (type) { case X: return new Impl(obj, factory) as
        /// IModelObject; ... default: throw new Exception(); }". A uml type with no interface type,
        /// no implementation type or no (IIntermediateObject, IUniqueMintFactory) constructor gets
        /// no case, so it reaches the default branch.
        /// </summary>
        private static Func<AllUmlTypes, IIntermediateObject, IUniqueMintFactory, IModelObject> GetFastActivatorFunc(params AllUmlTypes[] umlTypes)
        {
            var aultType = Expression.Parameter(typeof(AllUmlTypes), "type");
            
            var io = Expression.Parameter(typeof(IIntermediateObject), "obj");
            var factory = Expression.Parameter(typeof(IUniqueMintFactory), "factory");
            var retType = typeof(IModelObject);

            var allUmlTypesVsCreator = from umlType in umlTypes
                                       let facadeInterfaceType = MyUmlTypeCalculator.GetMyUmlInterfaceType(umlType)
                                       where facadeInterfaceType != null
                                       let facadeImplementationType = MyUmlTypeCalculator.GetMyUmlImplementationType(facadeInterfaceType)
                                       where facadeImplementationType != null

                                       let ctor = facadeImplementationType.GetConstructor(new[] { typeof(IIntermediateObject), typeof(IUniqueMintFactory) })
                                       where ctor != null

                                       select Expression.SwitchCase(Expression.TypeAs(Expression.New(ctor, io, factory), retType), Expression.Constant(umlType));

            // The default block throws. Default(retType) after the throw only gives the block the
            // IModelObject type the switch requires. With no comparison method given, cases match
            // by enum equality.
            var switchExpression = Expression.Switch(retType, aultType,
                                          Expression.Block(retType, Expression.Throw(Expression.New(typeof(Exception).GetConstructor(Type.EmptyTypes))), Expression.Default(retType)), // default body
                                          null, allUmlTypesVsCreator.Where(s => s != null).ToArray());

            var switchLambda = Expression.Lambda<Func<AllUmlTypes, IIntermediateObject, IUniqueMintFactory, IModelObject>>(Expression.Block(retType,
                                                                                                                       switchExpression),
                                                                                                                aultType,
                                                                                                                io,
                                                                                                                factory );

            // Compiling is the costly step and happens once, during static initialization.
            return switchLambda.Compile();
        }

        static IntermediateToMyUml()
        {
            _logger = LogManager.GetCurrentClassLogger();
            // Offers every declared enum value; the query filters out those that cannot be
            // constructed.
            FastActivator = GetFastActivatorFunc(Enum.GetValues(typeof(AllUmlTypes)).OfType<AllUmlTypes>().ToArray());
        }


        //Methods
        /// <exception cref="ArgumentNullException"><c>factory</c> is <c>null</c>.</exception>
        /// <exception cref="ArgumentNullException"><c>intermediateObject</c> is <c>null</c>.</exception>
        /// <exception cref="ArgumentException"><c>factory</c> is not a unique mint factory .</exception>
        /// <exception cref="FacadeElementException"><c>Facade was not able to create a wrapper</c>.</exception>
        public IModelObject CreateFacadeObject(IIntermediateObject intermediateObject, IFactory factory)
        {
            if (factory == null)
            {
                throw new ArgumentNullException(nameof(factory));
            }

            if (intermediateObject == null)
            {
                throw new ArgumentNullException(nameof(intermediateObject));
            }

            
            // Other IFactory implementations are rejected because the compiled constructors
            // require an IUniqueMintFactory.
            if (!(factory is IUniqueMintFactory uniqueMintFactory))
            {
                throw new ArgumentException("factory is not a unique mint factory");
            }

            // Every exception in this block, including the FacadeElementException thrown for
            // INVALID and the plain Exception from the switch default, is rethrown as a new
            // FacadeElementException with the original as inner exception.
            try
            {
                var umlType = intermediateObject.GetUmlType();
                if (umlType == AllUmlTypes.INVALID)
                {
                    throw new FacadeElementException("Facade was not able to identify the specific object type", intermediateObject.Identifier, intermediateObject.MetaInfo);
                }

                return FastActivator(umlType, intermediateObject, uniqueMintFactory);
            }
            catch (Exception originalException)
            {
                throw new FacadeElementException("Facade was not able to map the Interface to its implementation", intermediateObject.Identifier, intermediateObject.MetaInfo, originalException);
            }
        }

        public Type GetFacadeImplementationType(IModelObject modelObject)
        {
            return MyUmlTypeCalculator.GetMyUmlInstanceType(modelObject);
        }

        /// <exception cref="ArgumentNullException"><c>intermediateObject</c> is <c>null</c>.</exception>
        public Type GetFacadeInterfaceType(IIntermediateObject intermediateObject)
        {
            if (intermediateObject == null)
            {
                throw new ArgumentNullException(nameof(intermediateObject));
            }

            // An INVALID uml type is passed to the calculator unchanged; no check is made here.
            return MyUmlTypeCalculator.GetMyUmlInterfaceType(intermediateObject.GetUmlType());
        }

        /// <exception cref="ArgumentNullException"><c>modelObject</c> is <c>null</c>.</exception>
        /// <exception cref="ElementNotResolvedException"><c>modelObject</c> is not of type <see cref="FacadeElementBase"/>.</exception>
        public IIntermediateObject GetIntermediateObject(IModelObject modelObject)
        {
            if (modelObject == null)
            {
                throw new ArgumentNullException(nameof(modelObject));
            }

            var facadeElementBase = modelObject as FacadeElementBase;
            // Only FacadeElementBase instances hold an intermediate object. Others raise
            // ElementNotResolvedException with an empty MetaInfo, because no meta info is
            // available for them.
            if (!(modelObject is FacadeElementBase))
            {
                throw new ElementNotResolvedException(Identifier.Create(modelObject.Guid), new MetaInfo(), typeof(FacadeElementBase));
            }

            return facadeElementBase.InternalIntermediateObject;
        }

        public MetaInfo GetMetaInfoFromType<T>()
        {
            return GetMetaInfoFromType(typeof(T));
        }

        public MetaInfo GetMetaInfoFromType(Type type)
        {
            var metaInfoBuilder = new MetaInfoBuilder();

            var calculatedType = MyUmlTypeCalculator.GetMyUmlType(type);
            // An unknown type is only logged; the returned meta info still carries INVALID.
            if (calculatedType == AllUmlTypes.INVALID)
            {
                _logger.Warn("Could not determine UmlType for type {0}", type.Name);
            }

            metaInfoBuilder.SetUmlType(calculatedType);

            return metaInfoBuilder.ToMetaInfo();
        }

        /// <summary>
        /// Walks myUmlType and its interfaces breadth first. Type.GetProperties on an interface
        /// returns only the properties it declares itself, so inherited interfaces must be visited
        /// to reach their attributes.
        /// </summary>
        public IIntermediateObject ProvideDefaultProperties(IIntermediateObject intermediateObject, Type myUmlType)
        {
            // Provide default values
            var ioBuilder = intermediateObject.ToBuilder();

            // Type.GetInterfaces returns the whole inherited set, so the same interface is queued
            // more than once; this set ensures each type is processed only once.
            var bootstrapped = new HashSet<Type>();
            var queue = new Queue<Type>();
            queue.Enqueue(myUmlType);
            while (queue.Count > 0)
            {
                var type = queue.Dequeue();

                if (!bootstrapped.Contains(type))
                {
                    // Add full interface hierarchy
                    foreach (var implementedInterface in type.GetInterfaces())
                    {
                        queue.Enqueue(implementedInterface);
                    }

                    // Add all PropertyBagItems
                    foreach (var propertyInfo in type.GetProperties())
                    {
                        foreach (var customAttribute in propertyInfo.GetCustomAttributes(true))
                        {
                            var myUmlProp = customAttribute as PropertyBagItemAttribute;
                            if (myUmlProp != null)
                            {
                                var attrKey = myUmlProp.Key;
                                var attrNamespace = myUmlProp.Namespace;
                                var attrDefault = myUmlProp.Default;

                                // Only missing properties (the Empty value) get a default.
                                if (ioBuilder.GetProperty(attrKey, attrNamespace) == IntermediateProperty.Empty)
                                {
                                    ioBuilder.AddOrUpdateProperty(attrKey, attrNamespace, attrDefault);
                                }
                            }
                        }
                    }
                    bootstrapped.Add(type);
                }
            }

            // The builder collects every default and is turned back into an object once, after the
            // walk ends.
            intermediateObject = ioBuilder.ToIntermediateObject();

            //  Hard coded default for ignored by ea
            if (intermediateObject.GetUmlType() == AllUmlTypes.TYPE_IGNORED_BY_EA)
            {
                intermediateObject = intermediateObject.AddOrUpdateProperty("IsHidden", "MyUmlExt", "false");
                intermediateObject = intermediateObject.AddOrUpdateTag("EA Specifics 1.0::Path", string.Empty);
            }

            return intermediateObject;
        }
    }
}
