/*
 * Holds a tracker item's id, its parent's id and a 1-based position among that parent's children,
 * and turns it into the reference used when a children list is replaced.
 */
using System;

namespace DiagramSupport
{
    internal class ItemPosition
    {
        public Int32 Id { get; set; }
        public Int32 ParentId { get; set; }

        public Int32 Position { get; set; }

        public string Name { get; set; }

        public Components.CodeBeamer.OpenApi.Model.TrackerItemReference ToReference()
        {
            // Only Id is carried into the reference; Name, Position and ParentId are left behind.
            return new Components.CodeBeamer.OpenApi.Model.TrackerItemReference(Id, null, "TrackerItem");
        }

        public override string ToString()
        {
            return $"(ID: {Id}, Name: {Name}, Pos: {Position}, Parent: {ParentId})";
        }
    }
}
