/*
 * Builds intermediate UML elements from timeline data. One routine turns regex matches of timeline
 * partitions into an activity partition plus a constraint for each. The other parses a source
 * object's timeline state text into state invariants with time observations, change events and
 * optional duration and time constraints. Both are lazy iterators that yield references and
 * objects as they go, and each new object is yielded right after the references that attach it to
 * its parent. Most new identifiers come from GuidGenerator, built from a parent identifier and a
 * fixed key.
 */
namespace CYRIVEL.DataAccess.UniqueMint.Converter.MyUmlAndEa
{
	using System.Collections.Generic;
	using System.Globalization;
	using System.Linq;
	using System.Text.RegularExpressions;
	using App.Resources;
	using Contracts;
	using Contracts.Extensions;
	using Converters;
	using DataModels.EaDb;
	using DataModels.MyUml.Uml2;

	public partial class ToUmlConverter : ConverterBase
	{
		#region Timeline

		/// <summary>
		/// This is an iterator, so nothing below runs until the caller starts enumerating, not even
		/// the tag written on resultTimeLine. For each partition match it yields, in order: two
		/// references for the partition (to the timeline's owner and to the timeline itself), the
		/// partition object, then a reference and the object for its constraint.
		/// </summary>
		private IEnumerable<IIntermediateElement> GenerateMatchElements(IntermediateObjectBuilder resultTimeLine, IIntermediateObject sourceTimeLine, MatchCollection timeLinePartitions)
		{
			resultTimeLine.AddOrUpdateTag(StringDecoder.Text208(), AllEaTypes.TechnologyTimeline + StringDecoder.Text1175() + sourceTimeLine.MetaInfo.GetInfoTag(StringDecoder.Text112()));

			// A null match collection still gets the tag written above but yields nothing.
			if (timeLinePartitions != null)
			{
				// Zero-based position of the partition. The fallback id and the ordering tag both
				// read the same value, because the increment happens only when the tag is written.
				var partitionCounter = 0;
				// Looked up once, since every partition is attached to the same owner.
				var ownerId = SourceRepository.GetOwner(sourceTimeLine.Identifier);
				foreach (Match partition in timeLinePartitions)
				{
					var partitionName = partition.Groups[StringDecoder.Text163()].Value;
					var nickname = partition.Groups[StringDecoder.Text1114()].Value;
					// An id captured by the regex wins. Otherwise one is derived from the
					// partition name, its position and the timeline id, so two partitions with the
					// same name are still told apart by position.
					var partitionId = partition.Groups[StringDecoder.Text1059()].Success
						? (Identifier) partition.Groups[StringDecoder.Text1059()].Value
						: (Identifier) GuidGenerator.GetGuid(StringDecoder.Text1176(), partitionName, partitionCounter.ToInvariantString(), sourceTimeLine.Identifier.Id);
					var partitionBuilder = CreateUmlObjectBuilder(partitionId, AllUmlTypes.ActivityPartition, false);
					partitionBuilder.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), nickname);
					// Post-increment: the first partition is tagged 0, the second 1, and so on.
					partitionBuilder.AddOrUpdateTag(StringDecoder.Text444(), partitionCounter++.ToString(CultureInfo.InvariantCulture));
					yield return new IntermediateReference(partitionId, ownerId, StringDecoder.Text286());
					yield return new IntermediateReference(partitionId, sourceTimeLine.Identifier, StringDecoder.Text1018());
					yield return partitionBuilder.ToIntermediateObject();

					// Derived from the chosen partition id, so each partition gets one constraint
					// that follows whichever id it ended up with.
					var partitionDetailId = GuidGenerator.GetGuid(StringDecoder.Text598(), partitionId.Id);
					var partitionDetailBuilder = CreateUmlObjectBuilder((Identifier) partitionDetailId, AllUmlTypes.Constraint, false);
					partitionDetailBuilder.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), partitionName);
					partitionDetailBuilder.AddOrUpdateProperty(StringDecoder.Text597(), StringDecoder.Text181(), string.Empty);
					partitionDetailBuilder.AddOrUpdateProperty(StringDecoder.Text602(), StringDecoder.Text181(), string.Empty);
					partitionDetailBuilder.AddOrUpdateProperty(StringDecoder.Text600(), StringDecoder.Text181(), StringDecoder.Text35());
					yield return new IntermediateReference((Identifier) partitionDetailId, partitionId, StringDecoder.Text286());
					yield return partitionDetailBuilder.ToIntermediateObject();
				}
			}
		}

		#endregion

		#region TimeLine State Regex instance

		/// <summary>
		/// Parses the state text stored on the source object. For each matched line it yields a
		/// state invariant owned by the source and a time observation under it. Unless the line is
		/// skipped below, it also yields a change event plus optional duration and time
		/// constraints.
		/// </summary>
		private static IEnumerable<IIntermediateElement> ConvertObject(IIntermediateObject sourceObject)
		{
			// Drives two choices below: whether a numeric name becomes the ordering tag, and
			// whether default-looking lines are cut short.
			var isMatched = sourceObject.MetaInfo.GetInfoTag(StringDecoder.Text379()) == StringDecoder.Text239();

			var timeLineStateData = sourceObject.GetPropertyValue(StringDecoder.Text253(), StringDecoder.Text148(), string.Empty);
			if (!string.IsNullOrEmpty(timeLineStateData))
			{
				Identifier identifier = null;
				// Lines are walked last to first. Across iterations, identifier carries the
				// duration constraint of a line that lies later in the text.
				var timeLineStateExecutionLines = TimelineStateRegex.Matches(timeLineStateData).OfType<Match>().Reverse().ToList();

				// Counting down from Count - 1 over the reversed list gives each line its position
				// in the original text. With lines A, B, C the loop sees C, B, A and assigns 2, 1,
				// 0.
				var matchIndex = timeLineStateExecutionLines.Count - 1 /* to start at 0 */;
				foreach (var timeLineState in timeLineStateExecutionLines)
				{
					var id = timeLineState.Groups[StringDecoder.Text1160()].Value;
					var matchName = timeLineState.Groups[StringDecoder.Text314()].Success ? timeLineState.Groups[StringDecoder.Text314()].Value : string.Empty;
					var matchValue = timeLineState.Groups[StringDecoder.Text1161()].Value;
					var matchType = timeLineState.Groups[StringDecoder.Text233()].Success ? timeLineState.Groups[StringDecoder.Text233()].Value : string.Empty;
					var matchGroup = timeLineState.Groups[StringDecoder.Text1162()].Success ? timeLineState.Groups[StringDecoder.Text1162()].Value : string.Empty;
					var matchOwner = timeLineState.Groups[StringDecoder.Text1163()].Success ? timeLineState.Groups[StringDecoder.Text1163()].Value : string.Empty;

					// Built from every captured group plus the source id, so two lines with
					// identical captures in the same object get the same id.
					var matchTarget = GuidGenerator.GetGuid(id, matchName, matchValue, matchType, matchGroup, matchOwner, sourceObject.Identifier.Id, StringDecoder.Text1164());
					var firstBuilder = CreateUmlObjectBuilder((Identifier) matchTarget, AllUmlTypes.StateInvariant, false);
					firstBuilder.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), id);
					// With isMatched true, a name of "2.5" parses and the tag carries that number.
					// A non-numeric name, or an object that is not matched, falls back to the text
					// position.
					var isTime = double.TryParse(matchName, NumberStyles.Any, CultureInfo.InvariantCulture, out var time);
					firstBuilder.AddOrUpdateTag(StringDecoder.Text444(), isTime && isMatched ? time.ToInvariantString() : matchIndex.ToInvariantString());

					// Decremented before the continue below, so skipped lines still use up their
					// position.
					--matchIndex;
					yield return new IntermediateReference((Identifier) matchTarget, sourceObject.Identifier, StringDecoder.Text286());
					yield return firstBuilder.ToIntermediateObject();

					var firstBuilderName = GuidGenerator.GetGuid(matchTarget, StringDecoder.Text1165());
					var secondBuilder = CreateUmlObjectBuilder((Identifier) firstBuilderName, AllUmlTypes.TimeObservation, false);
					secondBuilder.AddOrUpdateProperty(StringDecoder.Text163(), StringDecoder.Text146(), matchName);
					secondBuilder.AddOrUpdateProperty(StringDecoder.Text169(), StringDecoder.Text146(), matchValue);
					secondBuilder.AddOrUpdateProperty(StringDecoder.Text1166(), StringDecoder.Text146(), StringDecoder.Text185());
					yield return new IntermediateReference((Identifier) firstBuilderName, (Identifier) matchTarget, StringDecoder.Text286());
					yield return secondBuilder.ToIntermediateObject();

					// On an object that is not matched, lines with these exact values stop after
					// the observation. They get no change event and no constraints, and identifier
					// is left unchanged.
					if (!isMatched && matchType == StringDecoder.Text1() && matchGroup == StringDecoder.Text1() && matchOwner == StringDecoder.Text1() && matchValue == StringDecoder.Text133())
						continue;

					var secondBuilderName = GuidGenerator.GetGuid(StringDecoder.Text233(), firstBuilderName);
					var stateDetailBuilder = CreateUmlObjectBuilder((Identifier) secondBuilderName, AllUmlTypes.ChangeEvent, false);
					stateDetailBuilder.AddOrUpdateProperty(StringDecoder.Text241(), StringDecoder.Text146(), matchType);
					yield return new IntermediateReference((Identifier) secondBuilderName, (Identifier) firstBuilderName, StringDecoder.Text286());
					// Observation and change event are linked both ways: the event is owned by the
					// observation, and the observation also points to it.
					yield return new IntermediateReference((Identifier) firstBuilderName, (Identifier) secondBuilderName, StringDecoder.Text233());
					yield return stateDetailBuilder.ToIntermediateObject();

					// Links the latest duration constraint from a line later in the text to this
					// invariant. It stays null until a line whose group splits has been handled.
					if (identifier != null)
						yield return new IntermediateReference(identifier, (Identifier) matchTarget, StringDecoder.Text1167());

					// Only when SplitPathPair succeeds does the group produce a duration
					// constraint, with an interval holding the two parts.
					if (SplitPathPair(matchGroup, out var startValue, out var endValue))
					{
						var intervalId = GuidGenerator.GetGuid(matchTarget, StringDecoder.Text1168());
						var fourthBuilder = CreateUmlObjectBuilder((Identifier) intervalId, AllUmlTypes.DurationConstraint, false);
						fourthBuilder.AddOrUpdateProperty(StringDecoder.Text1166(), StringDecoder.Text146(), StringDecoder.Text185());
						fourthBuilder.AddOrUpdateProperty(StringDecoder.Text1169(), StringDecoder.Text146(), StringDecoder.Text36());
						fourthBuilder.AddOrUpdateProperty(StringDecoder.Text597(), StringDecoder.Text181(), string.Empty);
						fourthBuilder.AddOrUpdateProperty(StringDecoder.Text602(), StringDecoder.Text181(), string.Empty);
						fourthBuilder.AddOrUpdateProperty(StringDecoder.Text600(), StringDecoder.Text181(), StringDecoder.Text35());
						yield return new IntermediateReference((Identifier) intervalId, (Identifier) matchTarget, StringDecoder.Text286());
						yield return new IntermediateReference((Identifier) intervalId, (Identifier) matchTarget, StringDecoder.Text1167());
						// Set after this line's own references, so it only links to lines handled
						// in later iterations, which lie earlier in the text.
						identifier = (Identifier) intervalId;
						yield return fourthBuilder.ToIntermediateObject();

						var intervalValueId = GuidGenerator.GetGuid(intervalId, StringDecoder.Text1170());
						var fifthBuilder = CreateUmlObjectBuilder((Identifier) intervalValueId, AllUmlTypes.Interval, false);
						fifthBuilder.AddOrUpdateProperty(StringDecoder.Text243(), StringDecoder.Text146(), startValue);
						fifthBuilder.AddOrUpdateProperty(StringDecoder.Text244(), StringDecoder.Text146(), endValue);
						yield return new IntermediateReference((Identifier) intervalValueId, (Identifier) intervalId, StringDecoder.Text286());
						yield return fifthBuilder.ToIntermediateObject();
					}

					// The owner group is handled the same way, but yields a time constraint, a
					// time interval holding the two parts, and one time expression per part.
					if (SplitPathPair(matchOwner, out var labelValue, out var descriptionValue))
					{
						// Derived from a different key than the duration constraint's id, although
						// both hang off the same invariant.
						var intervalId = GuidGenerator.GetGuid(matchTarget, StringDecoder.Text1171());
						var fifthBuilder = CreateUmlObjectBuilder((Identifier) intervalId, AllUmlTypes.TimeConstraint, false);
						fifthBuilder.AddOrUpdateProperty(StringDecoder.Text1166(), StringDecoder.Text146(), StringDecoder.Text185());
						fifthBuilder.AddOrUpdateProperty(StringDecoder.Text597(), StringDecoder.Text181(), string.Empty);
						fifthBuilder.AddOrUpdateProperty(StringDecoder.Text602(), StringDecoder.Text181(), string.Empty);
						fifthBuilder.AddOrUpdateProperty(StringDecoder.Text600(), StringDecoder.Text181(), StringDecoder.Text35());
						yield return new IntermediateReference((Identifier) intervalId, (Identifier) matchTarget, StringDecoder.Text286());
						yield return new IntermediateReference((Identifier) intervalId, (Identifier) matchTarget, StringDecoder.Text1167());
						yield return fifthBuilder.ToIntermediateObject();

						var markerId = GuidGenerator.GetGuid(intervalId, StringDecoder.Text1172());
						var fourthBuilder = CreateUmlObjectBuilder((Identifier) markerId, AllUmlTypes.TimeInterval, false);
						fourthBuilder.AddOrUpdateProperty(StringDecoder.Text243(), StringDecoder.Text146(), labelValue);
						fourthBuilder.AddOrUpdateProperty(StringDecoder.Text244(), StringDecoder.Text146(), descriptionValue);
						yield return new IntermediateReference((Identifier) markerId, (Identifier) intervalId, StringDecoder.Text286());
						yield return fourthBuilder.ToIntermediateObject();

						var markerDetailId = GuidGenerator.GetGuid(markerId, StringDecoder.Text1173());
						var markerDetailBuilder = CreateUmlObjectBuilder((Identifier) markerDetailId, AllUmlTypes.TimeExpression, false);
						markerDetailBuilder.AddOrUpdateProperty(StringDecoder.Text248(), StringDecoder.Text146(), labelValue);
						yield return new IntermediateReference((Identifier) markerDetailId, (Identifier) markerId, StringDecoder.Text286());
						yield return new IntermediateReference((Identifier) markerId, (Identifier) markerDetailId, StringDecoder.Text247());
						yield return markerDetailBuilder.ToIntermediateObject();

						// Reuses the variables for the second expression. Its id comes from
						// another key, and the interval refers to it with a different reference
						// kind.
						markerDetailId = GuidGenerator.GetGuid(markerId, StringDecoder.Text1174());
						markerDetailBuilder = CreateUmlObjectBuilder((Identifier) markerDetailId, AllUmlTypes.TimeExpression, false);
						// Falls back to an empty string when the second part is null.
						markerDetailBuilder.AddOrUpdateProperty(StringDecoder.Text248(), StringDecoder.Text146(), descriptionValue ?? string.Empty);
						yield return new IntermediateReference((Identifier) markerDetailId, (Identifier) markerId, StringDecoder.Text286());
						yield return new IntermediateReference((Identifier) markerId, (Identifier) markerDetailId, StringDecoder.Text249());
						yield return markerDetailBuilder.ToIntermediateObject();
					}
				}
			}
		}

		#endregion
	}
}
