/*
 * Reorders the children of tracker items through a TrackerItemApi. QueueItem must come first: it
 * records each wanted 1-based position in _itemsToUpdate along with the item's current parent.
 * SyncAllPositions then takes each parent in turn, reads all of its current children page by page,
 * takes the queued ones out, reinserts them at their positions and sends the whole list back as
 * that parent's new children.
 */
using NLog;
using System;
using System.CodeDom;
using System.Collections.Generic;
using Components.CodeBeamer.OpenApi.Api;
using Components.CodeBeamer.OpenApi.Model;
using SELDAZO.Components.CodeBeamer.OpenApi;
using System.Linq;
using System.Runtime.ExceptionServices;

namespace DiagramSupport
{
    internal class PositionSynchronizer
    {
        private static readonly Logger _logger = LogManager.GetCurrentClassLogger();

        private readonly TrackerItemApi _trackerItemApi;
        private readonly List<ItemPosition> _itemsToUpdate = new List<ItemPosition>();

        private static int MAX_PAGE_SIZE = 500;
        private static int FIRST_PAGE_NUMBER = 1;

        public PositionSynchronizer(TrackerItemApi trackerItemApi)
        {
            _trackerItemApi = trackerItemApi;
        }

        public void QueueItem(int codebeamerId, string position)
        {
            if (!string.IsNullOrEmpty(position))
            {
                // The position is 1-based text; null or empty skips the item, while a non-numeric
                // value makes Convert.ToInt32 throw before any lookup.
                int pos = Convert.ToInt32(position);
                // Costs one item fetch per call; an item with no parent yields -1 and is not
                // queued, since there is no children list to place it in.
                int parentId = GetParentId(codebeamerId);
                if (parentId > -1)
                {
                    _itemsToUpdate.Add(new ItemPosition
                    {
                        Id = codebeamerId,
                        ParentId = parentId,
                        Position = pos,
                    });
                }
            }
        }

        private int GetParentId(int codebeamerId)
        {
            var item = ApiCall.Execute(() => _trackerItemApi.GetTrackerItem(codebeamerId));
            return item?.Parent?.Id ?? -1;
        }

        /// <summary>
        /// Order children of tasks and segments of CodeBeamer.
        /// </summary>
        public void SyncAllPositions()
        {
            _logger.Debug("Sorting tasks and segments...");

            // Each distinct parent gets one read of its children and one replace call, however
            // many of its items were queued.
            var parents = _itemsToUpdate.Select(c => c.ParentId).Distinct();

            foreach (var parent in parents)
            {
                SortTaskChildren(parent);
            }

            _logger.Trace("Sorting tasks and segments done.");
        }

        /// <summary>
        /// Order children of the given task.
        /// </summary>
        /// <param name="parentId">The identifier of the parent.</param>
        private void SortTaskChildren(int parentId)
        {
            try
            {
                var children = _itemsToUpdate.FindAll(task => task.ParentId.Equals(parentId));
                // Ascending order matters, because each insert counts the items already placed.
                // Example: with children A,B,C,D, D queued at 1 and B at 3 leaves A,C; D goes in
                // at index 0, giving D,A,C, then B at index 2 gives D,A,B,C.
                var orderedChild = children.OrderBy(x => x.Position);

                var sortList = GetTasksAndSegmentsFromTracker(parentId);
                // Every queued child is taken out first, so none appears twice once reinserted and
                // none shifts an already placed one.
                sortList.RemoveAll(item => children.Any(c => c.Id == item.Id));
                foreach (var itemToSort in orderedChild)
                {
                    // A position past the end appends: with three items left, position 9 becomes
                    // the fourth item.
                    if (itemToSort.Position > sortList.Count)
                    {
                        sortList.Add(itemToSort);
                    }
                    else
                    {
                        // Position 0 or below gives a negative index, so Insert throws; the catch
                        // logs it and this parent's children are not replaced.
                        sortList.Insert(itemToSort.Position - 1, itemToSort);
                    }
                }

                UpdateTrackerChildren(parentId, sortList);
            }
            catch (Exception e)
            {
                // The failure is confined to this parent, so SyncAllPositions goes on with the
                // rest.
                _logger.Error(e, $"Problem with the sorting of children of parent task {parentId}.");
            }
        }

        /// <summary>
        /// Updates the tracker children.
        /// </summary>
        /// <param name="parentId">The parent id.</param>
        /// <param name="itemsToSort">The update children request.</param>
        private void UpdateTrackerChildren(int parentId, List<ItemPosition> itemsToSort)
        {
            var references = new List<TrackerItemReference>();
            foreach (var trackerItem in itemsToSort)
            {
                references.Add(trackerItem.ToReference());
            }
            // The request replaces the whole children list, so it must hold every existing child
            // and not just the queued ones; references keep sortList order.
            var updateRequest = new UpdateTrackerItemChildrenRequest(references);

            ApiCall.Execute(() => _trackerItemApi.ReplaceChildrenOfTrackerItem(parentId, null, updateRequest));
        }

        private List<ItemPosition> GetTasksAndSegmentsFromTracker(int parentItemId)
        {
            var returnValue = new List<ItemPosition>();

            // Children are read page by page until a page is not full, so the list that replaces
            // them is complete.
            int pageNumber = FIRST_PAGE_NUMBER;
            int pageCount;
            do
            {
                // Copied on each pass so the lambda captures this page's number and not the
                // variable incremented below.
                int currentPage = pageNumber;
                var resultsPage = ApiCall.Execute(() => _trackerItemApi.FindTrackerItemChildren(parentItemId,
                                                            currentPage,
                                                            MAX_PAGE_SIZE));
                // A page shorter than MAX_PAGE_SIZE ends the loop; when the total is an exact
                // multiple of 500, one more request returns an empty page.
                pageCount = resultsPage.ItemRefs.Count;

                for (int i = 0; i < resultsPage.ItemRefs.Count; i++)
                {
                    var result = resultsPage.ItemRefs[i];
                    // The position counts across pages, so numbering continues from the previous
                    // page: the first child of page 2 gets 501.
                    returnValue.Add(new ItemPosition
                    {
                        Id = result.Id,
                        ParentId = parentItemId,
                        Position = returnValue.Count + 1,
                        Name = result.Name
                    });
                }
                pageNumber++;
            } while (pageCount == MAX_PAGE_SIZE);

            return returnValue;
        }
    }
}
