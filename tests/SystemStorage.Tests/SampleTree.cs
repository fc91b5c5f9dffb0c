/*
 * Builds a small fixed node tree for the tests and turns node sequences into name arrays that
 * assertions can compare in order. Each instance creates new nodes and links them in its
 * constructor, so a test that edits its tree leaves every other test's tree untouched. The
 * enumerator overload of Names drains its argument with MoveNext, so passing the same drained
 * enumerator again yields an empty array.
 */
using NationalInstruments.VeriStand.SystemStorage;

namespace SystemStorage.Tests
{
    /// <summary>
    /// Root
    ///   Targets (target section) / Controller (target, typed by TargetGuid) / Hardware (section)
    ///     waveform Wave, channels Voltage and Current
    ///   Aliases (section) / alias "Supply Voltage"
    /// </summary>
    internal class SampleTree
    {
        /// <summary>
        /// Passed to the Controller as its second constructor argument; FindGUIDUp looks the target
        /// up by this value.
        /// </summary>
        public const string TargetGuid = "775504BB-1485-13A6-56755DBF2C326980";

        public readonly RootType Root = new RootType("Root", "");
        public readonly TargetSectionsType Targets = new TargetSectionsType("Targets", "");
        public readonly TargetType Controller = new TargetType("Controller", TargetGuid);
        public readonly SectionType Hardware = new SectionType("Hardware", "hw");
        public readonly WaveformType Wave = new WaveformType("Wave", "", WaveformTypeDataType.Double);
        /// <summary>
        /// Voltage and Current share the value "chan", so a search by that value matches both.
        /// </summary>
        public readonly ChannelType Voltage = new ChannelType("Voltage", "chan");
        public readonly ChannelType Current = new ChannelType("Current", "chan");
        public readonly SectionType Aliases = new SectionType("Aliases", "");
        public readonly AliasType Alias = new AliasType("Supply Voltage", "alias");

        public SampleTree()
        {
            Root.AttachedChildNode(Targets);
            Targets.AttachedChildNode(Controller);
            Controller.AttachedChildNode(Hardware);
            // Wave is attached before the channels; ChildOnlyEnumerator keeps this order, while
            // GetNodeChildren lists the channels ahead of the waveform.
            Hardware.AttachedChildNode(Wave);
            Hardware.AttachedChildNode(Voltage);
            Hardware.AttachedChildNode(Current);
            Root.AttachedChildNode(Aliases);
            Aliases.AttachedChildNode(Alias);
        }

        /// <summary>
        /// Collects each node's Name in sequence order, so an empty sequence gives an empty array.
        /// </summary>
        public static string[] Names(System.Collections.Generic.IEnumerable<BaseNodeType> nodes)
        {
            var names = new System.Collections.Generic.List<string>();
            foreach (var node in nodes)
            {
                names.Add(node.Name);
            }
            return names.ToArray();
        }

        public static string[] Names(System.Collections.Generic.IEnumerator<BaseNodeType> nodes)
        {
            var names = new System.Collections.Generic.List<string>();
            while (nodes.MoveNext())
            {
                names.Add(nodes.Current.Name);
            }
            return names.ToArray();
        }
    }
}
