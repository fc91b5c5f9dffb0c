/*
 * Walks a root node's tree in three orders: depth-first, a breadth-first order that lists all of
 * the root's direct children before any deeper node, and direct children only. Each enumerator
 * maps one integer index onto slots: the root at 0 (except in the children-only walk), then the
 * TargetSections node if present, then one slot per Section. A subtree slot hands the walk to that
 * child's own enumerator, which is created when the slot is entered, and MoveNext drains that
 * enumerator before the index moves on. Each constructor fixes all slot bounds from whether
 * TargetSections is null and from Section.Count, so children added or removed after construction
 * do not change the slots.
 */
namespace NationalInstruments.VeriStand.SystemStorage
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Depth-first walk that returns the root, then the whole TargetSections subtree, then each
    /// Section subtree in list order.
    /// </summary>
    internal class RootTypeDFSEnumerator : IEnumerator<BaseNodeType>
    {
        private RootType m_root;
        private int m_index;
        private int m_initialIndex;
        private int m_targetSectionsIndex;
        private int m_sectionStartIndex;
        private int m_end;
        /// <summary>
        /// Each of these holds the child enumerator for the subtree slot that m_index is in, and
        /// stays null until Current first reads that slot.
        /// </summary>
        private SectionTypeDFSEnumerator m_sectionEnumerator;
        private TargetSectionsTypeDFSEnumerator m_targetSectionEnumerator;
        private bool m_disposed;

        /// <summary>
        /// Example: with TargetSections set and 2 sections, slot 0 is the root, slot 1 is the
        /// TargetSections subtree and slots 2 and 3 are the section subtrees, so m_end = 4. Without
        /// TargetSections the sections take slots 1 and 2 and m_end = 3. Section must not be null,
        /// because its Count is read here.
        /// </summary>
        public RootTypeDFSEnumerator(RootType root)
        {
            this.m_root = root;
            this.m_initialIndex = 0;
            this.m_targetSectionsIndex = 1;
            if (root.TargetSections != null)
            {
                this.m_sectionStartIndex = this.m_targetSectionsIndex + 1;
            }
            else
            {
                // With no TargetSections, the range from m_targetSectionsIndex to
                // m_sectionStartIndex is empty, so Current never reaches the TargetSections
                // branch.
                this.m_sectionStartIndex = this.m_targetSectionsIndex;
            }

            this.m_end = this.m_sectionStartIndex + this.m_root.Section.Count;
            // -1 means MoveNext has not yet been called, and Current throws there.
            this.m_index = -1;
            this.m_sectionEnumerator = null;
            this.m_disposed = false;
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public BaseNodeType Current
        {
            get
            {
                if (this.m_disposed == true)
                {
                    throw new InvalidOperationException("Object is already disposed");
                }

                if (this.m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Target node without initializing " + m_index);
                }

                if (this.m_index == m_initialIndex)
                {
                    return this.m_root;
                }
                else if (this.m_index >= m_targetSectionsIndex && this.m_index < m_sectionStartIndex)
                {
                    if (this.m_targetSectionEnumerator != null)
                    {
                        return this.m_targetSectionEnumerator.Current;
                    }
                    else
                    {
                        // The child enumerator is created on the first read of Current at this
                        // index, which MoveNext makes. Its MoveNext puts it on the TargetSections
                        // node itself, so that node is returned before any of its descendants.
                        this.m_targetSectionEnumerator = this.m_root.TargetSections.DFSEnumerator as TargetSectionsTypeDFSEnumerator;
                        this.m_targetSectionEnumerator.MoveNext();
                        return this.m_targetSectionEnumerator.Current;
                    }
                }
                else if (this.m_index >= this.m_sectionStartIndex && this.m_index < this.m_end)
                {
                    // The index stays on one slot while its child enumerator walks the whole
                    // section subtree. MoveNext advances m_index only once that child reports its
                    // end.
                    if (this.m_sectionEnumerator != null)
                    {
                        return this.m_sectionEnumerator.Current;
                    }
                    else
                    {
                        // enumerate the SectionTypeDFSEnumerator until we find the correct node
                        SectionType sectionInfo = this.m_root.Section.ElementAt(this.m_index - this.m_sectionStartIndex);
                        this.m_sectionEnumerator = sectionInfo.DFSEnumerator as SectionTypeDFSEnumerator;
                        this.m_sectionEnumerator.MoveNext();
                        return this.m_sectionEnumerator.Current;
                    }
                }

                // Reached after MoveNext has returned false, because m_index is then at or past
                // m_end.
                throw new IndexOutOfRangeException("Iterating Root Type Node out of bounds " + this.m_index);
            }
        }

        public bool MoveNext()
        {
            if (this.m_disposed == true)
            {
                throw new InvalidOperationException("Object is already disposed");
            }

            // Child enumerators are drained before m_index moves. At most one is set at a time,
            // since both are cleared below and only the newly entered slot creates one.
            if (this.m_targetSectionEnumerator != null && this.m_targetSectionEnumerator.MoveNext())
            {
                return true;
            }

            if (this.m_sectionEnumerator != null && this.m_sectionEnumerator.MoveNext())
            {
                return true;
            }

            // Both child enumerators are cleared so that the read of Current below creates a fresh
            // one for the new index.
            this.m_targetSectionEnumerator = null;
            this.m_sectionEnumerator = null;
            this.m_index++;

            if (this.m_index < this.m_end)
            {
                // Reading Current starts the child enumerator of a subtree slot, so a walk that
                // only moves still goes through the subtree.
                _ = this.Current;
                return true;
            }

            // Further calls keep incrementing m_index past m_end and keep returning false.
            return false;
        }

        public void Reset()
        {
            if (this.m_disposed == true)
            {
                throw new InvalidOperationException("Object is already disposed");
            }

            // Clearing the child enumerators makes the next MoveNext start again at the root
            // instead of resuming inside a subtree.
            this.m_index = -1;
            this.m_sectionEnumerator = null;
            this.m_targetSectionEnumerator = null;
        }

        public void Dispose()
        {
            this.Reset();
            this.m_root = null;
        }
    }

    /// <summary>
    /// Returns the root, then TargetSections and every Section, then the descendants of
    /// TargetSections and of each Section in turn, each taken from that child's own BFS enumerator.
    /// One child's descendants are walked in full before the next child's begin.
    /// </summary>
    internal class RootTypeBFSEnumerator : IEnumerator<BaseNodeType>
    {
        private RootType m_root;
        private int m_index;
        private int m_initialIndex;
        private int m_targetSectionsIndex;
        private int m_sectionStartIndex;
        private int m_end;
        /// <summary>
        /// These two bounds open the second pass, where the slots stand for the descendants of the
        /// same children rather than for the children themselves.
        /// </summary>
        private int m_targetSectionStartBFSIndex;
        private int m_sectionStartBFSIndex;
        private SectionTypeBFSEnumerator m_sectionEnumerator;
        private TargetSectionsTypeBFSEnumerator m_targetSectionEnumerator;
        /// <summary>
        /// True when the root has any child. MoveNext makes this same test on the child
        /// enumerators' fields to skip slots that have nothing beneath them.
        /// </summary>
        public bool m_haveValidChildren = false;
        private bool m_disposed;

        public RootTypeBFSEnumerator(RootType root)
        {
            this.m_root = root;
            this.m_initialIndex = 0;
            this.m_targetSectionsIndex = 1;
            if (this.m_root.TargetSections != null)
            {
                this.m_sectionStartIndex = this.m_targetSectionsIndex + 1;
            }
            else
            {
                this.m_sectionStartIndex = this.m_targetSectionsIndex;
            }

            // Example: with TargetSections set and 2 sections, the first pass uses slot 0 for the
            // root, slot 1 for TargetSections and slots 2 and 3 for the sections. Slot 4 then
            // holds TargetSections' descendants and slots 5 and 6 hold each section's, so m_end =
            // 7. Without TargetSections the sections sit at 1 and 2, their descendants at 3 and 4,
            // and m_end = 5.
            this.m_targetSectionStartBFSIndex = this.m_sectionStartIndex + this.m_root.Section.Count;
            if (this.m_root.TargetSections != null)
            {
                this.m_sectionStartBFSIndex = this.m_targetSectionStartBFSIndex + 1;
            }
            else
            {
                this.m_sectionStartBFSIndex = this.m_targetSectionStartBFSIndex;
            }

            this.m_end = this.m_sectionStartBFSIndex + this.m_root.Section.Count;

            this.m_index = -1;
            this.m_sectionEnumerator = null;
            m_haveValidChildren = this.m_root.Section.Count > 0 || this.m_root.TargetSections != null;
            this.m_disposed = false;
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public BaseNodeType Current
        {
            get
            {
                if (this.m_disposed == true)
                {
                    throw new InvalidOperationException("Object is already disposed");
                }

                if (this.m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Target node without calling MoveNext() " + this.m_index);
                }
                else if (this.m_index == this.m_initialIndex)
                {
                    return this.m_root;
                }
                else if (this.m_index >= m_targetSectionsIndex && this.m_index < m_sectionStartIndex)
                {
                    return this.m_root.TargetSections;
                }
                else if (this.m_index >= m_sectionStartIndex && this.m_index < m_targetSectionStartBFSIndex)
                {
                    return this.m_root.Section.ElementAt(this.m_index - this.m_sectionStartIndex);
                }
                else if (this.m_index >= m_targetSectionStartBFSIndex && this.m_index < m_sectionStartBFSIndex)
                {
                    // MoveNext leaves m_index in a descendant slot only after it has set that
                    // slot's child enumerator.
                    if (this.m_targetSectionEnumerator != null)
                    {
                        return this.m_targetSectionEnumerator.Current;
                    }

                    throw new InvalidOperationException("Iterating BFS that have no valid children " + this.m_index);
                }
                else if (this.m_index >= m_sectionStartBFSIndex && this.m_index < m_end)
                {
                    if (this.m_sectionEnumerator != null)
                    {
                        return this.m_sectionEnumerator.Current;
                    }

                    throw new InvalidOperationException("Iterating BFS that have no valid children " + this.m_index);
                }

                throw new IndexOutOfRangeException("Iterating Target Node out of bounds " + this.m_index);
            }
        }

        public bool MoveNext()
        {
            if (this.m_disposed == true)
            {
                throw new InvalidOperationException("Object is already disposed");
            }

            // Child enumerators are drained before m_index moves on, and both are cleared below
            // before the next slot is entered.
            if (this.m_sectionEnumerator != null && this.m_sectionEnumerator.MoveNext())
            {
                return true;
            }

            if (this.m_targetSectionEnumerator != null && this.m_targetSectionEnumerator.MoveNext())
            {
                return true;
            }

            this.m_targetSectionEnumerator = null;
            this.m_sectionEnumerator = null;
            this.m_index++;

            // The do-while spans a single slot, so it runs at most once. If TargetSections has no
            // children, the slot is skipped and m_index lands on the first section-descendant
            // slot, which the next block handles.
            if (this.m_index >= this.m_targetSectionStartBFSIndex && this.m_index < this.m_sectionStartBFSIndex)
            {
                // enumerate the BFSEnumerator until we find the correct node
                do
                {
                    this.m_targetSectionEnumerator = this.m_root.TargetSections.BFSEnumerator as TargetSectionsTypeBFSEnumerator;
                    if (this.m_targetSectionEnumerator.m_haveValidChildren)
                    {
                        // As the skip in SectionType.GetNodeChildren shows, a BFS enumerator
                        // yields its own node first. That node was already returned in the first
                        // pass, so the second call moves to its first descendant.
                        this.m_targetSectionEnumerator.MoveNext();
                        this.m_targetSectionEnumerator.MoveNext();
                        break;
                    }
                    else
                    {
                        this.m_targetSectionEnumerator = null;
                        this.m_index++;
                    }
                }
                while (this.m_index < this.m_sectionStartBFSIndex);
            }

            if (this.m_index >= this.m_sectionStartBFSIndex && this.m_index < this.m_end)
            {
                // enumerate the BFSEnumerator until we find the correct node
                do
                {
                    SectionType sectionInfo = this.m_root.Section.ElementAt(this.m_index - this.m_sectionStartBFSIndex);
                    this.m_sectionEnumerator = sectionInfo.BFSEnumerator as SectionTypeBFSEnumerator;
                    if (this.m_sectionEnumerator.m_haveValidChildren)
                    {
                        this.m_sectionEnumerator.MoveNext();
                        this.m_sectionEnumerator.MoveNext();
                        break;
                    }
                    else
                    {
                        // A section with no children is passed over. For example, with
                        // TargetSections set and 2 sections where only the second has children,
                        // slot 5 is skipped and the walk resumes at slot 6.
                        this.m_sectionEnumerator = null;
                        this.m_index++;
                    }
                }
                while (this.m_index < this.m_end);
            }

            // If every remaining slot was skipped, m_index has reached m_end and the walk ends
            // here.
            if (this.m_index < this.m_end)
            {
                return true;
            }

            return false;
        }

        public void Reset()
        {
            if (this.m_disposed == true)
            {
                throw new InvalidOperationException("Object is already disposed");
            }

            this.m_index = -1;
            this.m_sectionEnumerator = null;
            this.m_targetSectionEnumerator = null;
        }

        public void Dispose()
        {
            this.Reset();
            this.m_root = null;
        }
    }

    /// <summary>
    /// Yields only the root's direct children: TargetSections if present, then each Section in
    /// order. Neither the root itself nor any deeper node is returned.
    /// </summary>
    internal class RootTypeChildrenOnlyEnumerator : IEnumerator<BaseNodeType>
    {
        private RootType m_root;
        private int m_index;
        private int m_targetSectionsIndex;
        private int m_sectionStartIndex;
        private int m_end;
        public bool m_haveValidChildren = false;
        private bool m_targetSectionsNotNull;
        private bool m_disposed;

        public RootTypeChildrenOnlyEnumerator(RootType root)
        {
            this.m_root = root;
            // Whether TargetSections exists is recorded once, so setting or clearing it later does
            // not shift the slots.
            this.m_targetSectionsNotNull = root.TargetSections != null;
            this.m_targetSectionsIndex = 0;
            if (m_targetSectionsNotNull)
            {
                this.m_sectionStartIndex = this.m_targetSectionsIndex + 1;
            }
            else
            {
                this.m_sectionStartIndex = this.m_targetSectionsIndex;
            }

            // Example: with TargetSections set and 3 sections, slot 0 is TargetSections and slots
            // 1 to 3 are the sections, so m_end = 4. A root with neither gives m_end = 0, and the
            // first MoveNext returns false.
            this.m_end = this.m_sectionStartIndex + this.m_root.Section.Count;
            this.m_index = -1;
            m_haveValidChildren = this.m_root.Section.Count > 0 || m_targetSectionsNotNull;
            this.m_disposed = false;
        }

        object IEnumerator.Current
        {
            get
            {
                return Current;
            }
        }

        public BaseNodeType Current
        {
            get
            {
                if (this.m_disposed == true)
                {
                    throw new InvalidOperationException("Object is already disposed");
                }

                if (this.m_index == -1)
                {
                    throw new IndexOutOfRangeException("Iterating Target node without calling MoveNext() " + this.m_index);
                }
                else if (this.m_index >= m_targetSectionsIndex && this.m_index < m_sectionStartIndex)
                {
                    return this.m_root.TargetSections;
                }
                else if (this.m_index >= m_sectionStartIndex && this.m_index < m_end)
                {
                    // Sections are read by position on each access, so Current returns whatever
                    // item is at that position now, even if the list changed after construction.
                    return this.m_root.Section.ElementAt(this.m_index - this.m_sectionStartIndex);
                }

                throw new IndexOutOfRangeException("Iterating Target Node out of bounds " + this.m_index);
            }
        }

        public bool MoveNext()
        {
            if (this.m_disposed == true)
            {
                throw new InvalidOperationException("Object is already disposed");
            }

            // No child enumerators are involved, so advancing is a plain increment. Once past
            // m_end it keeps returning false.
            this.m_index++;

            if (this.m_index < this.m_end)
            {
                return true;
            }

            return false;
        }

        public void Reset()
        {
            if (this.m_disposed == true)
            {
                throw new InvalidOperationException("Object is already disposed");
            }

            this.m_index = -1;
        }

        public void Dispose()
        {
            this.Reset();
            this.m_root = null;
        }
    }
}
