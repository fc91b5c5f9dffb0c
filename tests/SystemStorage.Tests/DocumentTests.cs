/*
 * Round-trips sample trees through DocumentType.Save and Load in a temporary folder, then checks
 * that the loaded tree keeps its node names, typed properties, node and data-source links,
 * dependent-file paths and node errors. Each test builds its own SampleTree. SaveAndLoad writes
 * one fixed file name and reads it into a fresh document, validating against the schema beside the
 * test binaries. Other tests drive node errors and the StorageWatcher of a loaded document: the
 * order of its error events, and how modification notifications are counted and suppressed. xUnit
 * makes a new instance per test, so each test gets its own folder, which Dispose deletes.
 */
using System;
using System.Collections.Generic;
using System.IO;
using NationalInstruments.VeriStand.SystemStorage;
using Xunit;

namespace SystemStorage.Tests
{
    public class DocumentTests : IDisposable
    {
        /// <summary>
        /// Made when the test instance is constructed, so no two tests share a folder or its
        /// system.xml.
        /// </summary>
        private readonly string dir = Directory.CreateTempSubdirectory().FullName;

        /// <summary>
        /// Load validates against this schema, so the .xsd has to sit in the test assembly's output
        /// folder.
        /// </summary>
        private static readonly string Schema = Path.Combine(AppContext.BaseDirectory, "SystemStorage.xsd");

        public void Dispose()
        {
            // Recursive, because tests leave saved XML and data files in the folder.
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Loads into a new DocumentType rather than reusing the saved one, so nothing can carry
        /// over in memory. Each assert passes the error text as its message, and the loaded
        /// document must remember the exact path it was read from.
        /// </summary>
        private DocumentType SaveAndLoad(DocumentType document)
        {
            string file = Path.Combine(dir, "system.xml");
            string error;
            Assert.True(document.Save(file, out error), error);
            var loaded = new DocumentType();
            Assert.True(loaded.Load(file, Schema, out error), error);
            Assert.Equal(file, loaded.DocumentFilePath);
            return loaded;
        }

        /// <summary>
        /// The loaded tree holds new objects, so nodes are matched by path; a missing path fails
        /// with that path as the message.
        /// </summary>
        private static BaseNodeType Find(DocumentType document, BaseNodeType original)
        {
            BaseNodeType found;
            Assert.True(document.Root.FindNode(original.NodePathArray, out found), original.NodePath);
            return found;
        }

        // The document.
        [Fact]
        public void SaveThenLoadGivesTheSameTreePropertiesAndLinks()
        {
            var tree = new SampleTree();
            // Both links are made by node object: the alias reference here and the data source
            // below, each pointing at Voltage.
            tree.Alias.SetDependentNodeValue("Referenced Channel", tree.Voltage);
            tree.Current.SetDataSourceValue("Source", tree.Voltage);
            tree.Voltage.SetDoubleArrayProperty("Scale", new[] { 1.5, 2.5 });
            tree.Voltage.Units = "V";
            tree.Controller.AddError("Config", false, 7, "check it");
            // Given as an absolute path inside the folder the document is saved to; after loading,
            // the asserts below expect it back as Relative with only the file name.
            tree.Voltage.SetDependentFileValue("Near", Path.Combine(dir, "near.bin"), DependentFilePropertyType.Absolute, "", false, "", "", "");
            var document = new DocumentType { Root = tree.Root, Content = DocumentTypeContent.Export };
            // A non-default major version shows the Version element survives the round trip.
            document.Version.Major = 2;

            var loaded = SaveAndLoad(document);

            // Depth-first name sequences check the names and also their order and nesting.
            Assert.Equal(SampleTree.Names(tree.Root.DFSEnumerator), SampleTree.Names(loaded.Root.DFSEnumerator));
            // The loaded root points back at the document that loaded it.
            Assert.Same(loaded, loaded.Root.DocOwner);
            Assert.Equal(DocumentTypeContent.Export, loaded.Content);
            Assert.Equal(2u, loaded.Version.Major);
            var voltage = (ChannelType)Find(loaded, tree.Voltage);
            double[] scale;
            voltage.GetDoubleArrayProperty("Scale", out scale);
            Assert.Equal(new[] { 1.5, 2.5 }, scale);
            Assert.Equal("V", voltage.Units);
            string path, version, rtDest, target, md5;
            DependentFilePropertyType type;
            bool force;
            voltage.GetDependentFileValue("Near", out path, out type, out version, out force, out rtDest, out target, out md5);
            Assert.Equal(DependentFilePropertyType.Relative, type);
            Assert.Equal("near.bin", path);
            // Assert.Same shows the alias was rebuilt to the loaded node object, not left as a
            // bare path.
            Assert.Same(voltage, ((AliasType)Find(loaded, tree.Alias)).ResolveAliasReference);
            BaseNodeType source, parent;
            Find(loaded, tree.Current).GetDataSourceNodeValue("Source", out source);
            Assert.Same(voltage, source);
            Assert.True(voltage.GetParent(out parent));
            Assert.Equal("Hardware", parent.Name);
            Assert.Equal("check it", Assert.Single(Find(loaded, tree.Controller).Errors).Message);
            Assert.Empty(loaded.Root.Section[0].Section);
            // Loading alone leaves the watcher's modification flag clear.
            Assert.False(loaded.StorageWatcher.HasModification);
        }

        [Fact]
        public void AFileWithAnotherDocumentElementIsRefusedWithAReason()
        {
            var tree = new SampleTree();
            var document = new DocumentType { Root = tree.Root };
            string file = Path.Combine(dir, "other.xml");
            // The file is well formed, but its document element is not the expected one; the error
            // must name it.
            File.WriteAllText(file, "<?xml version=\"1.0\"?><Other Content=\"Definition\"><Root Name=\"R\" /></Other>");

            string error;
            Assert.False(document.Load(file, Schema, out error));
            Assert.Contains("Other", error);
            // A failed load leaves the document's root and its empty file path untouched.
            Assert.Same(tree.Root, document.Root);
            Assert.Equal(string.Empty, document.DocumentFilePath);
            // A file that does not exist also fails, with a non-empty reason.
            Assert.False(document.Load(Path.Combine(dir, "absent.xml"), Schema, out error));
            Assert.NotEmpty(error);

            // A failed load or save lets go of its file.
            File.Open(file, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
            // A U+0001 control character cannot be written in XML 1.0, so the next Save fails.
            tree.Voltage.SetStringProperty("Note", "\u0001");
            string saved = Path.Combine(dir, "saved.xml");
            Assert.False(document.Save(saved, out error));
            // FileShare.None makes this open throw while any handle on the file is still open, so
            // it passes only if the failed Save closed what it had written.
            File.Open(saved, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void AWaveformLinkIsSavedUnderItsNodesCurrentPath()
        {
            var tree = new SampleTree();
            tree.Wave.SetDependentNodeValue("Channel", tree.Voltage);
            // The rename comes after the link is made, so the saved link must carry the new path,
            // not the one it was made with.
            tree.Voltage.RenameNode("Volts");

            var loaded = SaveAndLoad(new DocumentType { Root = tree.Root });

            BaseNodeType linked;
            Find(loaded, tree.Wave).GetDependentNodeValue("Channel", out linked);
            // The link resolves to the loaded Voltage object, found under its renamed path.
            Assert.Same(Find(loaded, tree.Voltage), linked);
        }

        // Errors and watching.
        [Fact]
        public void NodeErrorsAreAddedReplacedRemovedAndCopied()
        {
            var node = new ChannelType("C", "");
            node.AddError("A", true, 1, "first");
            // The same key replaces the earlier entry, so the codes read 2 then 3, not 1, 2, 3.
            node.AddError("A", true, 2, "replaced");
            node.AddError("B", false, 3, "warning");
            Assert.Equal(new[] { 2, 3 }, Array.ConvertAll(node.getAllErrors(), e => e.Code));

            var copy = new ChannelType("D", "");
            // Both errors are copied, whatever their boolean argument was.
            copy.DuplicatePublicErrors(node);
            Assert.Equal(2, copy.getAllErrors().Length);

            node.RemoveError("A");
            Assert.Equal("B", Assert.Single(node.getAllErrors()).Key);
            node.RemoveAllError();
            Assert.Empty(node.getAllErrors());
            // Clearing the source leaves the copy's two errors, so the copy holds entries of its
            // own.
            Assert.Equal(2, copy.Errors.Count);
        }

        [Fact]
        public void TheWatcherOfALoadedDocumentCountsErrorsAndReportsModifications()
        {
            var tree = new SampleTree();
            // Set before saving, so that later the array property is one read back from the file.
            tree.Voltage.SetU32ArrayProperty("Pins", new uint[] { 1 });
            var loaded = SaveAndLoad(new DocumentType { Root = tree.Root });
            var watcher = loaded.StorageWatcher;
            var actions = new List<string>();
            var counts = new List<int>();
            int modified = 0;
            watcher.onSystemErrorChangeEvent += e => actions.Add(e.m_action + ":" + e.m_node.Name);
            watcher.onSystemErrorCountChangedEvent += e => counts.Add(e.ErrorCount);
            watcher.onSystemModifiedEvent += () => modified++;
            var voltage = Find(loaded, tree.Voltage);

            voltage.AddError("E1", true, 1, "one");
            voltage.AddError("E2", true, 2, "two");
            // Two errors on one node count as one, because ErrorCount counts nodes in error, not
            // error entries.
            Assert.Equal(1, watcher.ErrorCount);
            Assert.True(watcher.HasAnyError);
            Assert.True(watcher.IsNodeInErrorCollection(voltage));
            Assert.Same(voltage, Assert.Single(watcher.ErrorInSystem));
            voltage.RemoveAllError();
            Assert.False(watcher.HasAnyError);
            // The first error adds the node, the second only refreshes its list, and clearing
            // removes it. The count event fires only when the node count changes, giving 1 then 0.
            Assert.Equal(new[]
            {
                OnErrorChangeEventArgs.K_NEW_NODE_IN_ERR_SYSTEM + ":Voltage",
                OnErrorChangeEventArgs.K_REFRESH_NODE_ERR_LIST + ":Voltage",
                OnErrorChangeEventArgs.K_REMOVE_NODE_FROM_ERR_SYSTEM + ":Voltage",
            }, actions);
            Assert.Equal(new[] { 1, 0 }, counts);
            // Raises the count event again with the current count, 0, even though nothing changed.
            watcher.FireCountEvent();
            Assert.Equal(new[] { 1, 0, 0 }, counts);

            Assert.True(watcher.HasModification);
            // Three error changes raised the modified event only once while the flag stayed set.
            Assert.Equal(1, modified);
            watcher.ResetModificationFlag();
            Assert.False(watcher.HasModification);

            // An array property loaded from the file still reports its changes.
            voltage.SetU32ArrayProperty("Pins", new uint[] { 2 });
            Assert.True(watcher.HasModification);
            // Once the flag is reset, the next change raises the event again.
            Assert.Equal(2, modified);

            watcher.ResetModificationFlag();
            watcher.SupressNotification();
            voltage.SetStringProperty("Note", "x");
            // While notification is suppressed, the change raises no event.
            Assert.Equal(2, modified);
            watcher.UnsupressNotification();
            // Unsuppressing raises the held-back notification, bringing the count to 3.
            Assert.Equal(3, modified);
        }

        [Fact]
        public void AnObservingNodeHearsTheChangesOfTheNodeItWatches()
        {
            var tree = new SampleTree();
            var heard = new List<string>();
            tree.Alias.onNodeChangeEvent += (action, source, data) => heard.Add(action + ":" + source);
            // Alias observes Voltage under the key "watch"; the same key is passed later to stop.
            tree.Alias.startMonitoringDependent(tree.Voltage, "watch");
            // The document object is not kept; only its constructor's effect on the tree matters
            // here.
            new DocumentType { Root = tree.Root };

            Assert.Equal(new BaseNodeType[] { tree.Alias }, tree.Voltage.GetObservingNodes());
            tree.Voltage.SetBooleanProperty("On", true);
            // Only the last heard entry is checked: a property-changed action whose source is
            // Voltage's ID.
            Assert.Equal(OnNodeChangeEventArgs.K_PROPERTY_CHANGED + ":" + tree.Voltage.ID, heard[heard.Count - 1]);

            tree.Alias.stopMonitoringDependent(tree.Voltage, "watch");
            Assert.Empty(tree.Voltage.GetObservingNodes());
            int before = heard.Count;
            tree.Voltage.SetBooleanProperty("On", false);
            // After stopping, a further change adds nothing to heard.
            Assert.Equal(before, heard.Count);
        }
    }
}
