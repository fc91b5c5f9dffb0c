namespace NationalInstruments.VeriStand.SystemStorage.Utilities
{
    /// <summary>
    /// Reasourseful non-visitors that query the SSD for a node, and navigate relationships.
    /// </summary>
    // ReSharper disable once InconsistentNaming
    public class ModelUtilities
    {
        /// <summary>
        /// Searches the expressions of a model's parameters to make sure that it references the
        /// model's new name correctly after a rename.
        /// </summary>
        /// <param name="newName"> The updated name of the model, with which to replace the old one.</param>
        /// <param name="model">The model that we rename.</param>
        // ReSharper disable once InconsistentNaming
        public static void UpdateParameterExpressions(string newName, BaseNodeType model)
        {
            // Local section
            var localSection = model.FindNodeMatchGUID("03D3BB0C-1485-13A6-56E10CEFF755E7D3", false)[0];

            // All of its parameters
            var localParams = localSection.FindNodeMatchGUID("03D3B9A5-1485-13A6-56C6D6209A7E7998", true);
            // Reused across iterations; each GetStringProperty call overwrites it.
            string expression;
            foreach (var param in localParams)
            {
                // Get the expression
                param.GetStringProperty("Expression", out expression);
                // A parameter expression is treated as a node path whose first element names the
                // model.
                string[] exprPath = StringArrayToNodePathUtils.NodePathToStringArray(expression);

                // Check the new name against the first path element
                if (exprPath.Length > 1 && exprPath[0] != newName)
                {
                    // Only multi-element paths are rewritten. A single-element expression such as
                    // a constant is left as it is, even if it differs from newName.
                    exprPath[0] = newName;
                    // The expression is written back only when the first element changed, so an
                    // expression that already uses newName raises no property change.
                    expression = StringArrayToNodePathUtils.PathArrayToString(exprPath);
                    param.SetStringProperty("Expression", expression);
                }
            }
        }
    }
}
