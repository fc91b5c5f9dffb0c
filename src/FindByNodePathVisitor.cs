/*
 * Resolves a sequence of node names to one node by walking the SSD tree depth first, where each
 * level must match the next name. The names still to match sit on one stack and the matched ones
 * sit on another. A match moves a name across, and a container whose children all fail moves it
 * back, so its siblings are tried against the same step. Once the last name matches, the node is
 * stored in m_found and every Visit returns at once, leaving both stacks as they are. Callers
 * start with Accept on the root and read m_found afterwards; it stays null when no branch matched.
 */
using System.Collections.Generic;
using System.Linq;

namespace NationalInstruments.VeriStand.SystemStorage
{
    // Not a general-case visitor. This one will construct a path array from the given
    // node to construct a reference that can be identified my the SSD API. Once a path is
    // found, it is pushed back and the node is visited again. 
    // If a node "above" the given node exists with the same name, there's no mechanism to
    // distinguish the two of them.
    internal class FindByNodePathVisitor : IVisitor
    {
        /// <summary>
        /// Names still to match, with the next one on top. It becomes empty only when the final
        /// name matches, which is also the only time m_found is set.
        /// </summary>
        private Stack<string> m_path;
        /// <summary>
        /// Names matched along the current branch, deepest on top. When that branch fails, each one
        /// is pushed back onto m_path.
        /// </summary>
        private Stack<string> m_pathSoFar;

        /// <summary>
        /// The matched node, or null until the whole path has matched. Callers read it after the
        /// traversal ends.
        /// </summary>
        public BaseNodeType m_found;

        public FindByNodePathVisitor(Queue<string> path)
        {
            // Reversing before building the stack puts the first queued name on top. For a queue
            // Root, Targets, Controller, the stack pops Root, then Targets, then Controller. The
            // queue must not be empty, because the first CheckElement peeks at the top.
            m_path = new Stack<string>((from p in path.ToList() select p).Reverse());
            m_pathSoFar = new Stack<string>();
            m_found = null;
        }

        private bool CheckElement(BaseNodeType element)
        {
            // Names are compared with exact, case-sensitive string equality.
            if (element.Name == m_path.Peek())
            {
                m_pathSoFar.Push(m_path.Pop());
                // An empty stack means this element matched the final name, so it is the result.
                if (m_path.Count == 0)
                {
                    m_found = element;
                }

                return true;
            }

            return false;
        }

        private void CheckLeaf(BaseNodeType element)
        {
            // Only a match that did not finish the path is undone. When m_found was just set, the
            // stacks stay consumed.
            if (CheckElement(element) && m_found == null)
            {
                m_path.Push(m_pathSoFar.Pop());
            }
        }

        public void Visit(BaseNodeType element)
        {
            // Every Visit starts with this guard. It also keeps CheckElement from peeking at the
            // empty m_path after a success.
            if (m_found != null)
            {
                return;
            }

            // Leaf nodes have no children, so a match here only counts when it is the last path
            // element. A partial match is put back, as the container visits do, so later siblings
            // are tested against the same step.
            CheckLeaf(element);
        }

        public void Visit(ChannelType element)
        {
            if (m_found != null)
            {
                return;
            }

            CheckLeaf(element);
        }

        public void Visit(WaveformType element)
        {
            if (m_found != null)
            {
                return;
            }

            CheckLeaf(element);
        }

        public void Visit(ParameterType element)
        {
            if (m_found != null)
            {
                return;
            }

            CheckLeaf(element);
        }

        public void Visit(SectionType element)
        {
            if (m_found != null)
            {
                return;
            }

            // A section whose name differs from the next step is skipped together with its whole
            // subtree.
            if (!CheckElement(element))
            {
                return;
            }

            // Children are tried as aliases, channels, parameters, waveforms, then subsections,
            // and null collections are skipped. When siblings of different kinds share a name, the
            // first kind in this order wins.
            if (m_found == null)
            {
                if (element.Alias != null)
                {
                    foreach (var e in element.Alias)
                    {
                        e.Accept(this);
                        if (m_found != null)
                        {
                            break;
                        }
                    }

                    if (m_found != null)
                    {
                        return;
                    }
                }

                if (element.Channel != null)
                {
                    foreach (var e in element.Channel)
                    {
                        e.Accept(this);
                        if (m_found != null)
                        {
                            break;
                        }
                    }

                    if (m_found != null)
                    {
                        return;
                    }
                }

                if (element.Parameter != null)
                {
                    foreach (var e in element.Parameter)
                    {
                        e.Accept(this);
                        if (m_found != null)
                        {
                            break;
                        }
                    }

                    if (m_found != null)
                    {
                        return;
                    }
                }

                if (element.Waveform != null)
                {
                    foreach (var e in element.Waveform)
                    {
                        e.Accept(this);
                        if (m_found != null)
                        {
                            break;
                        }
                    }

                    if (m_found != null)
                    {
                        return;
                    }
                }

                if (element.Section != null)
                {
                    foreach (var e in element.Section)
                    {
                        e.Accept(this);
                        if (m_found != null)
                        {
                            break;
                        }
                    }

                    if (m_found != null)
                    {
                        return;
                    }
                }
            }
            // Reached only when no child finished the path. Restoring the name lets the parent's
            // next child try the same step.
            m_path.Push(m_pathSoFar.Pop());
        }

        public void Visit(AliasType element)
        {
            if (m_found != null)
            {
                return;
            }

            CheckLeaf(element);
        }

        public void Visit(TargetType element)
        {
            if (m_found != null)
            {
                return;
            }

            if (!CheckElement(element))
            {
                return;
            }

            // A target searches only its sections, and the name is restored below if none of them
            // finishes the path.
            if (m_found == null)
            {
                if (element.Section != null)
                {
                    foreach (var e in element.Section)
                    {
                        e.Accept(this);
                        if (m_found != null)
                        {
                            break;
                        }
                    }

                    if (m_found != null)
                    {
                        return;
                    }
                }
            }
            m_path.Push(m_pathSoFar.Pop());
        }

        public void Visit(TargetSectionsType element)
        {
            if (m_found != null)
            {
                return;
            }

            if (!CheckElement(element))
            {
                return;
            }

            // Each target is tried in turn, and the first one that finishes the path ends the
            // search.
            if (m_found == null)
            {
                if (element.Target != null)
                {
                    foreach (var e in element.Target)
                    {
                        e.Accept(this);
                        if (m_found != null)
                        {
                            break;
                        }
                    }

                    if (m_found != null)
                    {
                        return;
                    }
                }
            }
            m_path.Push(m_pathSoFar.Pop());
        }

        public void Visit(RootType element)
        {
            if (m_found != null)
            {
                return;
            }

            if (!CheckElement(element))
            {
                return;
            }

            // The single TargetSections child is searched before the root's own sections.
            if (m_found == null)
            {
                if (element.TargetSections != null)
                {
                    element.TargetSections.Accept(this);
                    if (m_found != null)
                    {
                        return;
                    }
                }

                if (element.Section != null)
                {
                    foreach (var e in element.Section)
                    {
                        e.Accept(this);
                        if (m_found != null)
                        {
                            break;
                        }
                    }

                    if (m_found != null)
                    {
                        return;
                    }
                }
            }
            // When nothing under the root matched, the root's name goes back on m_path and m_found
            // stays null.
            m_path.Push(m_pathSoFar.Pop());
        }
    }
}
