/*
 * Runs a LemonTree comparison for a diff request. The request's direction picks the repository and
 * the original and changed snapshots from either the EA wrapper or the Codebeamer wrapper. These
 * are paired with source aliases and sent, with a package filter, to the current comparer. The
 * comparer's integer result is returned unchanged.
 */
using System.Collections.Generic;
using CYRIVEL.Apps.Codebeamer.EaAddin.Messaging.Grpc;
using CYRIVEL.DataAccess.UniqueMint.Converter.CodeBeamer;
using CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa;
using CYRIVEL.DataAccess.UniqueMint.Facade.MyUml;
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using NLog;

namespace CYRIVEL.Apps.Codebeamer.EaAddin.Backend.LemonTree
{
    internal class LemonTreeWrapper
    {
        // Either a LemonTreeInteraction or a mock in test mode
        private ILemonTreeInteraction _lemonTreeInteraction;

        /// <summary>
        /// Starts with the real LemonTreeInteraction; SetLemonTreeInteraction can replace it before
        /// any diff runs.
        /// </summary>
        internal LemonTreeWrapper()
        {
            SetLemonTreeInteraction(new LemonTreeInteraction());
        }

        /// <summary>
        /// Later DiffWithLemonTree calls go to the instance passed here; nothing checks it for
        /// null.
        /// </summary>
        internal void SetLemonTreeInteraction(ILemonTreeInteraction lemonTreeInteraction)
        {
            _lemonTreeInteraction = lemonTreeInteraction;
        }

        /// <summary>
        /// Only the wrapper that matches the direction is read, so the other one is never
        /// dereferenced.
        /// </summary>
        internal int DiffWithLemonTree(RequestDiffWithLemonTree request,
            EnterpriseArchitectWrapper eaWrapper, CodebeamerWrapper cbWrapper)
        {
            // Aliases used in LemonTree's CL interface; 
            // also used by UM to identify data sources
            const string cbString = "CB";
            const string eaString = "EA";

            IIntermediateRepository repository;
            string baseAlias;
            ObjectId baseData;
            string mineAlias;
            ObjectId mineData;

            // Only the exact, case-sensitive "ToEa" picks the EA side, where changed data is
            // labelled EA and the other side CB; any other Direction takes the Codebeamer branch
            // with the labels reversed.
            if (request.Direction == "ToEa")
            {
                repository = eaWrapper.Repository;
                baseAlias = cbString;
                mineData = eaWrapper.Changed;
                mineAlias = eaString;
                baseData = eaWrapper.Original;
            }
            else
            {
                repository = cbWrapper.Repository;
                baseAlias = eaString;
                mineData = cbWrapper.ChangedOnlyImportedData;
                mineAlias = cbString;
                baseData = cbWrapper.OriginalOnlyImportedData;
            }
            // The filter has one entry, built from the request's package GUID through Identifier's
            // explicit conversion.
            var filter = new List<Identifier> { (Identifier)request.PackageGuid };
            return _lemonTreeInteraction.Compare(repository, baseData, baseData, mineAlias, mineData, baseAlias,
                filter);
        }

        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();
    }
}
