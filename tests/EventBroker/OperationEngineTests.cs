/*
 * Exercises the operation engine by starting a licensed event broker in each test and feeding it
 * operation lists built as XML through the operation collector. Each test then checks the result
 * through the engine's status queries, the lines logged under "TestPlugIn" and the saved
 * extensibility configuration file. Most checks wrap a condition in Eventually before asserting.
 * Log checks compare exact "Started: " or "Finished: " strings followed by an operation id. The
 * last three tests build Tree values directly, with no broker.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Elmerio.Product.EventBroker;
using Xunit;
using ZenmeDor.Extension;
using static Security.Tests.EventBroker.EventBrokerBehindLicence;

namespace Security.Tests.EventBroker
{
    /// <summary>
    /// The operation engine behind the licence check, driven through the management endpoint's operation collector.
    /// </summary>
    [Collection("EventBroker")]
    public class OperationEngineTests
    {
        /// <summary>
        /// Counts exact matches rather than using Contains, because a retried operation logs the
        /// same "Started: " line more than once and the tests check how many times.
        /// </summary>
        private static int Count(string[] messages, string text) => messages.Count(message => message == text);

        /// <summary>
        /// Builds a four-operation list. The failing operation has one retry and RunNext as its
        /// failure action. The parent has RunChild as its success action. The stopping operation
        /// throws with no failure action given. The test expects the failing operation to start
        /// twice (one run plus one retry) and never finish. It expects the parent and its child to
        /// finish, the list to stop at the stopping operation and the last operation never to
        /// start.
        /// </summary>
        [Fact]
        public void RunNowWalksTheTreeWithRetriesAndActions()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                // Fresh ids tie each log line and status entry to exactly one operation of this
                // test.
                Guid listId = Guid.NewGuid(), failing = Guid.NewGuid(), parent = Guid.NewGuid(), child = Guid.NewGuid(),
                    stopping = Guid.NewGuid(), skipped = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false,
                    Operation(failing, retries: 1, failureAction: "RunNext", throwException: true),
                    Operation(parent, successAction: "RunChild", children: Operation(child)),
                    Operation(stopping, throwException: true),
                    Operation(skipped)));

                eventBroker.OperationCollector.RunOperationList(listId);

                // One condition covers both the status and the log, so the assertion passes only
                // once the whole walk has reached the stopping operation. The `?.` keeps the check
                // false instead of throwing while no last execution status exists yet.
                Assert.True(Eventually(() =>
                {
                    var entries = eventBroker.LogMessages("TestPlugIn");
                    return eventBroker.Operations.GetOperationListLastExecutionStatus(listId)?.StoppedOperation == stopping
                        && Count(entries, "Started: " + failing) == 2 && entries.Contains("Finished: " + parent)
                        && entries.Contains("Finished: " + child) && entries.Contains("Started: " + stopping);
                }));
                // The negative checks run only after the wait, when the list has already stopped,
                // so a zero count cannot come from reading the log too early.
                var log = eventBroker.LogMessages("TestPlugIn");
                Assert.Equal(0, Count(log, "Finished: " + failing));
                Assert.Equal(0, Count(log, "Started: " + skipped));
            }
        }

        /// <summary>
        /// Expects SuccessfulOperations to hold just the operation that finished before the
        /// throwing one, which becomes StoppedOperation.
        /// </summary>
        [Fact]
        public void TheLastExecutionStatusListsTheOperationsThatSucceeded()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid listId = Guid.NewGuid(), succeeding = Guid.NewGuid(), failing = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false, Operation(succeeding), Operation(failing, throwException: true)));

                eventBroker.OperationCollector.RunOperationList(listId);

                Assert.True(Eventually(() => eventBroker.Operations.GetOperationListLastExecutionStatus(listId)?.StoppedOperation == failing));
                // The status is read without a null guard because the wait above passed only when
                // it was non-null.
                Assert.Equal(new[] { succeeding }, eventBroker.Operations.GetOperationListLastExecutionStatus(listId).SuccessfulOperations);
            }
        }

        /// <summary>
        /// Names a plug-in the broker cannot load, with two retries and RunNext. The test expects
        /// three execution entries for that operation (one run plus two retries). It expects the
        /// list to stop there anyway and no line to be logged by the test plug-in, so the following
        /// operation never runs.
        /// </summary>
        [Fact]
        public void AnOperationWithAnUnknownPlugInUsesUpItsRetries()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid listId = Guid.NewGuid(), unknown = Guid.NewGuid(), after = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false,
                    Operation(unknown, retries: 2, failureAction: "RunNext", plugIn: "Elmerio.EventBroker.PlugIn.Missing"), Operation(after)));

                eventBroker.OperationCollector.RunOperationList(listId);

                // Waits for both the Stopped state and a non-null status, so the reads below
                // cannot see a missing status.
                Assert.True(Eventually(() => eventBroker.Operations.GetOperationListStatuses()[listId].State == OperationListState.Stopped
                    && eventBroker.Operations.GetOperationListLastExecutionStatus(listId) != null));
                var status = eventBroker.Operations.GetOperationListLastExecutionStatus(listId);
                Assert.Equal(unknown, status.StoppedOperation);
                Assert.Equal(3, status.OperationExecutionStatus[unknown].Count);
                Assert.Empty(eventBroker.LogMessages("TestPlugIn"));
            }
        }

        /// <summary>
        /// The first list sleeps for one second ("PT1S" is an ISO 8601 duration). The first list
        /// listens for the group through its trigger group, and the second list is placed in the
        /// group. The test expects the second operation to start only after the first one has
        /// finished.
        /// </summary>
        [Fact]
        public void AListInAnExclusionGroupIsQueuedUntilTheListListeningForTheGroupFinishes()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid first = Guid.NewGuid(), second = Guid.NewGuid(), firstOperation = Guid.NewGuid(), secondOperation = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(first, false, Operation(firstOperation, sleep: "PT1S")));
                eventBroker.OperationCollector.AddOperationList(OperationList(second, true, Operation(secondOperation)));
                var group = eventBroker.Engine<IGroupEngine>().AddGroup(new GroupInformation("Exclusive", null, true));
                eventBroker.Operations.SetTriggerGroupOnOperationList(first, group);
                eventBroker.Operations.SetGroupOnOperationList(second, group);

                eventBroker.OperationCollector.RunOperationList(first);
                // The second list is requested only after the first operation has started, so the
                // request arrives while the first list is still running.
                Assert.True(Eventually(() => eventBroker.LogMessages("TestPlugIn").Contains("Started: " + firstOperation)));
                eventBroker.OperationCollector.RunOperationList(second);

                Assert.True(Eventually(() => eventBroker.LogMessages("TestPlugIn").Contains("Finished: " + secondOperation)));
                var log = eventBroker.LogMessages("TestPlugIn").ToList();
                // Compares positions in the logged order, which is how the test proves the second
                // operation waited.
                Assert.True(log.IndexOf("Finished: " + firstOperation) < log.IndexOf("Started: " + secondOperation));
            }
        }

        /// <summary>
        /// Requests the same list a second time while its three-second operation runs, then
        /// disables the list before the first run ends. The test expects the queued request never
        /// to start.
        /// </summary>
        [Fact]
        public void AQueuedListThatCannotRunIsNotPicked()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid listId = Guid.NewGuid(), operation = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, true, Operation(operation, sleep: "PT3S")));

                eventBroker.OperationCollector.RunOperationList(listId);
                Assert.True(Eventually(() => eventBroker.LogMessages("TestPlugIn").Contains("Started: " + operation)));
                eventBroker.OperationCollector.RunOperationList(listId);
                eventBroker.OperationCollector.ToggleOperationListEnabled(listId, false);

                Assert.True(Eventually(() => eventBroker.LogMessages("TestPlugIn").Contains("Finished: " + operation)));
                // The extra second after the finish gives a queued run time to start before the
                // count is taken, so a single start is meaningful.
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(1, Count(eventBroker.LogMessages("TestPlugIn"), "Started: " + operation));
            }
        }

        /// <summary>
        /// A timing fires the list every 300 ms until it has finished at least twice. The same
        /// timing id is then updated to one hour. The test expects the update to replace the short
        /// interval instead of adding a second timing.
        /// </summary>
        [Fact]
        public void ATimingRunsItsListAndAnUpdatedTimingReplacesIt()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid listId = Guid.NewGuid(), operation = Guid.NewGuid(), timingId = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false, Operation(operation)));

                eventBroker.Operations.AddNewTiming(listId, new RecurringTimespanTiming(timingId, TimeSpan.FromMilliseconds(300)));
                Assert.True(Eventually(() => Count(eventBroker.LogMessages("TestPlugIn"), "Finished: " + operation) >= 2));
                eventBroker.Operations.UpdateExistingTiming(listId, new RecurringTimespanTiming(timingId, TimeSpan.FromHours(1)));
                // The 1.5-second pause lets a run started before the update finish. After that,
                // the start count must stay the same over one more second.
                System.Threading.Thread.Sleep(1500);

                var runs = Count(eventBroker.LogMessages("TestPlugIn"), "Started: " + operation);
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(runs, Count(eventBroker.LogMessages("TestPlugIn"), "Started: " + operation));
            }
        }

        /// <summary>
        /// Both lists run on 300 ms timings. After one list is updated and the other is deleted,
        /// the test expects no further log lines from either of them.
        /// </summary>
        [Fact]
        public void AnUpdatedOrDeletedListLeavesItsOldTimings()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid updated = Guid.NewGuid(), deleted = Guid.NewGuid(), first = Guid.NewGuid(), second = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(updated, false, Operation(first)));
                eventBroker.OperationCollector.AddOperationList(OperationList(deleted, false, Operation(second)));
                eventBroker.Operations.AddNewTiming(updated, new RecurringTimespanTiming(Guid.NewGuid(), TimeSpan.FromMilliseconds(300)));
                eventBroker.Operations.AddNewTiming(deleted, new RecurringTimespanTiming(Guid.NewGuid(), TimeSpan.FromMilliseconds(300)));
                Assert.True(Eventually(() => eventBroker.LogMessages("TestPlugIn").Contains("Finished: " + first)
                    && eventBroker.LogMessages("TestPlugIn").Contains("Finished: " + second)));

                eventBroker.OperationCollector.UpdateOperationList(OperationList(updated, false, Operation(first)));
                eventBroker.OperationCollector.DeleteOperationList(deleted);
                System.Threading.Thread.Sleep(1500);

                // Compares the total log length, which covers runs of both operations with one
                // number.
                var runs = eventBroker.LogMessages("TestPlugIn").Length;
                System.Threading.Thread.Sleep(1000);
                Assert.Equal(runs, eventBroker.LogMessages("TestPlugIn").Length);
            }
        }

        /// <summary>
        /// Marks the list XML with runOnStartup and writes it into the engine's extensibility
        /// configuration before Start.
        /// </summary>
        [Fact]
        public void AConfiguredListMarkedRunOnStartupRunsWhenTheEngineStarts()
        {
            Guid listId = Guid.NewGuid(), operation = Guid.NewGuid();
            var list = OperationList(listId, false, Operation(operation));
            list.SetAttributeValue("runOnStartup", true);

            // The callback appends the list under OperationListConfigurations in the engine's
            // configuration file. Nothing calls RunOperationList in this test, so the awaited
            // "Finished" line can only come from the run on startup.
            using (var eventBroker = new EventBrokerBehindLicence(editConfiguration: extensibility =>
                {
                    var file = Path.Combine(extensibility.FullName, "Elmerio.Product.EventBroker.OperationEnginePlugInKey.extensibility.config.xml");
                    var configuration = XDocument.Load(file);
                    configuration.Root.Element("OperationListConfigurations").Add(list);
                    configuration.Save(file);
                }).Start())
            {
                Assert.True(Eventually(() => eventBroker.LogMessages("TestPlugIn").Contains("Finished: " + operation)));
            }
        }

        /// <summary>
        /// Single requires exactly one list named "Copy". The original keeps its root operation id,
        /// while the copy's root operation carries a different id.
        /// </summary>
        [Fact]
        public void ACopiedListHasItsOwnOperations()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid listId = Guid.NewGuid(), operation = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false, Operation(operation)));

                eventBroker.OperationCollector.CopyOperationList(listId, "Copy");

                var copy = eventBroker.Operations.GetOperationLists("Copy").Single();
                Assert.Equal(operation, eventBroker.Operations.GetOperationList(listId).Operations.Value.OperationId);
                Assert.NotEqual(operation, copy.Operations.Value.OperationId);
            }
        }

        /// <summary>
        /// The list starts as first, then second, where second has a child and a grandchild. Moving
        /// second up must carry its subtree with it, giving second → child → grandchild, with first
        /// as the next node and no children of its own.
        /// </summary>
        [Fact]
        public void MoveUpTakesTheMovedOperationsChildrenAlong()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid listId = Guid.NewGuid(), first = Guid.NewGuid(), second = Guid.NewGuid(), child = Guid.NewGuid(), grandchild = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false,
                    Operation(first), Operation(second, children: Operation(child, children: Operation(grandchild)))));

                eventBroker.OperationCollector.MoveOperationUp(listId, second);

                // Reads the order back from the stored tree instead of from the XML that was
                // added.
                var tree = eventBroker.Operations.GetOperationList(listId).Operations;
                Assert.Equal(new[] { second, child, grandchild, first },
                    new[] { tree.Value, tree.Child.Value, tree.Child.Child.Value, tree.Next.Value }.Select(operation => operation.OperationId));
                Assert.False(tree.Next.HasChild);
            }
        }

        /// <summary>
        /// An Extended element with an empty Kept child is added to the list XML. The test expects
        /// it to reach the saved configuration, where an empty XElement is written as "&lt;Kept
        /// /&gt;".
        /// </summary>
        [Fact]
        public void AListsExtendedConfigurationIsSavedWithTheEngineConfiguration()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                var listId = Guid.NewGuid();
                var list = OperationList(listId, false);
                list.Add(new XElement("Extended", new XElement("Kept")));
                eventBroker.OperationCollector.AddOperationList(list);

                var file = Path.Combine(eventBroker.ServiceDirectory.FullName, "Extensibility", "Elmerio.Product.EventBroker.OperationEnginePlugInKey.extensibility.config.xml");
                // The saved file must contain the list id before the Kept check runs, so that
                // check does not read a file saved before the list.
                Assert.True(Eventually(() => ReadShared(file).Contains(listId.ToString())));
                Assert.Contains("<Kept />", ReadShared(file));
            }
        }

        /// <summary>
        /// The check operation is built like any other operation but with its Name set to
        /// "CheckOperation". The saved file must show its id after it is set and lose the id after
        /// it is removed.
        /// </summary>
        [Fact]
        public void ACheckOperationSetOrRemovedIsSavedWithTheEngineConfiguration()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                Guid listId = Guid.NewGuid(), checkId = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false));
                var file = Path.Combine(eventBroker.ServiceDirectory.FullName, "Extensibility", "Elmerio.Product.EventBroker.OperationEnginePlugInKey.extensibility.config.xml");
                // The wait confirms the list has been saved first, so the later absence of the
                // check id is not just a file that had not been rewritten yet.
                Assert.True(Eventually(() => ReadShared(file).Contains(listId.ToString())));
                var check = Operation(checkId);
                check.Name = "CheckOperation";

                eventBroker.OperationCollector.SetCheckOperation(listId, check);
                Assert.True(Eventually(() => ReadShared(file).Contains(checkId.ToString())));

                eventBroker.OperationCollector.RemoveCheckOperation(listId);
                Assert.True(Eventually(() => !ReadShared(file).Contains(checkId.ToString())));
            }
        }

        /// <summary>
        /// Setting the same trigger group twice must leave it in TriggerGroups.
        /// </summary>
        [Fact]
        public void SettingATriggerGroupAgainKeepsIt()
        {
            using (var eventBroker = new EventBrokerBehindLicence().Start())
            {
                var listId = Guid.NewGuid();
                eventBroker.OperationCollector.AddOperationList(OperationList(listId, false));
                var group = eventBroker.Engine<IGroupEngine>().AddGroup(new GroupInformation("Trigger", null, false));

                eventBroker.Operations.SetTriggerGroupOnOperationList(listId, group);
                eventBroker.Operations.SetTriggerGroupOnOperationList(listId, group);

                Assert.Contains(group, eventBroker.Operations.GetOperationList(listId).TriggerGroups);
            }
        }

        /// <summary>
        /// Each tree operation relinks nodes whose values are MemoryStreams. A disposed
        /// MemoryStream reports CanRead as false, so this test expects none of the kept values to
        /// be disposed. The inserted streams are not checked.
        /// </summary>
        [Fact]
        public void TreeMovesKeepTheValuesTheyRelink()
        {
            var kept = new[] { new MemoryStream(), new MemoryStream(), new MemoryStream() };
            var tree = new Tree<MemoryStream>(kept[0]);
            tree.Add(kept[1]);
            tree.Insert(new MemoryStream());
            tree.AddChild(kept[2]);
            tree.InsertChild(new MemoryStream());
            tree.MoveNext();
            tree.RemoveNode();

            Assert.All(kept, stream => Assert.True(stream.CanRead));
        }

        /// <summary>
        /// Contains also accepts a node. The next and child nodes of the tree count as its own,
        /// while a separate tree with another value does not.
        /// </summary>
        [Fact]
        public void TreeContainsItsOwnNodes()
        {
            var tree = new Tree<string>("a");
            tree.Add("b");
            tree.AddChild("c");

            Assert.True(tree.Contains(tree.Next));
            Assert.True(tree.Contains(tree.Child));
            Assert.False(tree.Contains(new Tree<string>("d")));
        }

        /// <summary>
        /// Expects an empty tree, and a tree whose only node was removed, both to report no value.
        /// </summary>
        [Fact]
        public void AnEmptyTreeOrARemovedNodeContainsNoValue()
        {
            var removed = new Tree<string>("a");
            removed.RemoveNode();

            Assert.False(new Tree<string>().Contains("a"));
            Assert.False(removed.Contains("a"));
        }
    }
}
