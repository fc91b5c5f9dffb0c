/*
 * Exercises the node property store: every typed getter and setter, temp properties named with a
 * leading underscore, kind checks on reads, and removing, clearing and duplicating properties.
 * Link tests cover links made by object or by path, which follow a rename or a move. Such links
 * turn into errors when the target goes away or is not a channel, and are relinked when a subtree
 * moves to another tree. Dependent-file properties are checked for MD5, resolution against
 * folders, and errors raised and cleared as files vanish and return, which a polling helper waits
 * for. Channel flags, shape, value tables and renaming the model in parameter expressions come
 * last.
 */
using System;
using System.IO;
using System.Threading;
using NationalInstruments.VeriStand;
using NationalInstruments.VeriStand.Internal;
using NationalInstruments.VeriStand.SystemStorage;
using NationalInstruments.VeriStand.SystemStorage.Utilities;
using Xunit;

namespace SystemStorage.Tests
{
    public class PropertyTests
    {
        // Typed properties.
        [Fact]
        public void EachKindOfPropertyReadsBackWhatWasSet()
        {
            var node = new ChannelType("C", "");
            // SetStringProperty returns false when it creates the property and true when it
            // replaces one.
            Assert.False(node.SetStringProperty("String", "text"));
            Assert.True(node.SetStringProperty("String", "again"));
            node.SetBooleanProperty("Bool", true);
            node.SetI16Property("I16", -16);
            node.SetI32Property("I32", -32);
            node.SetI64Property("I64", -64);
            node.SetU16Property("U16", 16);
            node.SetU32Property("U32", 32);
            node.SetU64Property("U64", 64);
            node.SetDoubleProperty("Double", 0.5);
            node.SetBinaryStringProperty("Binary", new byte[] { 1, 2 });
            // A variant is stored as a type byte array plus a data byte array, and read back as
            // the same two arrays.
            node.SetVariantProperty("Variant", new byte[] { 7 }, new byte[] { 8, 9 });
            node.SetDoubleArrayProperty("Doubles", new[] { 1.5 });
            node.SetBooleanArrayProperty("Bools", new[] { true, false });
            node.SetI16ArrayProperty("I16s", new short[] { -1 });
            node.SetI32ArrayProperty("I32s", new[] { -2 });
            node.SetI64ArrayProperty("I64s", new long[] { -3 });
            node.SetU16ArrayProperty("U16s", new ushort[] { 1 });
            node.SetU32ArrayProperty("U32s", new uint[] { 2 });
            node.SetU64ArrayProperty("U64s", new ulong[] { 3 });
            node.SetStringArrayProperty("Strings", new[] { "a", "b" });
            var dictionary = new DictionaryProperty();
            dictionary.AddString("name", "x");
            dictionary.AddArrI32("pins", new[] { 4, 5 });
            node.SetDictionaryProperty("Dictionary", dictionary);
            // The empty dictionary still counts as an element, so the array reads back with length
            // 2.
            node.SetDictionaryArrayProperty("Dictionaries", new[] { dictionary, new DictionaryProperty() });

            string text; bool flag; short i16; int i32; long i64; ushort u16; uint u32; ulong u64; double dbl;
            byte[] binary, variantType, variantData;
            Assert.True(node.GetStringProperty("String", out text)); Assert.Equal("again", text);
            node.GetBooleanProperty("Bool", out flag); Assert.True(flag);
            node.GetI16Property("I16", out i16); Assert.Equal(-16, i16);
            node.GetI32Property("I32", out i32); Assert.Equal(-32, i32);
            node.GetI64Property("I64", out i64); Assert.Equal(-64, i64);
            node.GetU16Property("U16", out u16); Assert.Equal(16, u16);
            node.GetU32Property("U32", out u32); Assert.Equal(32u, u32);
            node.GetU64Property("U64", out u64); Assert.Equal(64ul, u64);
            node.GetDoubleProperty("Double", out dbl); Assert.Equal(0.5, dbl);
            node.GetBinaryStringProperty("Binary", out binary); Assert.Equal(new byte[] { 1, 2 }, binary);
            node.GetVariantValue("Variant", out variantType, out variantData);
            Assert.Equal(new byte[] { 7 }, variantType);
            Assert.Equal(new byte[] { 8, 9 }, variantData);

            double[] doubles; bool[] bools; short[] i16s; int[] i32s; long[] i64s; ushort[] u16s; uint[] u32s; ulong[] u64s; string[] strings;
            node.GetDoubleArrayProperty("Doubles", out doubles); Assert.Equal(new[] { 1.5 }, doubles);
            node.GetBooleanArrayProperty("Bools", out bools); Assert.Equal(new[] { true, false }, bools);
            node.GetI16ArrayProperty("I16s", out i16s); Assert.Equal(new short[] { -1 }, i16s);
            node.GetI32ArrayProperty("I32s", out i32s); Assert.Equal(new[] { -2 }, i32s);
            node.GetI64ArrayProperty("I64s", out i64s); Assert.Equal(new long[] { -3 }, i64s);
            node.GetU16ArrayProperty("U16s", out u16s); Assert.Equal(new ushort[] { 1 }, u16s);
            node.GetU32ArrayProperty("U32s", out u32s); Assert.Equal(new uint[] { 2 }, u32s);
            node.GetU64ArrayProperty("U64s", out u64s); Assert.Equal(new ulong[] { 3 }, u64s);
            node.GetStringArrayProperty("Strings", out strings); Assert.Equal(new[] { "a", "b" }, strings);

            DictionaryProperty readDictionary;
            DictionaryProperty[] readDictionaries;
            node.GetDictionaryProperty("Dictionary", out readDictionary);
            Assert.True(readDictionary.GetString("name", out text)); Assert.Equal("x", text);
            Assert.True(readDictionary.GetArrI32("pins", out i32s)); Assert.Equal(new[] { 4, 5 }, i32s);
            // RemoveElement returns true for an existing key, after which that key reads as
            // missing.
            Assert.True(readDictionary.RemoveElement("name"));
            Assert.False(readDictionary.GetString("name", out text));
            node.GetDictionaryArrayProperty("Dictionaries", out readDictionaries);
            Assert.Equal(2, readDictionaries.Length);

            PropertyContent type;
            // Both lookups report the stored kind; a name with no property gives false.
            Assert.True(node.HasNodeProperty("U32s", out type)); Assert.Equal(PropertyContent.K_U32ARR, type);
            Assert.True(node.GetNodePropertyType("Dictionary", out type)); Assert.Equal(PropertyContent.K_DICTIONARY, type);
            Assert.False(node.HasNodeProperty("Missing", out type));
            // Only "String" comes back: the string array "Strings" is a different kind.
            Assert.Equal(new[] { "String" }, node.GetAllPropertiesWithType(PropertyContent.K_STRING));
            string[] names;
            PropertyContent[] types;
            node.GetNodeProperties(out names, out types);
            // 22 is one per setter above: eleven scalar kinds including binary and variant, nine
            // arrays, and the two dictionary properties.
            Assert.Equal(22, names.Length);
            Assert.Equal(PropertyContent.K_BINARYSTRING, types[Array.IndexOf(names, "Binary")]);
        }

        [Fact]
        public void TempPropertiesAreKeptApartFromProperties()
        {
            var node = new SectionType("S", "");
            node.SetI32Property("_scratch", 1);
            node.SetI32Property("kept", 2);

            // The leading underscore puts _scratch in TempProperties and leaves Properties with
            // only "kept".
            Assert.Single(node.TempProperties);
            Assert.Single(node.Properties);
            // Listing by kind returns regular properties before temp ones.
            Assert.Equal(new[] { "kept", "_scratch" }, node.GetAllPropertiesWithType(PropertyContent.K_I32));
            int value;
            // The ordinary getter reads temp properties too.
            Assert.True(node.GetI32Property("_scratch", out value));
            Assert.Equal(1, value);
        }

        [Fact]
        public void ReadingAsTheWrongKindThrowsAndRemovingAMissingPropertyFails()
        {
            var node = new ChannelType("C", "");
            node.SetDoubleProperty("Scale", 1.0);
            string text;
            // Reading a double as a string throws; the thrown exception wraps an
            // InvalidOperationException, so the inner one is checked.
            var error = Assert.ThrowsAny<Exception>(() => node.GetStringProperty("Scale", out text));
            Assert.IsType<InvalidOperationException>(error.InnerException);
            int[] pins;
            Assert.IsType<InvalidOperationException>(Assert.ThrowsAny<Exception>(() => node.GetI32ArrayProperty("Scale", out pins)).InnerException);
            // A missing name is not an error: the getter just returns false.
            Assert.False(node.GetStringProperty("Missing", out text));

            Error removeError;
            Assert.False(node.RemoveProperty("Missing", out removeError));
            // Failure is reported through the Error out value with this message; success gives the
            // shared Error.NoError instance.
            Assert.Equal("Could not find matching property.", removeError.Message);
            Assert.True(node.RemoveProperty("Scale", out removeError));
            Assert.Same(Error.NoError, removeError);
            Assert.Empty(node.Properties);
        }

        [Fact]
        public void ClearAndDuplicatePropertiesReplaceTheWholeSet()
        {
            var tree = new SampleTree();
            tree.Voltage.SetStringProperty("Units", "V");
            tree.Voltage.SetDependentNodeValue("Partner", tree.Current);
            tree.Current.SetI32Property("Old", 1);
            // This absolute file does not exist, so Current starts with exactly one error.
            tree.Current.SetDependentFileValue("Gone", "/no/such/file.bin", DependentFilePropertyType.Absolute, "", false, "", "", "");
            Assert.Single(tree.Current.getAllErrors());

            // The whole set of Current's properties is replaced by Voltage's: Old is gone, and the
            // dependent-file property goes with its error.
            tree.Current.DuplicateProperties(tree.Voltage);
            Assert.Empty(tree.Current.getAllErrors());
            string units;
            int old;
            Assert.True(tree.Current.GetStringProperty("Units", out units));
            Assert.False(tree.Current.GetI32Property("Old", out old));
            BaseNodeType partner;
            tree.Current.GetDependentNodeValue("Partner", out partner);
            // The copied link keeps its target, Current, even though Current itself now holds it.
            Assert.Same(tree.Current, partner);

            tree.Current.ClearProperties();
            Assert.Empty(tree.Current.Properties);
        }

        // Node links.
        [Fact]
        public void ALinkMadeByPathFollowsRenameAndMoveAndIsClearedWhenItsNodeIsRemoved()
        {
            var tree = new SampleTree();
            // Made from a path string rather than a node object; it resolves at once and raises no
            // error.
            tree.Alias.SetDependentNodeValue("Referenced Channel", "Targets/Controller/Hardware/Voltage");
            tree.Current.SetDataSourceValue("Source", tree.Voltage);
            Assert.Same(tree.Voltage, tree.Alias.ResolveAliasReference);
            Assert.Empty(tree.Alias.getAllErrors());

            tree.Voltage.RenameNode("Volts");
            string path;
            tree.Alias.GetDependentNodeValue("Referenced Channel", out path);
            // Renaming the target rewrites the stored path's last segment.
            Assert.Equal("Targets/Controller/Hardware/Volts", path);
            tree.Voltage.MoveNodeTo(tree.Aliases);
            tree.Current.GetDataSourceNodeValue("Source", out path);
            // Moving the target under Aliases rewrites the data-source path to match.
            Assert.Equal("Aliases/Volts", path);

            tree.Voltage.RemoveNode();
            // Removing the target nulls both links. The alias gets one error keyed by its property
            // name, and the data source gets one error with the code asserted below.
            Assert.Null(tree.Alias.ResolveAliasReference);
            var error = Assert.Single(tree.Alias.getAllErrors());
            Assert.Equal("Referenced Channel", error.Key);
            BaseNodeType source;
            tree.Current.GetDataSourceNodeValue("Source", out source);
            Assert.Null(source);
            Assert.Equal(-307828, Assert.Single(tree.Current.getAllErrors()).Code);
        }

        [Fact]
        public void ALinkToAMissingNodeOrANonChannelSourceIsAnError()
        {
            var tree = new SampleTree();
            tree.Alias.SetDependentNodeValue("Referenced Channel", "Targets/Nowhere");
            // A path that leads to no node leaves the reference null and adds one error.
            Assert.Null(tree.Alias.ResolveAliasReference);
            Assert.Single(tree.Alias.getAllErrors());

            tree.Current.SetDataSourceValue("Source", tree.Hardware);
            // Hardware is refused as a data source with a "not a channel" error; the alias is
            // accepted, and that clears the error.
            Assert.Contains("not a channel", Assert.Single(tree.Current.getAllErrors()).Message);
            tree.Current.SetDataSourceValue("Source", tree.Alias);
            Assert.Empty(tree.Current.getAllErrors());

            // A node of another tree gives only its path.
            var other = new SampleTree();
            tree.Current.SetDependentNodeValue("Other", other.Voltage);
            BaseNodeType linked;
            tree.Current.GetDependentNodeValue("Other", out linked);
            // The other tree's Voltage has the same path as this tree's, so the link resolves to
            // this tree's node.
            Assert.Same(tree.Voltage, linked);
        }

        [Fact]
        public void MovingToAnotherTreeRelinksLinksIntoTheMovedPart()
        {
            var tree = new SampleTree();
            tree.Wave.SetDependentNodeValue("Channel", tree.Voltage);
            tree.Current.SetDataSourceValue("Source", tree.Voltage);
            var other = new SampleTree();
            var landing = new SectionType("Landing", "");
            // Landing hangs under the other tree's root, so moving Hardware there moves it between
            // trees.
            other.Root.AttachedChildNode(landing);

            Error error;
            Assert.True(tree.Hardware.MoveNodeTo(landing, out error));
            BaseNodeType linked;
            tree.Wave.GetDependentNodeValue("Channel", out linked);
            // Both links still give the moved Voltage object, though its path has changed.
            Assert.Same(tree.Voltage, linked);
            tree.Current.GetDataSourceNodeValue("Source", out linked);
            Assert.Same(tree.Voltage, linked);
            Assert.Equal("Landing/Hardware/Voltage", tree.Voltage.NodePath);
            Assert.Same(other.Root, tree.Voltage.GetNodeRoot());
        }

        // Dependent files.
        [Fact]
        public void ADependentFileGetsItsMD5AndAnErrorWhileTheFileIsMissing()
        {
            // Each dependent-file test makes its own folder and deletes it at the end.
            string dir = Directory.CreateTempSubdirectory().FullName;
            string file = Path.Combine(dir, "data.bin");
            File.WriteAllText(file, "abc");
            var tree = new SampleTree();

            tree.Voltage.SetDependentFileValue("File", file, DependentFilePropertyType.Absolute, "1.0", false, "", "", "");
            string path, version, rtDest, target, md5;
            DependentFilePropertyType type;
            bool force;
            Assert.True(tree.Voltage.GetDependentFileValue("File", out path, out type, out version, out force, out rtDest, out target, out md5));
            Assert.Equal(file, path);
            Assert.Equal("1.0", version);
            // The MD5 of the three bytes written, as 32 uppercase hex digits.
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", md5);
            Assert.Empty(tree.Voltage.getAllErrors());

            tree.Voltage.SetDependentFileValue("Missing", Path.Combine(dir, "none.bin"), DependentFilePropertyType.Absolute, "", false, "", "", "");
            // The absent file adds one error with this code; the existing file's property has
            // none.
            Assert.Equal(-307832, Assert.Single(tree.Voltage.getAllErrors()).Code);

            File.Delete(file);
            // Deleting a file in use raises an error on its property with no call from the test,
            // so it polls until there are two errors, and again after rewriting until there is
            // one.
            Assert.True(WaitFor(() => tree.Voltage.getAllErrors().Length == 2));
            File.WriteAllText(file, "abc");
            Assert.True(WaitFor(() => tree.Voltage.getAllErrors().Length == 1));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void RelativeAndCommonFolderFilesResolveAgainstTheirFolders()
        {
            string dir = Directory.CreateTempSubdirectory().FullName;
            File.WriteAllText(Path.Combine(dir, "near.bin"), "abc");
            var tree = new SampleTree();
            var document = new DocumentType { Root = tree.Root };
            tree.Current.SetDependentFileValue("Early", "near.bin", DependentFilePropertyType.Relative, "", false, "", "", "");
            // Before the document is saved, a relative path has no folder to resolve against, so
            // it is an error.
            Assert.Single(tree.Current.getAllErrors());
            string error;
            Assert.True(document.Save(Path.Combine(dir, "system.xml"), out error));
            // Saving gives the document a folder, and the error clears.
            Assert.Empty(tree.Current.getAllErrors());

            tree.Voltage.SetDependentFileValue("Near", "near.bin", DependentFilePropertyType.Relative, "", false, "", "", "");
            tree.Voltage.SetDependentFileValue("Far", "far.bin", DependentFilePropertyType.Relative, "", false, "", "", "");
            string path, version, rtDest, target, md5;
            DependentFilePropertyType type;
            bool force;
            tree.Voltage.GetDependentFileValue("Near", out path, out type, out version, out force, out rtDest, out target, out md5);
            Assert.Equal("900150983CD24FB0D6963F7D28E17F72", md5);
            // near.bin resolves against the saved document's folder and gets its MD5. far.bin is
            // not there, so it gives the only error.
            Assert.Equal("Far", Assert.Single(tree.Voltage.getAllErrors()).Key);

            // A unique name keeps repeated or parallel runs from colliding in the shared folder.
            string appData = Path.Combine(DirectoryUtilities.CommonApplicationData, "dependent-" + Guid.NewGuid() + ".bin");
            File.WriteAllText(appData, "abc");
            try
            {
                // ToApplicationDataDir resolves the bare file name against CommonApplicationData,
                // where the file was written.
                tree.Current.SetDependentFileValue("Shared", Path.GetFileName(appData), DependentFilePropertyType.ToApplicationDataDir, "", false, "", "", "");
                tree.Current.GetDependentFileValue("Shared", out path, out type, out version, out force, out rtDest, out target, out md5);
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", md5);
                Assert.Empty(tree.Current.getAllErrors());
                tree.Current.SetDependentFileValue("Docs", Path.GetFileName(appData), DependentFilePropertyType.ToCommonDocDir, "", false, "", "", "");
                // The same name under ToCommonDocDir is looked for elsewhere and not found, so
                // only that property has an error.
                Assert.Equal("Docs", Assert.Single(tree.Current.getAllErrors()).Key);
            }
            finally
            {
                File.Delete(appData);
                Directory.Delete(dir, true);
            }
        }

        /// <summary>
        /// Checks up to 100 times, 50 ms apart, about five seconds in all. It returns the final
        /// check, so a timeout fails the caller's assert.
        /// </summary>
        private static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 100 && !condition(); i++)
            {
                Thread.Sleep(50);
            }
            return condition();
        }

        // Channel data.
        [Fact]
        public void ChannelDataReadsFlagsShapeAndValueTable()
        {
            var tree = new SampleTree();
            var channel = tree.Voltage;
            // Only the readable and scaleable bits are set, so the writable and faultable getters
            // read false.
            channel.BitFields = (uint)(Flags.K_CHANNEL_READABLE | Flags.K_CHANNEL_SCALEABLE);
            channel.RowDim = 2;
            channel.ColDim = 3;
            channel.DefaultValue = new[] { 1.0, 2.0 };
            channel.Units = "V";

            Assert.True(channel.IsReadable);
            Assert.False(channel.IsWritable);
            Assert.False(channel.IsFaultable);
            Assert.True(channel.IsScalable);
            // DataLength is rows times columns, 2 × 3 = 6, and does not depend on the two-element
            // default value.
            Assert.Equal(6, channel.DataLength);
            Assert.Equal(new[] { 1.0, 2.0 }, channel.DefaultValue);
            Assert.True(channel.IsUnderTarget(tree.Controller));
            // A separate target that is not an ancestor of the channel is not its target.
            Assert.False(channel.IsUnderTarget(new TargetType("Other", SampleTree.TargetGuid)));

            string[] names;
            double[] values;
            // There is no table yet, so the getter returns false.
            Assert.False(ChannelType.GetValueTable(channel, out names, out values));
            ChannelType.SetValueTable(channel, new[] { "Off", "On" }, new[] { 0.0, 1.0 });
            Assert.True(ChannelType.GetValueTable(channel, out names, out values));
            Assert.Equal(new[] { "Off", "On" }, names);
            Assert.Equal(new[] { 0.0, 1.0 }, values);
            // Names and values must have the same count; one name with no values throws
            // ArgumentException.
            Assert.Throws<ArgumentException>(() => ChannelType.SetValueTable(channel, new[] { "Off" }, new double[0]));
            // Setting two empty arrays removes the table, so the getter returns false again.
            ChannelType.SetValueTable(channel, new string[0], new double[0]);
            Assert.False(ChannelType.GetValueTable(channel, out names, out values));
        }

        // Parameter expressions.
        [Fact]
        public void UpdateParameterExpressionsRenamesTheModelInPaths()
        {
            var model = new SectionType("NewModel", "");
            var local = new SectionType("Parameters", "03D3BB0C-1485-13A6-56E10CEFF755E7D3");
            model.AttachedChildNode(local);
            var gain = new ParameterType("Gain", "03D3B9A5-1485-13A6-56C6D6209A7E7998");
            var constant = new ParameterType("Offset", "03D3B9A5-1485-13A6-56C6D6209A7E7998");
            local.AttachedChildNode(gain);
            local.AttachedChildNode(constant);
            // Only an expression that starts with a model name gets it replaced with NewModel; the
            // constant 5 is left as it is.
            gain.SetStringProperty("Expression", "OldModel/Gain");
            constant.SetStringProperty("Expression", "5");

            ModelUtilities.UpdateParameterExpressions("NewModel", model);

            string expression;
            gain.GetStringProperty("Expression", out expression);
            Assert.Equal("NewModel/Gain", expression);
            constant.GetStringProperty("Expression", out expression);
            Assert.Equal("5", expression);
        }
    }
}
