/*
 * Converts the join transformation settings posted from a web view into the window and selection
 * objects of the API. Both public methods look up the view's WindowType in a static table of
 * delegates and call the matching delegate to get a string type identifier. A sliding date window
 * then branches again on DateRelationalWindowType, and its Standard case falls back to the plain
 * SelectionType mapping. Both methods also build date information from the same view data, and
 * TransformSelection adds priority information. The lookup tables are static and read-only, the
 * instance methods keep no state, and a value missing from a table raises an exception.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Elmerio.Connect.Web.Extensions;
using ZenmeDor.Collections;
using Elmerio.Product.IdentityBroker;

namespace Elmerio.Connect.Web
{
    /// <summary>
    /// Helper methods to factorize transformations and selections from their respective view correlations.
    /// </summary>
    public class JoinTransformationWindowSelectionFactory
    {
        #region User Accessible Methods

        /// <summary>
        /// Transforms this <paramref name="sourceValue"/> window information into its corresponding API counterpart.
        /// </summary>
        public WindowApiInformation TransformWindow(JoinTransformationViewInformation sourceValue)
        {
            // WindowTypeFuncs holds only NoFilter and SlidingDateWindow, so any other WindowType
            // fails here and throws an ArgumentException whose message is formatted with the
            // rejected value.
            if (!WindowTypeFuncs.TryGetValue(sourceValue.WindowType,
                                             out var windowType))
            {
                throw new ArgumentException(string.Format(AdapterResources.InvalidWindowTypeTemplate,
                                                          sourceValue.WindowType));
            }

            // The date information is built for every window type, NoFilter included.
            // DateRelationalInformation must not be null, because FormDateRelationalInformation
            // reads its members directly and would throw a NullReferenceException.
            var dateWindow = FormDateRelationalInformation(sourceValue.DateRelationalInformation);

            // The delegate runs at this point. For SlidingDateWindow it can still throw from
            // SelectSlidingWindowType. Example: SlidingDateWindow with
            // DateRelationalWindowType.Recent gives "Elmerio.Windows.Recent", and NoFilter always
            // gives "Elmerio.Windows.Default".
            var information = new WindowApiInformation
                              {
                                  WindowType = windowType(sourceValue),
                                  DateWindow = dateWindow
                              };

            return information;
        }

        /// <summary>
        /// Transforms this <paramref name="sourceValue"/> selection information into its corresponding API counterpart.
        /// </summary>
        public SelectionApiInformation TransformSelection(JoinTransformationViewInformation sourceValue)
        {
            // The selection is also looked up by WindowType, not by SelectionType. The view's
            // SelectionType is only read later, for NoFilter or for a Standard sliding window. An
            // unknown WindowType reuses the window-type message template.
            if (!SelectionTypeFuncs.TryGetValue(sourceValue.WindowType,
                                                out var selectionType))
            {
                throw new ArgumentException(string.Format(AdapterResources.InvalidWindowTypeTemplate,
                                                          sourceValue.WindowType));
            }

            // Date and priority information are both built whatever the selection type, so
            // PrioritySelectionInformation must also be present, even when no priority selection
            // is used.
            var dateWindow = FormDateRelationalInformation(sourceValue.DateRelationalInformation);
            var priorityWindow = FormPrioritySelection(sourceValue.PrioritySelectionInformation);

            // Example: NoFilter with SelectionType.Priority gives "Elmerio.Selections.Priority".
            // SlidingDateWindow with Relevant gives "Elmerio.Selections.Relevant".
            // SlidingDateWindow with Standard and SelectionType.First gives
            // "Elmerio.Selections.Default".
            var information = new SelectionApiInformation
                              {
                                  SelectionType = selectionType(sourceValue),
                                  DateSelection = dateWindow,
                                  PrioritySelection = priorityWindow
                              };

            return information;
        }

        #endregion

        #region Auxillary

        /// <summary>
        /// PriorityValues is split only when DefinePriorityStructure is true, and otherwise the
        /// collection is empty even if text was entered. Split(',') keeps empty entries and does
        /// not trim, so "A, B,,C" gives "A", " B", "" and "C". A null PriorityValues while
        /// DefinePriorityStructure is true throws. OrderedPriority simply mirrors the same flag.
        /// </summary>
        private PriorityInformation FormPrioritySelection(PrioritySelectionViewInformation prioritySelectionInformation)
        {
            var retval = new PriorityInformation
                         {
                             OrderedPriority = prioritySelectionInformation.DefinePriorityStructure,
                             PriorityKey = (GroupedNameValueCollectionKey) prioritySelectionInformation.PriorityKey,
                             Values = new ObservableCollection<string>(prioritySelectionInformation.DefinePriorityStructure
                                                                           ? prioritySelectionInformation.PriorityValues.Split(',')
                                                                           : Enumerable.Empty<string>()),
                             ExcludeNonPriorityItems = prioritySelectionInformation.ExcludeNonPriorityItems
                         };
            return retval;
        }

        #endregion

        #region Windows

        /// <summary>
        /// Maps each window type to a function that yields the window identifier. NoFilter ignores
        /// its input and returns a constant, while SlidingDateWindow defers to
        /// SelectSlidingWindowType.
        /// </summary>
        private static readonly IDictionary<WindowType, Func<JoinTransformationViewInformation, string>> WindowTypeFuncs = new Dictionary<WindowType, Func<JoinTransformationViewInformation, string>>
                                                                                                                              {
                                                                                                                                  {
                                                                                                                                      WindowType.NoFilter, v => "Elmerio.Windows.Default"
                                                                                                                                  },
                                                                                                                                  {
                                                                                                                                      WindowType.SlidingDateWindow, SelectSlidingWindowType
                                                                                                                                  }
                                                                                                                              };

        /// <summary>
        /// Keyed by the same WindowType as WindowTypeFuncs, so a window type needs an entry in both
        /// tables for a full transformation to succeed.
        /// </summary>
        private static readonly IDictionary<WindowType, Func<JoinTransformationViewInformation, string>> SelectionTypeFuncs = new Dictionary<WindowType, Func<JoinTransformationViewInformation, string>>
                                                                                                                                 {
                                                                                                                                     {
                                                                                                                                         WindowType.NoFilter, PickBasicSelection
                                                                                                                                     },
                                                                                                                                     {
                                                                                                                                         WindowType.SlidingDateWindow, PickRelatedSelection
                                                                                                                                     }
                                                                                                                                 };

        /// <summary>
        /// Covers the four DateRelationalType values used here. Standard maps to the generic
        /// sliding-date window rather than to a named variant.
        /// </summary>
        private static readonly IDictionary<DateRelationalType, string> SlidingWindowTypes = new Dictionary<DateRelationalType, string>
                                                                                             {
                                                                                                 {
                                                                                                     DateRelationalType.NextPlacement, "Elmerio.Windows.NextPlacement"
                                                                                                 },
                                                                                                 {
                                                                                                     DateRelationalType.Recent, "Elmerio.Windows.Recent"
                                                                                                 },
                                                                                                 {
                                                                                                     DateRelationalType.Relevant, "Elmerio.Windows.Relevant"
                                                                                                 },
                                                                                                 {
                                                                                                     DateRelationalType.Standard, "Elmerio.Windows.SlidingDate"
                                                                                                 }
                                                                                             };

        /// <summary>
        /// Used only for SlidingDateWindow. A DateRelationalWindowType outside the four mapped
        /// values throws an ArgumentException built from the window-type template.
        /// </summary>
        private static string SelectSlidingWindowType(JoinTransformationViewInformation sourceValue)
        {
            if (!SlidingWindowTypes.TryGetValue(sourceValue.DateRelationalWindowType,
                                                out var slidingWindowType))
            {
                throw new ArgumentException(string.Format(AdapterResources.InvalidWindowTypeTemplate,
                                                          sourceValue.DateRelationalWindowType));
            }

            return slidingWindowType;
        }

        #endregion

        #region Selections

        /// <summary>
        /// Maps only First and Priority. Any other SelectionType makes PickBasicSelection throw.
        /// </summary>
        private static readonly IDictionary<SelectionType, string> BasicSelectionTypes = new Dictionary<SelectionType, string>
                                                                                         {
                                                                                             {
                                                                                                 SelectionType.First, "Elmerio.Selections.Default"
                                                                                             },
                                                                                             {
                                                                                                 SelectionType.Priority, "Elmerio.Selections.Priority"
                                                                                             }
                                                                                         };

        /// <summary>
        /// Has no Standard entry, so a Standard lookup misses here and PickRelatedSelection handles
        /// it through the basic selection table instead.
        /// </summary>
        private static readonly IDictionary<DateRelationalType, string> RelatedSelectionTypes = new Dictionary<DateRelationalType, string>
                                                                                               {
                                                                                                   {
                                                                                                       DateRelationalType.NextPlacement, "Elmerio.Selections.NextPlacement"
                                                                                                   },
                                                                                                   {
                                                                                                       DateRelationalType.Recent, "Elmerio.Selections.Recent"
                                                                                                   },
                                                                                                   {
                                                                                                       DateRelationalType.Relevant, "Elmerio.Selections.Relevant"
                                                                                                   }
                                                                                               };

        /// <summary>
        /// Reached directly for NoFilter windows and indirectly for Standard sliding windows. It
        /// throws an ArgumentException formatted with the selection-type template when
        /// SelectionType is unmapped.
        /// </summary>
        private static string PickBasicSelection(JoinTransformationViewInformation info)
        {
            if (!BasicSelectionTypes.TryGetValue(info.SelectionType,
                                                 out var basicSelectionType))
            {
                throw new ArgumentException(string.Format(AdapterResources.InvalidSelectionTypeTemplate,
                                                          info.SelectionType));
            }

            return basicSelectionType;
        }

        /// <summary>
        /// Resolves the selection for a sliding date window. NextPlacement, Recent and Relevant map
        /// straight to their named selections, and only a miss reaches the Standard check below.
        /// </summary>
        private static string PickRelatedSelection(JoinTransformationViewInformation info)
        {
            if (!RelatedSelectionTypes.TryGetValue(info.DateRelationalWindowType,
                                                   out var basicSelectionType))
            {
                // Standard has no related selection of its own, so the choice falls to the view's
                // SelectionType. Example: Standard with Priority gives
                // "Elmerio.Selections.Priority".
                if (info.DateRelationalWindowType == DateRelationalType.Standard)
                {
                    return PickBasicSelection(info);
                }

                // Any other unmatched value throws a plain Exception with no message, not the
                // formatted ArgumentException used by the other lookups.
                throw new Exception();
            }

            return basicSelectionType;
        }

        /// <summary>
        /// Copies UseLocal, casts the start and end keys to GroupedNameValueCollectionKey, and
        /// stores both offsets as their Ticks counts. The result is shared in shape by windows and
        /// selections.
        /// </summary>
        private DateRelationalInformation FormDateRelationalInformation(DateRelationalViewInformation dateRelationalInformation)
        {
            return new DateRelationalInformation
                   {
                       UseLocal = dateRelationalInformation.UseLocal,
                       Start = (GroupedNameValueCollectionKey) dateRelationalInformation.StartKey,
                       End = (GroupedNameValueCollectionKey) dateRelationalInformation.EndKey,
                       StartOffsetTicks = dateRelationalInformation.StartOffset.Ticks,
                       EndOffsetTicks = dateRelationalInformation.EndOffset.Ticks
                   };
        }

        #endregion
    }
}
