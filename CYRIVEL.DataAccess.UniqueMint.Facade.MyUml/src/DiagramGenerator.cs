/*
 * Builds a logical diagram for a package: each non-diagram owned element gets a box whose size is
 * estimated from counts of its members and from text widths measured with a shared font. Interface
 * boxes grow to hold a grid of equally sized signal boxes, the top-level boxes are packed into
 * free rectangles, and each box becomes a graph node on the diagram. CreateLogical runs
 * CalculateSize, the nested grid Arrange, the packing Arrange and CreateGraphNode in that order,
 * because each step reads the Width, Height, X or Y that earlier steps wrote into the shared Box
 * objects. Heights use fixed rows of 13 for text lines and 16 for nested-name lines.
 */
using CYRIVEL.DataAccess.UniqueMint.Contracts;
using CYRIVEL.DataModels.MyUml;
using CYRIVEL.DataModels.MyUml.DiagramInterchange;
using CYRIVEL.DataModels.MyUml.Uml2;
using CYRIVEL.DataModels.MyUml.Uml2.Classes;
using CYRIVEL.DataModels.MyUml.Uml2.CommonBehaviors;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Linq;

namespace CYRIVEL.DataAccess.UniqueMint.Facade.MyUml
{
    public static class DiagramGenerator
    {
        const int Gap = 20;
        const int GapSignal = 10;
        /// <summary>
        /// _font is initialised before _graphics but reads the const FontSize, a compile-time
        /// value, so declaring it further down does not matter; the 1x1 bitmap only provides a
        /// Graphics for measuring text.
        /// </summary>
        readonly static Font _font = new Font("Courier New", FontSize, GraphicsUnit.Pixel);
        readonly static Graphics _graphics = Graphics.FromImage(new Bitmap(1, 1));
        const int FontSize = 10;

        /// <summary>
        /// Creates the logical.
        /// </summary>
        /// <param name="package">The package.</param>
        /// <param name="includeNotes">if set to <c>true</c> [include nodes].</param>
        /// <param name="width"></param>
        public static IMyDiagram CreateLogical(IMyPackage package, bool includeNotes = true, int width = 340)
        {
            var diagramGuid = GuidGenerator.GetGuid(package.Guid, package.Name);
            var diagram = package.OwningFactory.CreateNewModelObject<IMyDiagram>(package.Guid, diagramGuid);
            diagram.Name = package.Name;
            diagram.DiagramType = DiagramTypes.Logical;

            if (includeNotes)
            {
                diagram.AddOrUpdateTaggedValue("EA_Notes", "Y");
            }
            diagram.AddOrUpdateTaggedValue("EA_Diagramgrid_x", "0");

            diagram.ShowDetails = false;

            // Each element is sized with width as its content width, so every top-level box is
            // width + Gap wide before packing.
            var boxes = package.OwnedElements
                .Where(c => !(c is IMyDiagram))
                .Select(c => CalculateSize(c, width, includeNotes))
                .ToList();

            // Lay out the signals of interfaces as nested compartments
            void SortNestedCompartments(List<Box> itemList)
            {
                foreach (var item in itemList)
                {
                    if (!(item.Element is IMyInterface))
                    {
                        continue;
                    }

                    var children = item.Element.OwnedElements
                        .OfType<IMySignal>()
                        .Select(c => CalculateSignalSize(c))
                        .ToList();

                    // Arrange reads children[0], so interfaces without signals must be skipped
                    // here.
                    if (children.Count == 0)
                    {
                        continue;
                    }

                    // Set all children to the same Width and Height
                    var childMaxWidth = 0;
                    var childMaxHeight = 0;
                    foreach (var child in children)
                    {
                        childMaxWidth = Math.Max(childMaxWidth, child.Width);
                        childMaxHeight = Math.Max(childMaxHeight, child.Height);
                    }
                    foreach (var child in children)
                    {
                        child.Width = childMaxWidth;
                        child.Height = childMaxHeight;
                    }

                    // Fit to compartment
                    Arrange(children, item.Width - Gap);

                    // Increase the parent size to host nested compartments                        
                    var lastChild = children.Last();
                    // The added height equals the grid height plus GapSignal, because the grid's
                    // first row starts at Y 0; the placement loop in CreateLogical later puts the
                    // grid into exactly this added strip.
                    item.NestedCompartments = children;
                    item.Height += lastChild.Y + lastChild.Height + GapSignal;
                }
            }

            // Must run before the packing Arrange, because it changes the interface heights that
            // the packing sorts and places by.
            SortNestedCompartments(boxes);

            Arrange(boxes);

            foreach (var box in boxes)
            {
                // Top-level nodes get Gap as inset and z-order 1, nested signal nodes get
                // GapSignal and z-order 2 so they draw over their interface.
                CreateGraphNode(box, diagram, Gap, 1);

                if (box.NestedCompartments != null)
                {
                    // kk is the signal grid height, from the top of the first row to the bottom of
                    // the last; two rows of height 96 give 96 + 96 = 192, so the grid's bottom
                    // lands GapSignal above the interface's bottom edge.
                    var kk = box.NestedCompartments.Last().Y - box.NestedCompartments[0].Y + box.NestedCompartments[0].Height;
                    foreach (var box2 in box.NestedCompartments)
                    {
                        // Grid positions are relative to the interface; this turns them into
                        // diagram positions, shifted right by Gap and down into the strip added by
                        // SortNestedCompartments.
                        box2.X += box.X + Gap;
                        box2.Y += box.Y + box.Height - kk - GapSignal;
                        CreateGraphNode(box2, diagram, GapSignal, 2);
                    }
                }
            }

            return diagram;
        }

        /// <summary>
        /// Creates the graph node.
        /// </summary>
        /// <param name="box">The box.</param>
        /// <param name="diagram">The diagram.</param>
        /// <param name="gap">The gap.</param>
        /// <returns></returns>
        public static IMyGraphNode CreateGraphNode(Box box, IMyDiagram diagram, int gap, int zorder)
        {
            var graphNodeGuid = GuidGenerator.GetGuid("MyGraphNode", diagram.Guid, box.Element.Guid);

            var boxNode = box.Element.OwningFactory.CreateNewModelObject<IMyGraphNode>(MyMetaObjects.MyGraphNode, graphNodeGuid);
            boxNode.Owner = diagram;
            boxNode.Element = box.Element;

            boxNode.ZOrder = zorder;
            // The gap is taken off only the left and top edges, leaving space between neighbouring
            // boxes, and Y is negated because layout Y grows downward. Example: X 0, Y 0, Width
            // 360, Height 100 and gap 20 give Left 20, Right 360, Top -20, Bottom -100.
            boxNode.Left = box.X + gap;
            boxNode.Right = box.X + box.Width;
            boxNode.Top = -(box.Y + gap);
            boxNode.Bottom = -(box.Y + box.Height);

            return boxNode;
        }

        // Size estimation for a signal shown as a nested compartment
        static Box CalculateSignalSize(IMyNamedElement element)
        {
            // Packages get a header of Gap, other elements a fixed 47; with no properties
            // textWidth falls back to the padding alone, 30.
            var headerHeight = element is IMyPackage ? Gap : 47;
            var padding = 30;

            var properties = element.OwnedElements.OfType<IMyProperty>().ToList();
            var textWidth = padding + properties
                .Select(c => (int)(EstimatedTextWidth(c.Name) + EstimatedTextWidth(c.Type?.Name)))
                .DefaultIfEmpty(0)
                .Max();

            // One extra row is added for the properties heading when any exist. Example: 2
            // properties whose widest name plus type measures 120 give Width 10 + 150 = 160 and
            // Height 10 + 47 + 3 * 13 = 96.
            var numProperties = properties.Count();
            numProperties += (numProperties > 0) ? 1 : 0;

            return new Box
            {
                Element = element,
                Width = GapSignal + textWidth,
                Height = GapSignal + headerHeight + numProperties * 13
            };
        }

        // Calculates the positions of each box in a grid of equally sized cells
        static void Arrange(List<Box> boxes, int targetWidth)
        {
            // Cell size is taken from boxes[0], so the list must be non-empty and all boxes
            // equally sized, as SortNestedCompartments ensures.
            targetWidth -= GapSignal;

            var offSetX = 0;
            var offSetY = 0;

            var maxWidth = boxes[0].Width;
            var maxHeight = boxes[0].Height;

            // Columns are clamped between 1 and the box count; full rows are centred by gapX and a
            // partial last row by gapX2. Example: target 340 becomes 330, and five 100-wide boxes
            // give 3 columns, gapX 15, 2 rows, 2 left over and gapX2 65.
            var cols = Math.Max(1, Math.Min(targetWidth / maxWidth, boxes.Count));
            var gapX = (targetWidth - cols * maxWidth) / 2;
            var rows = (int)Math.Ceiling((float)boxes.Count / cols);
            var restBoxes = boxes.Count % cols;
            var gapX2 = restBoxes == 0 ? gapX : (targetWidth - restBoxes * maxWidth) / 2;

            var nBox = 0;
            for (var y = 0; y < rows; y++)
            {
                for (var x = 0; x < cols && nBox < boxes.Count; x++, nBox++)
                {
                    var box = boxes[nBox];
                    box.X = offSetX + (y + 1 == rows ? gapX2 : gapX);
                    box.Y = offSetY;
                    offSetX += maxWidth;
                }
                offSetX = 0;
                offSetY += maxHeight;
            }
        }

        /// <summary>
        /// Layout rectangle shared by sizing, both Arrange methods and CreateGraphNode, and also
        /// used as a free rectangle while packing; X and Y are the top-left corner with Y growing
        /// downward, and Width and Height stay -1 until sized.
        /// </summary>
        [DebuggerDisplay("X={X}, Y={Y}, Width={Width}, Height={Height}, Level={Level}, Element={Element.Guid}, NestedCompartments={NestedCompartments}")]
        public class Box
        {
            public int X;
            public int Y;
            public int Width = -1;
            public int Height = -1;
            public int Level;
            public IMyNamedElement Element;
            public List<Box> NestedCompartments;
            public Box OwnerBox;
        }

        // Size estimation utility
        public static Box CalculateSize(IMyNamedElement element, int minWidth, bool includeNotes, int gap = Gap, int level = 0)
        {
            var headerHeight = Gap;

            // height for nested names (signals or packages)
            var nested = 0;
            var numSignals = 0;

            // Packages get a header of Gap and count their classes and signals as nested-name
            // rows; other elements get a header of wrapped name lines plus 2, at least 3 lines of
            // 13, so a name wrapping to 2 lines gives 52.
            if (element is IMyPackage)
            {
                numSignals = element.OwnedElements.OfType<IMyClass>().Count();
                numSignals += (numSignals > 0) ? 1 : 0;

                // if there are signals, add 1 element for the signal name
                nested = element.OwnedElements.OfType<IMySignal>().Count();
                nested = nested > 0 ? (nested + 1) : (0);
            }
            else // IMyInterface
            {
                headerHeight = Math.Max(Wrap(minWidth, element.Name).Count + 2, 3) * 13;
            }

            // Each non-empty group adds one extra row for its heading.
            var numPackages = element.OwnedElements.OfType<IMyPackage>().Count();
            numPackages += (numPackages > 0) ? 1 : 0;

            var numInterfaces = element.OwnedElements.OfType<IMyInterface>().Count();
            numInterfaces += (numInterfaces > 0) ? 1 : 0;

            var numOperations = element.OwnedElements.OfType<IMyOperation>().Count();
            numOperations += (numOperations > 0) ? 1 : 0;

            var numProperties = element.OwnedElements.OfType<IMyProperty>().Count();
            numProperties += (numProperties > 0) ? 1 : 0;

            // Tagged values whose names start with either excluded prefix are not shown; a
            // non-empty set adds 2 rows.
            var numTaggedValues = element.OwnedTaggedValues.Where(c => !c.Name.StartsWith("EA_") && !c.Name.StartsWith("UNREADABLE_PREFIX")).Count();
            numTaggedValues += (numTaggedValues > 0) ? 2 : 0;

            // If the element has documentation add the notes.
            var numNotes = 0;
            if (includeNotes && !string.IsNullOrEmpty(element.Documentation))
            {
                // Each documentation line is wrapped to the box width, and empty pieces, such as
                // the one Wrap returns for a blank line, are dropped before counting.
                numNotes = element.Documentation
                    .Split('\n')
                    .SelectMany(c => Wrap(minWidth, c))
                    .ToList()
                    .Where(c => !string.IsNullOrEmpty(c)).Count();

                numNotes += (numNotes > 0) ? (2) : (0);
            }

            // Example: a package holding 3 classes and nothing else gives a class count of 4 with
            // its heading row, so with the defaults Width is 360 and Height is 20 + 20 + 4 * 16 =
            // 104.
            return new Box
            {
                Element = element,
                Level = level,
                Width = gap + minWidth,
                Height = gap + headerHeight + (numOperations + numProperties + numTaggedValues + numNotes) * 13 + (nested + numPackages + numInterfaces + numSignals) * 16
            };
        }

        static float EstimatedTextWidth(string text)
        {
            // A Graphics object is not safe for concurrent use, so measuring is serialised on the
            // shared instance.
            lock (_graphics)
            {
                var size = _graphics.MeasureString(text, _font);
                return size.Width;
            }
        }

        // Splits the text into lines that fit into the given width
        static List<string> Wrap(int width, string text)
        {
            var lines = new List<string>();
            var words = text.Split(' ');
            var wordCount = 1;

            // Grows the line one word at a time until its measured width exceeds width - 2, then
            // backs off one word; a single word that is too wide still forms a line of its own, so
            // each pass consumes at least one word.
            while (words.Length > 0)
            {
                while (wordCount <= words.Length)
                {
                    if (width - 2 < EstimatedTextWidth(string.Join(" ", words.Take(wordCount))))
                    {
                        wordCount = wordCount > 1 ? (wordCount - 1) : (1);
                        break;
                    }
                    wordCount++;
                }
                lines.Add(string.Join(" ", words.Take(wordCount)));
                // Drops the words just emitted; an empty text splits into one empty word and
                // yields one empty line.
                words = words.Where((c, i) => i >= wordCount).ToArray();
                wordCount = 1;
            }

            return lines;
        }

        // Calculates the position of all boxes, so that there's no overlap 
        // and the nesting criterion are fulfilled
        static void Arrange(List<Box> boxes)
        {
            // Estimates the total size
            int totalArea = 0, maxWidth = 0;
            // The summed area and the widest box set the target width for packing.
            foreach (var box in boxes)
            {
                totalArea += box.Width * box.Height;
                maxWidth = Math.Max(maxWidth, box.Width);
            }

            // Sort from biggest to the smallest
            boxes.Sort((c, d) => d.Height - c.Height);

            // Estimates the best global width and height
            var globalWidth = (int)Math.Max(Math.Ceiling(1.33 * Math.Sqrt(totalArea / 0.95f)), maxWidth);

            // Subdivides the are usgin a stack of rectangles

            var stack = new List<Box> { new Box { Width = globalWidth, Height = int.MaxValue } };

            // Each box goes into the newest free rectangle that fits, scanning the stack from its
            // end; rect is a reference, so shrinking it updates the stack entry. stack[0] keeps
            // the full global width and a near-endless height, so every box finds a place.
            // Example: a total area of 144000 gives a global width of ceil(1.33 * sqrt(144000 /
            // 0.95)) = 518.
            foreach (var box in boxes)
            {
                for (var n = stack.Count - 1; n >= 0; n--)
                {
                    var rect = stack[n];
                    if (box.Width <= rect.Width && box.Height <= rect.Height)
                    {
                        box.X = rect.X;
                        box.Y = rect.Y;

                        if (box.Width == rect.Width && box.Height == rect.Height)
                        {
                            // An exact fit removes the rectangle by moving the last entry into its
                            // slot; if it was the last entry, removing it is enough.
                            var last = stack.Last();
                            stack.RemoveAt(stack.Count - 1);
                            if (n >= stack.Count)
                            {
                                break;
                            }
                            stack[n] = last;
                            break;
                        }
                        if (box.Height == rect.Height)
                        {
                            // box shares right edge with rect
                            rect.X += box.Width;
                            rect.Width -= box.Width;
                            break;
                        }

                        if (box.Width == rect.Width)
                        {
                            // box shares bottom edge with rect
                            rect.Y += box.Height;
                            rect.Height -= box.Height;
                            break;
                        }

                        // Otherwise the strip to the right of the box, as high as the box, becomes
                        // a new free rectangle, and rect keeps the part below the box.
                        stack.Add(new Box
                        {
                            X = rect.X + box.Width,
                            Y = rect.Y,
                            Width = rect.Width - box.Width,
                            Height = box.Height
                        });
                        rect.Y += box.Height;
                        rect.Height -= box.Height;
                        break;
                    }                    
                }
            }
        }
    }
}
