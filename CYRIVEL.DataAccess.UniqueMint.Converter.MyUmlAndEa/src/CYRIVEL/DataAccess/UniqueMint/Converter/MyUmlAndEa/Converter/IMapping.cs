/*
 * Declares a two-way conversion contract: each call receives a source intermediate object, an
 * output builder and a model reader, and yields intermediate elements.
 */
using System;
using System.Collections.Generic;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataAccess.UniqueMint.Contracts.ModelReaders;

namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa.Converter
{
    public interface IMapping
    {
        /// <summary>
        /// ConvertFrom and ConvertTo share one signature, so only the implementing class decides
        /// what each direction produces.
        /// </summary>
        IEnumerable<IIntermediateElement> ConvertFrom(IIntermediateObject inObject, IntermediateObjectBuilder outObject, IModelReader repository);
        IEnumerable<IIntermediateElement> ConvertTo(IIntermediateObject inObject, IntermediateObjectBuilder outObject, IModelReader repository);
    }
}
