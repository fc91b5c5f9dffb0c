/*
 * Builds a small tree, links an alias and a data source to the Voltage channel, sets a few typed
 * properties, saves the document to a temporary XML file, then loads that file into a second
 * document and prints what came back. It returns 1 with the error text if saving or loading fails,
 * and 0 otherwise.
 */
using System;
using System.IO;
using NationalInstruments.VeriStand.SystemStorage;

// Builds a small tree, saves it in a document, loads the file into a new document and prints
// what came back.
class Program
{
    static int Main()
    {
        var root = new RootType("Root", "");
        var targetSections = new TargetSectionsType("Targets", "");
        var target = new TargetType("Controller", "");
        var hardware = new SectionType("Hardware", "");
        var inputs = new SectionType("Inputs", "");
        var aliases = new SectionType("Aliases", "");
        var voltage = new ChannelType("Voltage", "") { Units = "V" };
        var current = new ChannelType("Current", "") { Units = "A" };
        var alias = new AliasType("Supply Voltage", "");

        // The root accepts only sections and at most one TargetSections, and their names must
        // differ from each other.
        root.AttachedChildNode(targetSections);
        targetSections.AttachedChildNode(target);
        target.AttachedChildNode(hardware);
        hardware.AttachedChildNode(inputs);
        inputs.AttachedChildNode(voltage);
        inputs.AttachedChildNode(current);
        root.AttachedChildNode(aliases);
        aliases.AttachedChildNode(alias);

        // This link holds the node object itself. Saving writes it out as the node's path.
        alias.SetDependentNodeValue("Referenced Channel", voltage);
        current.SetDataSourceValue("Source", voltage.NodePath);
        target.SetStringProperty("IP Address", "localhost");
        voltage.SetDoubleProperty("Scale", 2.5);
        voltage.SetI32ArrayProperty("Pins", new[] { 3, 4 });

        string file = Path.Combine(Path.GetTempPath(), "example-system.xml");
        string schema = Path.Combine(AppContext.BaseDirectory, "SystemStorage.xsd");
        string error;
        // Setting Root makes this document the tree's owner and relinks the tree before it is
        // saved.
        var document = new DocumentType { Root = root };
        if (!document.Save(file, out error))
        {
            Console.WriteLine("Save failed: " + error);
            return 1;
        }
        Console.WriteLine("Saved " + file);

        var loaded = new DocumentType();
        // The file is validated against the schema, which must sit next to the executable. If
        // loading fails, the document is left unchanged.
        if (!loaded.Load(file, schema, out error))
        {
            Console.WriteLine("Load failed: " + error);
            return 1;
        }
        Console.WriteLine("Loaded tree:");
        // Enumerating the root walks depth-first and includes the root itself.
        foreach (BaseNodeType node in loaded.Root)
        {
            Console.WriteLine("  " + node.NodePath + " (" + node.GetNodeType() + ")");
        }

        BaseNodeType loadedVoltage, loadedAlias, loadedCurrent, source;
        double scale;
        // The loaded tree is made of new node objects, so each one is found by the path names of
        // the node built above.
        loaded.Root.FindNode(voltage.NodePathArray, out loadedVoltage);
        loadedVoltage.GetDoubleProperty("Scale", out scale);
        Console.WriteLine("Scale of " + loadedVoltage.NodePath + ": " + scale);
        loaded.Root.FindNode(alias.NodePathArray, out loadedAlias);
        Console.WriteLine("Alias " + loadedAlias.NodePath + " refers to " + ((AliasType)loadedAlias).ResolveAliasReference.NodePath);
        loaded.Root.FindNode(current.NodePathArray, out loadedCurrent);
        loadedCurrent.GetDataSourceNodeValue("Source", out source);
        Console.WriteLine("Data source of " + loadedCurrent.NodePath + ": " + source.NodePath);
        Console.WriteLine("Errors in the loaded system: " + loaded.StorageWatcher.ErrorCount);
        return 0;
    }
}
