/*
 * Exercises the node tree API: attaching and duplicate handling, path and value lookup, walks,
 * filtered traversal, sorting, editing, copying and name checks. Most tests start from a fresh
 * SampleTree and compare results as name arrays built by SampleTree.Names, so order matters in
 * every Assert.Equal on names. Two private helpers support the tests: Traverse collects the names
 * from a TraverseNodes loop, and MoveError checks a refused MoveNodeTo call and returns its
 * message.
 */
using System;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemStorage.Utilities;
using Xunit;

namespace SystemStorage.Tests
{
    /// <summary>
    /// The class has no fields, so each test depends only on the nodes it builds itself.
    /// </summary>
    public class TreeTests
    {
        // Build a tree.
        [Fact]
        public void AttachingBuildsTheTreeAndRefusesDuplicateNamesAndWrongKinds()
        {
            var tree = new SampleTree();
            var parameter = new ParameterType("Gain", "");
            // Gain is a parameter, which Hardware accepts, and attaching it also sets its parent
            // link.
            Assert.True(tree.Hardware.AttachedChildNode(parameter));

            BaseNodeType parent;
            Assert.True(parameter.GetParent(out parent));
            Assert.Same(tree.Hardware, parent);
            // Listing goes by kind rather than by attach order: channels first, then the waveform,
            // then the parameter, even though Wave was attached before Voltage.
            Assert.Equal(new[] { "Voltage", "Current", "Wave", "Gain" }, SampleTree.Names(tree.Hardware.GetNodeChildren(false, TraversalMode.K_BFS)));

            // A name is unique across all of a section's child kinds.
            Assert.False(tree.Hardware.AttachedChildNode(new AliasType("Voltage", "")));
            // The name is new, yet Root refuses a second target section with false; Root exposes a
            // single TargetSections slot.
            Assert.False(tree.Root.AttachedChildNode(new TargetSectionsType("Targets 2", "")));
            // A kind the parent cannot hold at all throws InvalidOperationException instead of
            // returning false as the duplicate cases do.
            Assert.Throws<InvalidOperationException>(() => tree.Hardware.AttachedChildNode(new TargetType("T", "")));
            Assert.Throws<InvalidOperationException>(() => tree.Root.AttachedChildNode(new ChannelType("C", "")));
        }

        [Fact]
        public void AddMultipleFollowsTheDuplicateOp()
        {
            var section = new SectionType("S", "");
            var first = new[] { new ChannelType("AI", ""), new ChannelType("AO", "") };
            // Without a DuplicateOp, both new names go in and the call returns true.
            Assert.True(section.AddMultipleChannelType(ref first));

            var again = new[] { new ChannelType("AI", "") };
            // The default on a clash throws with TreeAddDuplicateItem, and the count check below
            // shows that nothing from the batch was added.
            var error = Assert.Throws<VeriStandException>(() => section.AddMultipleChannelType(ref again));
            Assert.Equal(ErrorCode.TreeAddDuplicateItem, error.Code);
            Assert.Equal(2, section.Channel.Count);

            var renamed = new[] { new ChannelType("AI", ""), new ChannelType("AI_1", "") };
            // Trace: AI clashes with the existing AI, and AI_1 is already claimed by the batch's
            // own second item, so the renamed node becomes AI_2; batch order is kept, so AI_2
            // comes before AI_1.
            Assert.True(section.AddMultipleChannelType(ref renamed, DuplicateOp.Rename));
            Assert.Equal(new[] { "AI", "AO", "AI_2", "AI_1" }, SampleTree.Names(section.Channel));

            var unique = new[] { new ChannelType("AO", ""), new ChannelType("DI", "") };
            // UniqueOnly drops the clashing AO without an error, still returns true, and adds only
            // DI.
            Assert.True(section.AddMultipleChannelType(ref unique, DuplicateOp.UniqueOnly));
            Assert.Equal(new[] { "AI", "AO", "AI_2", "AI_1", "DI" }, SampleTree.Names(section.Channel));
        }

        [Fact]
        public void AttachWithoutCheckTakesSectionsAndParametersOnly()
        {
            var section = new SectionType("S", "");
            // Without the check, two sections named Sub both land under S and no duplicate refusal
            // happens.
            section.AttachedChildNodeWithoutCheck(new SectionType("Sub", ""));
            section.AttachedChildNodeWithoutCheck(new SectionType("Sub", ""));
            section.AttachedChildNodeWithoutCheck(new ParameterType("P", ""));

            Assert.Equal(new[] { "Sub", "Sub", "P" }, SampleTree.Names(section.GetNodeChildren(false, TraversalMode.K_BFS)));
            // Even the unchecked attach throws for a channel, so it accepts only sections and
            // parameters.
            Assert.Throws<InvalidOperationException>(() => section.AttachedChildNodeWithoutCheck(new ChannelType("C", "")));
        }

        // Paths and look-up.
        [Fact]
        public void PathsAndLookupsFindTheNodes()
        {
            var tree = new SampleTree();
            // A '/' inside a name is allowed; NodePathArray keeps the raw name, while NodePath
            // escapes the slash by doubling it.
            var slashed = new ChannelType("In/Out", "chan");
            tree.Hardware.AttachedChildNode(slashed);

            // The root's own name is not part of the path, which starts at Root's child.
            Assert.Equal(new[] { "Targets", "Controller", "Hardware", "In/Out" }, slashed.NodePathArray);
            Assert.Equal("Targets/Controller/Hardware/In//Out", slashed.NodePath);
            BaseNodeType found;
            Assert.True(tree.Root.FindNode(slashed.NodePathArray, out found));
            Assert.Same(slashed, found);
            // A path string is read back into the same names, doubled '/' included.
            tree.Alias.SetDependentNodeValue("Referenced Channel", slashed.NodePath);
            // The alias resolves back to the exact slashed channel, so the doubled slash was read
            // as one name, not as two steps.
            Assert.Same(slashed, tree.Alias.ResolveAliasReference);

            // ID lookup searches the node's own tree: UInt64.MaxValue matches nothing, and an
            // unrelated root cannot find Current.
            Assert.True(tree.Root.FindNode(tree.Current.ID, out found));
            Assert.Same(tree.Current, found);
            Assert.False(tree.Root.FindNode(UInt64.MaxValue, out found));
            Assert.False(new RootType("Other", "").FindNode(tree.Current.ID, out found));
            // A section that is in no root still finds its own descendants by ID.
            var loose = new SectionType("Loose", "");
            var inner = new SectionType("Inner", "");
            loose.AttachedChildNode(inner);
            Assert.True(loose.FindNode(inner.ID, out found));
            Assert.False(new SectionType("Other", "").FindNode(inner.ID, out found));

            // The search reaches past direct children, because Current sits four levels below
            // Root.
            Assert.True(tree.Root.FindFirstChildNodeWithName("Current", out found));
            Assert.Same(tree.Current, found);
            // The single form returns the first node carrying "chan", Voltage; the all-matches
            // form returns three, because the slashed channel added above also carries "chan".
            Assert.Same(tree.Voltage, tree.Root.FindNodeMatchGUID("chan"));
            Assert.Equal(3, tree.Root.FindNodeMatchGUID("chan", true).Length);
            string firstGuid;
            // With several values and false, one node comes back, and firstGuid reports that "hw",
            // Hardware's value, was the one matched.
            Assert.Single(tree.Root.FindNodeMatchGUID(new[] { "alias", "hw" }, false, out firstGuid));
            Assert.Equal("hw", firstGuid);
            BaseNodeType[] matches;
            // No match gives false and an empty array, not null, since Assert.Empty would fail on
            // null.
            Assert.False(tree.Root.FindNodesbyGUID(new[] { "none" }, true, TraversalMode.K_BFS, out matches));
            Assert.Empty(matches);

            // FindGUIDUp searches the ancestors and stops at Controller, the node built with
            // TargetGuid.
            Assert.True(tree.Voltage.FindGUIDUp(SampleTree.TargetGuid, out found));
            Assert.Same(tree.Controller, found);
            // A root's root is itself.
            Assert.Same(tree.Root, tree.Voltage.GetNodeRoot());
            Assert.Same(tree.Root, tree.Root.GetNodeRoot());
            // An ancestor such as Targets counts as relative, but Aliases, a separate branch under
            // the same root, does not.
            Assert.True(tree.Voltage.IsNodeRelative(tree.Targets));
            Assert.False(tree.Voltage.IsNodeRelative(tree.Aliases));

            // Wave shares Controller with Voltage, while Alias sits outside every target.
            Assert.Same(tree.Controller, NodeLookup.GetOwningTarget(tree.Voltage));
            Assert.True(NodeLookup.IsNodeUnderSameTarget(tree.Voltage, tree.Wave));
            Assert.False(NodeLookup.IsNodeUnderSameTarget(tree.Voltage, tree.Alias));
            // The alias resolves to the slashed channel through the path set earlier; a channel
            // resolves to itself, and a section to null.
            Assert.Same(slashed, NodeLookup.ResolveToAChannel(tree.Alias));
            Assert.Same(tree.Voltage, NodeLookup.ResolveToAChannel(tree.Voltage));
            Assert.Null(NodeLookup.ResolveToAChannel(tree.Hardware));
        }

        [Fact]
        public void FindNodePutsBackALeafThatMatchesAMiddleStep()
        {
            var root = new RootType("Root", "");
            var s1 = new SectionType("S1", "");
            var a = new SectionType("A", "");
            root.AttachedChildNode(s1);
            root.AttachedChildNode(a);
            s1.AttachedChildNode(new ChannelType("A", ""));
            s1.AttachedChildNode(new ChannelType("B", ""));
            var x = new ChannelType("X", "");
            a.AttachedChildNode(x);

            BaseNodeType found;
            // B is a sibling of channel A, not its child, so the path fails.
            Assert.False(s1.FindNode(new[] { "A", "B" }, out found));
            // Under root, S1 holds a channel A with nothing under it, so the path fails even
            // though a section A with a child X exists elsewhere.
            Assert.False(root.FindNode(new[] { "S1", "A", "X" }, out found));
            // The failed searches leave the tree unchanged, so the direct path still finds X.
            Assert.True(root.FindNode(new[] { "A", "X" }, out found));
            Assert.Same(x, found);
        }

        // Walk the tree.
        [Fact]
        public void ChildrenAndEnumeratorsWalkEveryKindOfNode()
        {
            var tree = new SampleTree();

            // Neither GetNodeChildren listing includes Root itself; with descendants included, the
            // whole Targets branch comes before the alias, in both modes.
            Assert.Equal(new[] { "Targets", "Aliases" }, SampleTree.Names(tree.Root.GetNodeChildren(false, TraversalMode.K_BFS)));
            Assert.Equal(new[] { "Targets", "Aliases", "Controller", "Hardware", "Wave", "Voltage", "Current", "Supply Voltage" },
                SampleTree.Names(tree.Root.GetNodeChildren(true, TraversalMode.K_BFS)));
            Assert.Equal(new[] { "Targets", "Controller", "Hardware", "Wave", "Voltage", "Current", "Aliases", "Supply Voltage" },
                SampleTree.Names(tree.Root.GetNodeChildren(true, TraversalMode.K_DFS)));
            // DFSEnumerator starts with the node it is called on, unlike GetNodeChildren and
            // ChildOnlyEnumerator.
            Assert.Equal(new[] { "Root", "Targets", "Controller", "Hardware", "Wave", "Voltage", "Current", "Aliases", "Supply Voltage" },
                SampleTree.Names(tree.Root.DFSEnumerator));
            Assert.Equal(new[] { "Targets", "Aliases" }, SampleTree.Names(tree.Root.ChildOnlyEnumerator));

            Assert.Equal(new[] { "Targets", "Controller", "Hardware", "Wave", "Voltage", "Current" }, SampleTree.Names(tree.Targets.BFSEnumerator));
            Assert.Equal(new[] { "Controller" }, SampleTree.Names(tree.Targets.ChildOnlyEnumerator));
            Assert.Equal(new[] { "Controller", "Hardware", "Wave", "Voltage", "Current" }, SampleTree.Names(tree.Controller.DFSEnumerator));
            Assert.Equal(new[] { "Hardware" }, SampleTree.Names(tree.Controller.ChildOnlyEnumerator));
            Assert.Equal(new[] { "Wave", "Voltage", "Current" }, SampleTree.Names(tree.Hardware.ChildOnlyEnumerator));
            // A leaf's BFS walk yields only itself, and its child-only walk is empty.
            Assert.Equal(new[] { "Voltage" }, SampleTree.Names(tree.Voltage.BFSEnumerator));
            Assert.Empty(SampleTree.Names(tree.Voltage.ChildOnlyEnumerator));
            // The walk climbs from the parent up to Root and leaves out the start node.
            Assert.Equal(new[] { "Hardware", "Controller", "Targets", "Root" }, SampleTree.Names(tree.Voltage.TravParentEnumerator));

            // A walk that only moves, reading no node, still goes through every subtree.
            var nodes = tree.Root.DFSEnumerator;
            // Nine is Root plus its eight descendants, the same list the named DFS walk gave
            // above.
            int count = 0;
            while (nodes.MoveNext())
            {
                count++;
            }
            Assert.Equal(9, count);
        }

        [Fact]
        public void TraverseNodesAppliesCompoundAndNegatedFilters()
        {
            var tree = new SampleTree();
            // Only Voltage gets Pin 3, so the pin filter can tell the two channels apart.
            tree.Voltage.SetI32Property("Pin", 3);
            var channels = new TravNdMatchNodeTypeFilter(NodeType.K_CHANNEL);
            var pin3 = new TravNdMatchI32Property("Pin", 3);

            // AND needs both filters to pass, which leaves only Voltage.
            Assert.Equal(new[] { "Voltage" }, Traverse(tree.Root, new TravNdCompoundFilter(new ITraverseNodeFilter[] { channels, pin3 }, TravNdCompoundFilter.CompoundEvaluation.K_AND)));
            // OR keeps a node that passes either filter: the two channels and the alias, in DFS
            // order.
            Assert.Equal(new[] { "Voltage", "Current", "Supply Voltage" },
                Traverse(tree.Root, new TravNdCompoundFilter(new ITraverseNodeFilter[] { channels, new TravNdMatchNodeTypeFilter(NodeType.K_ALIAS) }, TravNdCompoundFilter.CompoundEvaluation.K_OR)));
            // Negating the pin filter keeps Current, the channel without Pin 3; starting at
            // Hardware limits the walk to its subtree.
            Assert.Equal(new[] { "Current" }, Traverse(tree.Hardware, new TravNdCompoundFilter(new ITraverseNodeFilter[] { channels, new TravNdNegateResultFilter(pin3) }, TravNdCompoundFilter.CompoundEvaluation.K_AND)));
            // A null filter lets every node through, and K_UP walks only the ancestors.
            Assert.Equal(new[] { "Hardware", "Controller", "Targets", "Root" }, Traverse(tree.Voltage, null, TraversalMode.K_UP));
        }

        /// <summary>
        /// Calls Next until it returns false and records the name of each Current node; DFS is the
        /// default mode.
        /// </summary>
        private static string[] Traverse(BaseNodeType start, ITraverseNodeFilter filter, TraversalMode mode = TraversalMode.K_DFS)
        {
            var names = new System.Collections.Generic.List<string>();
            var traverse = new TraverseNodes(mode, start, filter);
            while (traverse.Next())
            {
                names.Add(traverse.Current().Name);
            }
            return names.ToArray();
        }

        // Sorted children.
        [Fact]
        public void SortedChildrenFollowTheChosenOrderAndFilters()
        {
            var section = new SectionType("S", "");
            foreach (var name in new[] { "ch 10", "ch 2", "ch 1" })
            {
                section.AttachedChildNode(new ChannelType(name, ""));
            }
            var keep = new SectionType("Keep", "keep");
            section.AttachedChildNode(keep);
            keep.AttachedChildNode(new ChannelType("b", ""));
            keep.AttachedChildNode(new ChannelType("a", ""));
            keep.AttachedChildNode(new AliasType("z", ""));

            // Natural order compares digit runs as numbers, so "ch 2" comes before "ch 10"; the
            // Keep section follows the channels.
            Assert.Equal(new[] { "ch 1", "ch 2", "ch 10", "Keep" }, SampleTree.Names(section.GetSortedNodeChildren(false, true, new string[0])));
            // With natural sorting off, plain string order puts "ch 10" before "ch 2".
            Assert.Equal(new[] { "ch 1", "ch 10", "ch 2", "Keep" }, SampleTree.Names(section.GetSortedNodeChildren(false, false, new string[0])));
            // Keep's value is in the list, so its children follow the top level in the order z, b,
            // a: the alias first, and b still ahead of a.
            Assert.Equal(new[] { "ch 1", "ch 2", "ch 10", "Keep", "z", "b", "a" }, SampleTree.Names(section.GetSortedNodeChildren(true, true, new[] { "keep" })));

            // A branch that fails the leaf filter stays when something under it passes.
            var aliasesOnly = new TravNdMatchNodeTypeFilter(NodeType.K_ALIAS);
            // Keep fails the alias filter but stays as the branch leading to z, while every
            // channel drops out.
            Assert.Equal(new[] { "Keep", "z" }, SampleTree.Names(section.GetSortedNodeChildren(true, true, new string[0], aliasesOnly, null)));
            // The second filter prunes whole branches: it removes Keep and everything under it,
            // leaving the top-level channels.
            var noKeep = new TravNdNegateResultFilter(new TravNdMatchNodeNameFilter("Keep"));
            Assert.Equal(new[] { "ch 1", "ch 2", "ch 10" }, SampleTree.Names(section.GetSortedNodeChildren(true, true, new string[0], null, noKeep)));

            // Numbers after a dot also compare numerically, so 2.1 sorts before 10.1.
            Assert.True(new NaturalSortBaseNodeTypeComparer().Compare(new ChannelType("channel 2.1", ""), new ChannelType("channel 10.1", "")) < 0);
        }

        // Edit the tree.
        [Fact]
        public void RenameMoveRemoveAndReorderEditTheTree()
        {
            var tree = new SampleTree();
            // Renaming to a sibling's name or to a name that starts with '/' is refused; a valid
            // rename shows in the path at once.
            Assert.False(tree.Voltage.RenameNode("Current"));
            Assert.False(tree.Voltage.RenameNode("/V"));
            Assert.True(tree.Voltage.RenameNode("V"));
            Assert.Equal("Targets/Controller/Hardware/V", tree.Voltage.NodePath);

            Error error;
            // A successful move returns the shared Error.NoError instance, and the node leaves
            // Hardware's channel list.
            Assert.True(tree.Voltage.MoveNodeTo(tree.Aliases, out error));
            Assert.Same(Error.NoError, error);
            Assert.Equal("Aliases/V", tree.Voltage.NodePath);
            Assert.DoesNotContain(tree.Voltage, tree.Hardware.Channel);

            // A removed node is no longer found by its old path, and it reports no parent.
            tree.Current.RemoveNode();
            BaseNodeType found;
            Assert.False(tree.Root.FindNode(new[] { "Targets", "Controller", "Hardware", "Current" }, out found));
            Assert.False(tree.Current.GetParent(out found));

            var first = new[] { new ChannelType("A", ""), new ChannelType("B", "") };
            tree.Hardware.AddMultipleChannelType(ref first);
            // Voltage has moved and Current is removed, so A and B are Hardware's only channels,
            // and this array is a complete reordering.
            Assert.True(tree.Hardware.ReorderChannelTypeChildNodes(new BaseNodeType[] { first[1], first[0] }));
            Assert.Equal(new[] { "B", "A" }, SampleTree.Names(tree.Hardware.Channel));
            // A list that leaves out a channel, or that names a node outside Hardware, throws, and
            // the order stays B, A.
            Assert.Throws<VeriStandException>(() => tree.Hardware.ReorderChannelTypeChildNodes(new BaseNodeType[] { first[1] }));
            Assert.Throws<VeriStandException>(() => tree.Hardware.ReorderChannelTypeChildNodes(new BaseNodeType[] { first[1], tree.Voltage }));
            Assert.Equal(new[] { "B", "A" }, SampleTree.Names(tree.Hardware.Channel));
        }

        [Fact]
        public void MoveNodeToGivesEachRefusalReason()
        {
            var tree = new SampleTree();
            // This channel under Aliases sets up the name clash for the last refusal below.
            tree.Aliases.AttachedChildNode(new ChannelType("Voltage", ""));
            Assert.Equal("Cannot move node to same parent.", MoveError(tree.Voltage, tree.Hardware));
            Assert.Equal("Cannot move node to itself.", MoveError(tree.Hardware, tree.Hardware));
            // Hardware lies under Controller, so Controller cannot move into it.
            Assert.Equal("Cannot move node to a child of itself.", MoveError(tree.Controller, tree.Hardware));
            // Controller is a target and does not take channels.
            Assert.Equal("Parent node cannot accept this type of node.", MoveError(tree.Voltage, tree.Controller));
            var otherRoot = new RootType("Other", "");
            var otherTargets = new TargetSectionsType("More Targets", "");
            otherRoot.AttachedChildNode(otherTargets);
            // Root already holds Targets, so a second target section is refused, and otherTargets
            // stays under its old root.
            Assert.Equal("Parent node cannot accept this type of node.", MoveError(otherTargets, tree.Root));
            Assert.Same(otherTargets, otherRoot.TargetSections);
            Assert.Equal("Parent node already contains a node with this name.", MoveError(tree.Voltage, tree.Aliases));
            // After every refusal, Voltage is still in Hardware.
            Assert.Contains(tree.Voltage, tree.Hardware.Channel);

            // A node with no parent moves under a section that is in no tree.
            var loose = new ChannelType("Loose", "");
            Error error;
            // The path of a node under a parentless section starts with the section's own name.
            Assert.True(loose.MoveNodeTo(new SectionType("Apart", ""), out error));
            Assert.Equal("Apart/Loose", loose.NodePath);
        }

        /// <summary>
        /// Every refusal shares one error code, so callers tell the reasons apart only by the
        /// returned message.
        /// </summary>
        private static string MoveError(BaseNodeType node, BaseNodeType newParent)
        {
            Error error;
            Assert.False(node.MoveNodeTo(newParent, out error));
            Assert.Equal(unchecked((ErrorCode)(-307676)), error.Code);
            return error.Message;
        }

        // Copy.
        [Fact]
        public void CopiesKeepValuesAndDeepCopiesKeepChildren()
        {
            var tree = new SampleTree();
            // Units, a double property and an error are set so the copy constructor can be shown
            // to carry each of them.
            tree.Voltage.Units = "V";
            tree.Voltage.SetDoubleProperty("Scale", 2.5);
            tree.Voltage.AddError("E", true, 1, "bad");

            // The copy keeps the name, units, properties and errors but gets its own Identifier.
            var channel = new ChannelType(tree.Voltage);
            Assert.Equal("Voltage", channel.Name);
            Assert.Equal("V", channel.Units);
            Assert.NotEqual(tree.Voltage.Identifier, channel.Identifier);
            double scale;
            Assert.True(channel.GetDoubleProperty("Scale", out scale));
            Assert.Equal(2.5, scale);
            Assert.Single(channel.Errors);

            // DeepCopy and Clone both keep the row and column dimensions.
            var parameter = new ParameterType("P", "") { RowDim = 2, ColDim = 3 };
            var parameterCopy = (ParameterType)parameter.DeepCopy();
            Assert.Equal(2, parameterCopy.RowDim);
            Assert.Equal(3, parameterCopy.ColDim);
            Assert.Equal(3, parameter.Clone().ColDim);

            // ShallowCopy keeps the waveform's data type and units.
            var waveform = (WaveformType)new WaveformType("W", "", WaveformTypeDataType.ComplexDouble) { Units = "s" }.ShallowCopy();
            Assert.Equal(WaveformTypeDataType.ComplexDouble, waveform.DataType);
            Assert.Equal("s", waveform.Units);

            // A shallow copy of a section has no children, while DeepCopy of Root rebuilds the
            // whole tree with new node objects.
            Assert.Empty(((SectionType)tree.Hardware.ShallowCopy()).GetNodeChildren(false, TraversalMode.K_BFS));
            var rootCopy = (RootType)tree.Root.DeepCopy();
            Assert.Equal(SampleTree.Names(tree.Root.DFSEnumerator), SampleTree.Names(rootCopy.DFSEnumerator));
            Assert.NotSame(tree.Voltage, rootCopy.TargetSections.Target[0].Section[0].Channel[0]);
            // The section, target, target section and root copy constructors copy the node itself
            // but none of its children.
            Assert.Equal("Aliases", new SectionType(tree.Aliases).Name);
            Assert.Empty(new TargetType(tree.Controller).Section);
            Assert.Empty(new TargetSectionsType(tree.Targets).Target);
            Assert.Empty(new RootType(tree.Root).Section);
        }

        // Name rules.
        [Fact]
        public void NameRulesRefuseEmptyControlAndEdgeSlashNames()
        {
            // A '/' inside a name is fine; an empty name, a leading or trailing '/', a tab and DEL
            // are all refused.
            Assert.True(NodeNameValidator.ValidateNameFormat("In/Out"));
            Assert.False(NodeNameValidator.ValidateNameFormat(""));
            Assert.False(NodeNameValidator.ValidateNameFormat("/In"));
            Assert.False(NodeNameValidator.ValidateNameFormat("In/"));
            Assert.False(NodeNameValidator.ValidateNameFormat("In\tOut"));
            Assert.False(NodeNameValidator.ValidateNameFormat("In\u007F"));
            // Constructors apply the same rules and throw ArgumentException, here for a newline
            // and for an empty root name.
            Assert.Throws<ArgumentException>(() => new ChannelType("A\nB", ""));
            Assert.Throws<ArgumentException>(() => new RootType("", ""));
        }
    }
}
