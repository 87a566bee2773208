using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace WebInstaller
{
    /// <summary>
    /// Represents a new user control for displaying a tree of components.
    /// </summary>
    public class ComponentsTree : UserControl
    {
        /// <summary>
        /// Represents a new node for our control.
        /// </summary>
        private class InstNode: TreeNode
        {
            #region "Variables"

            private bool mEnabled = false;
            private bool mDefaultNode;

            /// <summary>
            /// Name of corresponding component.
            /// </summary>
            public string ComponentName;
            public bool InheritCheckedFromParent;
            public bool EnableIfParentUnchecked;

            #endregion

            #region "Properties"

            /// <summary>
            /// Represents the Enabled property of a node.
            /// </summary>
            public bool Enabled
            {
                get
                {
                    return mEnabled;
                }
                set
                {
                    mEnabled = value;
                    // if mEnabled = false => set gray color regardless mEnabled value
                    if (value == false || InheritCheckedFromParent)
                    {
                        // Inheriting nodes are gray even when enabled, because a click on them
                        // only copies the parent's state.
                        this.ForeColor = Color.Gray;
                    }
                    else
                    {
                        this.ForeColor = Color.Black;
                    }
                }
            }

            /// <summary>
            /// Represents the DefaultNode property of a node.
            /// </summary>
            public bool DefaultNode
            {
                get
                {
                    return mDefaultNode;
                }
            }

            #endregion

            #region "Constructors"

            /// <summary>
            /// Constructor.
            /// </summary>
            public InstNode()
            {
                ComponentName = String.Empty;
                Enabled = false;
                Checked = false;
                InheritCheckedFromParent = false;
            }


            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="text">Caption for the node.</param>
            /// <param name="name">NodeName for the node.</param>
            /// <param name="defaultNode">If true, the node cannot be deselected</param>
            /// <param name="enabled">If true, the node can be deselected</param>
            /// <param name="check">If true, the node will be checked</param>
            /// <param name="inheritCheckedFromParent">If true, the node will inherit Checked state from its parent</param>
            /// <param name="enableIfParentUnchecked">If true, the node will be enabled even when its parent is unchecked</param>
            public InstNode(string text, string name, bool defaultNode, bool enabled, bool check, bool inheritCheckedFromParent, bool enableIfParentUnchecked)
                : base(text)
            {
                ComponentName = name;
                Checked = check;
                mDefaultNode = defaultNode;
                InheritCheckedFromParent = inheritCheckedFromParent;
                EnableIfParentUnchecked = enableIfParentUnchecked;
                // Enabled is assigned last because its setter reads InheritCheckedFromParent to
                // choose the colour. Assigned earlier, it would colour an inheriting node black.
                Enabled = enabled;
            }

            #endregion

            #region "Methods"

            /// <summary>
            /// Insert node to tree
            /// </summary>
            /// <param name="nd">Node to insert</param>
            public void InsertNode(InstNode nd)
            {
                // Every child must be an InstNode, since the comparison loop casts each one.
                if (this.Nodes.Count == 0)
                {
                    this.Nodes.Add(nd);
                }

                else
                {
                    bool isInserted = false;
                    for (int i = 0; i < this.Nodes.Count; i++)
                    {
                        InstNode nodeCompare = (InstNode)Nodes[i];

                        /*
                         * Node is sorted in following order:
                         * 1. Node which can be selected or deselected
                         * 2. Node which inherits from parent
                         * 3. Default node
                         *
                         * Inside groups, nodes are sorted alphabetically
                         */
                        if (nd.InheritCheckedFromParent &&
                            !nodeCompare.InheritCheckedFromParent ||
                            ((nd.InheritCheckedFromParent == nodeCompare.InheritCheckedFromParent) && !nd.Enabled && nodeCompare.Enabled) ||
                            ((nd.InheritCheckedFromParent == nodeCompare.InheritCheckedFromParent) && (nd.Enabled == nodeCompare.Enabled) && (String.Compare(nd.Text, Nodes[i].Text) < 0)))
                        {
                            // && binds tighter than ||, so the order kept is: inheriting nodes
                            // first, then disabled before enabled, then ascending String.Compare
                            // of Text, which is culture-sensitive. A node goes before the first
                            // sibling that should follow it. The list stays sorted only if every
                            // child was added through InsertNode. Under Comm, Friends and Groups
                            // therefore come before the 'd' modules.
                            this.Nodes.Insert(i, nd);
                            isInserted = true;
                            break;
                        }
                    }

                    if (!isInserted)
                    {
                        this.Nodes.Add(nd);
                    }
                }
            }

            /// <summary>
            /// Checks wheter this node is a subnode of the parent node.
            /// </summary>
            /// <param name="codeName">Name of the component.</param>
            public bool IsSubNode(string codeName)
            {
                bool nodeFound = false;

                if (this.Nodes.Count > 0)
                {
                    InstNode node = null;
                    foreach (TreeNode subNode in this.Nodes)
                    {
                        node = (InstNode)subNode;
                        // The match on ComponentName ignores case. AddComponents relies on it to
                        // skip names already present, such as the static "templ_bs" child under
                        // WebTemplates, and names repeated within one list.
                        if (String.Compare(node.ComponentName, codeName, true) == 0)
                        {
                            nodeFound = true;
                            break;
                        }
                    }
                }

                return nodeFound;
            }
            #endregion
        }

        /// <summary>
        /// Represents modules node in the tree.
        /// </summary>
        private const string MODULES_NODE = "@";


        #region "Variables"
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Tree view displaying the components.
        /// </summary>
        private System.Windows.Forms.TreeView elemTree;

        /// <summary>
        /// Represents InstallerHelper object handling temporary files and connections.
        /// </summary>
        private InstallerHelper mInstallerHelper;

        /// <summary>
        /// Represents web templates node in the tree.
        /// </summary>
        private InstNode mWebTemplatesNode;

        /// <summary>
        /// Represents resources node in the tree.
        /// </summary>
        private InstNode mResourcedNode;

        /// <summary>
        /// Represents dictionaries node in the tree.
        /// </summary>
        private InstNode mDictionariesNode;

        #endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.elemTree = new System.Windows.Forms.TreeView();
            this.SuspendLayout();
            // 
            // elemTree
            // 
            this.elemTree.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.elemTree.CheckBoxes = true;
            this.elemTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.elemTree.Location = new System.Drawing.Point(0, 0);
            this.elemTree.Name = "elemTree";
            this.elemTree.Size = new System.Drawing.Size(353, 343);
            this.elemTree.TabIndex = 0;
            this.elemTree.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(elemTree_BeforeCheck);
            // 
            // ComponentsTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.elemTree);
            this.Name = "ComponentsTree";
            this.Size = new System.Drawing.Size(353, 343);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Represents the InstallerHelper property of the control.
        /// </summary>
        public InstallerHelper InstallerHelper
        {
            get
            {
                return mInstallerHelper;
            }
            set
            {
                mInstallerHelper = value;
                // Each assignment rebuilds the tree, discarding the checks, captions and fonts set
                // earlier.
                InitTree();
            }
        }


        /// <summary>
        /// Constructor
        /// </summary>
        public ComponentsTree()
        {
            InitializeComponent();
        }

        #region "Getting the components"

        /// <summary>
        /// Prepares list of components (all, or selected only).
        /// </summary>
        /// <param name="str">Reference of the string in which we collect components.</param>
        /// <param name="node">Node which we are processing.</param>
        /// <param name="selectedOnly">If true, prepare list of only selected components.</param>
        private void GetComponents(ref string str, TreeNode node, bool selectedOnly)
        {
            // An unchecked node is skipped, but its children are still visited, so a checked child
            // under an unchecked parent is listed.
            if (!selectedOnly || node.Checked)
            {
                string name = ((InstNode)node).ComponentName;
                // A node without a name adds nothing, but its subtree is still walked.
                if ((name != null) && (name != String.Empty))
                {
                    // Every name ends with ';', and names repeat where parent and child share one.
                    // A checked WebTemplates with its checked Blank site child yields
                    // "templ_bs;templ_bs;". The Modules root adds "@;".
                    str += name + ";";
                }
            }

            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode subNode in node.Nodes)
                {
                    GetComponents(ref str, subNode, selectedOnly);
                }
            }
        }


        /// <summary>
        /// Gets components.
        /// </summary>
        /// <param name="selectedOnly">If true, get selected components only.</param>
        public string GetComponents(bool selectedOnly)
        {
            string str = String.Empty;
            foreach (TreeNode node in elemTree.Nodes)
            {
                GetComponents(ref str, node, selectedOnly);
            }

            return str;
        }


        /// <summary>
        /// Returns list of all components.
        /// </summary>
        public string GetAllComponents()
        {
            return GetComponents(false);
        }


        /// <summary>
        /// Returns list of selected components.
        /// </summary> 
        public string GetSelectedComponents()
        {
            return GetComponents(true);
        }


        #endregion

        #region "Highlighting the components"


        private TreeNode SetComponents(string list, TreeNode node, bool state, string captionSuffix, bool? bold)
        {
            TreeNode updateParent = null;

            string name = ((InstNode)node).ComponentName;
            // The list arrives wrapped as ";a;b;", so only whole names match: "mod_b" does not
            // match ";mod_biz;". Friends and Groups share "mod_comm", so listing that name affects
            // Comm and both of them.
            if (list.Contains(";" + name + ";"))
            {
                // Update information about whether node is highlighted or not
                InstNode nodeI = (InstNode)node;
                // Default nodes keep their checked state and caption; only their font can change.
                if (!nodeI.DefaultNode)
                {
                    /*  if state - check node
                        if caption != null or String.Empty - reformat node's caption
                     */

                    nodeI.Checked = state;
                    // The suffix is appended on every matching call and never removed, so repeated
                    // calls stack it.
                    nodeI.Text += captionSuffix;
                }

                // Update information about whether node is highlighted
                if (bold != null && Font != null && Font.Bold != bold)
                {
                    // NodeFont is set only when the requested weight differs from the control's
                    // font. Otherwise the node keeps inheriting the control's font.
                    if (bold == true)
                    {
                        nodeI.NodeFont = new Font(Font, FontStyle.Bold);
                    }
                    else
                    {
                        nodeI.NodeFont = new Font(Font, FontStyle.Regular);
                    }
                }
            }

            if (node.Nodes.Count > 0)
            {
                foreach (TreeNode subNode in node.Nodes)
                {
                    TreeNode parent = SetComponents(list, subNode, state, captionSuffix, bold);
                    if (parent != null)
                    {
                        updateParent = parent;
                    }
                }

                // Only nodes with children get here. Comm is returned, while Friends and Groups,
                // which share its name but have no children, are not. Comm is returned whether or
                // not it matched the list.
                if (name == "mod_comm")
                {
                    return node;
                }

            }

            // This is null when no Comm node lies in this subtree; if there are several, the last
            // one found wins.
            return updateParent;
        }


        /// <summary>
        /// Make parent looks like highlighted if all childs are highlighted
        /// </summary>
        /// <param name="parent">Parent to update</param>
        private void HighlightParent(TreeNode parent)
        {
            // Update only if parent was selected
            if (parent != null)
            {
                // Check if all childs are highlighted
                bool isHighlighted = true;
                foreach (TreeNode node in parent.Nodes)
                {
                    isHighlighted &= (node.NodeFont != null && node.NodeFont.Bold);
                    if (!isHighlighted)
                    {
                        break;
                    }
                }

                if (isHighlighted)
                {
                    parent.NodeFont = new Font(Font, FontStyle.Bold);
                }
                else
                {
                    parent.NodeFont = new Font(Font, FontStyle.Regular);
                }

            }
        }

        /// <summary>
        /// Sets (de)selected components.
        /// </summary>
        /// <param name="list">List of components.</param>
        /// <param name="state">Checked state</param>
        /// <param name="captionSuffix">Suffix of the caption.</param>
        /// <param name="bold">Font style</param>
        private void SetComponents(string list, bool state, string captionSuffix, bool? bold)
        {
            // A null list leaves the tree untouched.
            if (list != null)
            {
                // Remove event for selecting node
                elemTree.BeginUpdate();
                // Setting Checked from code raises BeforeCheck, so the handler is detached to keep
                // programmatic changes out of the toggle rules. Removing a new delegate works
                // because delegates compare equal by target and method.
                elemTree.BeforeCheck -= new TreeViewCancelEventHandler(elemTree_BeforeCheck);

                // For example, "core;db;" becomes ";core;db;".
                list = ";" + list.Trim(';') + ";";

                // Loop through tree and set components in list
                TreeNode updateParent = null;
                foreach (TreeNode node in elemTree.Nodes)
                {
                    TreeNode parent = SetComponents(list, node, state, captionSuffix, bold);
                    if (parent != null)
                    {
                        updateParent = parent;
                    }
                }


                // Manage node which contains underlying nodes
                if (updateParent != null)
                {
                    // If all subnodes are checked, the node containing them is checked too
                    bool defaultDone = true;
                    // Comm counts as done when all of its children are checked. An empty child
                    // list counts as all checked.
                    foreach (TreeNode nodeX in updateParent.Nodes)
                    {
                        defaultDone &= nodeX.Checked;
                        if (!defaultDone)
                        {
                            break;
                        }
                    }

                    SetComponents(";mod_comm;", updateParent, defaultDone, "", null);
                    // When Comm is done, its children are disabled; otherwise all of them are
                    // enabled. Friends and Groups stay gray either way and still follow Comm.
                    for (int i = 0; i < updateParent.Nodes.Count; i++)
                    {
                        InstNode node = (InstNode)updateParent.Nodes[i];
                        node.Enabled = !defaultDone;
                    }
                }

                // Only roots are re-weighted. Each root becomes bold exactly when all its direct
                // children are bold, so a childless root ends up bold. This replaces the weight
                // the recursive pass gave a root.
                for (int i = elemTree.Nodes.Count - 1; i >= 0; i--)
                {
                    HighlightParent(elemTree.Nodes[i]);
                }

                // Set back event
                elemTree.BeforeCheck += new TreeViewCancelEventHandler(elemTree_BeforeCheck);
                elemTree.EndUpdate();
            }
        }

        /// <summary>
        /// Select the listed components.
        /// </summary>
        /// <param name="list">List of components.</param>
        /// <param name="captionSuffix">Suffix of the caption.</param>
        /// <param name="bold">Font style</param>
        public void SelectComponents(string list, string captionSuffix, bool? bold)
        {
            SetComponents(list, true, captionSuffix, bold);
        }


        /// <summary>
        /// Deselect the listed components.
        /// </summary>
        /// <param name="list">List of components.</param>
        /// <param name="captionSuffix">Suffix of the caption.</param>
        /// <param name="bold">Font style</param>
        public void DeselectComponents(string list, string captionSuffix, bool? bold)
        {
            SetComponents(list, false, captionSuffix, bold);
        }


        #endregion

        #region "Initialization of the tree"

        /// <summary>
        /// Clears the tree and initializes it.
        /// </summary>
        protected void InitTree()
        {
            // Without a helper, the existing tree is kept as it is, not cleared.
            if (InstallerHelper == null)
            {
                return;
            }
            
            // clear the tree
            elemTree.Nodes.Clear();
            
            //
            // We describe the nodes in a special way that allows us to define hierarchy among them.
            // 
            // Let's take the Sample 1 (see below). Each row describes one pseudonode.
            // First character in the string determines its type:
            //      # : root node
            //      i : inherit checked state from parent
            //      d : enable!IfParentUnchecked
            //      ' ' : common node
            // 
            // The second string character determines the level of hierarchy.
            // If the third string character is a space, the node is placed one level deeper.
            // 
            // Then, we have a string representing the caption of the component.
            //      The string is preceeded by 'StepSelectComponents.' or 'WebTemplate.', what denotes the section in
            //      the resource bundle to be used. After, there is a hash followed by the actual value - name of the component.
            // 
            // ---------------------------
            // Sample 1:
            // # StepSelectComponents.KenticoCMS#core
            //  # StepSelectComponents.DBSscripts#db
            //   StepSelectComponents.ContextHelp#cnth
            //  #StepSelectComponents.WebTemplates#templ_bs
            //   # WebTemplate.templ_BlankSite#templ_bs
            // ---------------------------
            // This describes this hierarchy:
            //      - CMS
            //          - DB
            //              - ContextHelp
            //          - WebTemplates
            //              - Blank site
            // 
            // Nodes with '#' include checkbox, so checkbox state is transferred to the component. Inheritance between
            // nodes works as for 'i'..
            // 
            // 
            string[,] ndDesc = new string[,]
            {
                {"#StepSelectComponents.KenticoCMS", "core"},
                {"# StepSelectComponents.DBSscripts", "db"},
                {"  StepSelectComponents.ContextHelp", "cnth"},
                {"#StepSelectComponents.WebTemplates", "templ_bs"},
                {"# WebTemplate.templ_BlankSite", "templ_bs"},
                {"#StepSelectComponents.UICult","ui_enen"},
                {"# StepSelectComponents.EnEn","ui_enen"},
                {"#StepSelectComponents.Modules","@"},
                {"  StepSelectComponents.Biz","mod_biz"},
                {"  StepSelectComponents.Blog","mod_blog"},
                {"  StepSelectComponents.Book","mod_book"},
                {"  StepSelectComponents.Comm","mod_comm"},
                {"i  StepSelectComponents.Friends","mod_comm"},
                {"i  StepSelectComponents.Groups","mod_comm"},
                {"d  StepSelectComponents.Forum","mod_form"},
                {"d  StepSelectComponents.Media","mod_med"},
                {"d  StepSelectComponents.Board","mod_brd"},
                {"d  StepSelectComponents.Poll","mod_poll"},
                {"d  StepSelectComponents.Mess","mod_mesg"},
                {"  StepSelectComponents.Ecom","mod_ecom"},
                {"  StepSelectComponents.News","mod_news"},
                {"  StepSelectComponents.Notf","mod_notf"},
                {"  StepSelectComponents.Rep","mod_rep"},
                {"  StepSelectComponents.Share","mod_share"},
                {"  StepSelectComponents.Stag","mod_stag"},
                {"#StepSelectComponents.SpellDict","spell_engb"},
                {"# StepSelectComponents.SEnGb","spell_engb"}
            };


            InstNode parent = null;
            InstNode oldNode = null;

            for (int i = 0; i < ndDesc.GetLength(0); i++)
            {
                string descriptor = ndDesc[i, 0];
                // Substring(1) drops the type character and Trim drops the level spaces, leaving
                // the resource key.
                string text = ResHelper.GetString(descriptor.Substring(1).Trim());
                string name = ndDesc[i, 1];

                // '#' rows are default, checked and disabled. ' ' rows are enabled and unchecked.
                // 'i' rows are disabled and follow their parent. 'd' rows start disabled and
                // become selectable when their parent is unchecked.
                InstNode nd = new InstNode(text, name, descriptor[0] == '#', descriptor[0] == ' ', descriptor[0] == '#', descriptor[0] == 'i', descriptor[0] == 'd');

                if (name == "mod_comm")
                {
                    // Comm is marked for expansion before it is in the tree, so it and its
                    // dependent modules show open once added.
                    nd.ExpandAll();
                }

                // Each row's level comes from the characters after the type character. A space at
                // index 2 attaches the row to the last second-level node. A space only at index 1
                // attaches it to the last root. Otherwise the row starts a new root. "
                // StepSelectComponents.ContextHelp" has 'S' at index 2, so it becomes a
                // second-level child of core, beside DB. The "i  " and "d  " rows become children
                // of Comm.
                if (descriptor[2] == ' ')
                {
                    if (oldNode != null)
                    {
                        oldNode.InsertNode(nd);
                    }
                }
                else if (descriptor[1] == ' ')
                {
                    if (parent != null)
                    {
                        oldNode = nd;
                        parent.InsertNode(nd);
                    }
                }
                else
                {
                    parent = nd;
                    elemTree.Nodes.Add(nd);
                }
            }

            // get the nodes for site templates
            mWebTemplatesNode = (InstNode)elemTree.Nodes[1];
            // These indexes count root rows in ndDesc order: core 0, WebTemplates 1, UICult 2,
            // Modules 3, SpellDict 4. Roots are appended, not sorted, so adding, removing or
            // reordering a root row shifts them.
            mResourcedNode = (InstNode)elemTree.Nodes[2];
            mDictionariesNode = (InstNode)elemTree.Nodes[4];
            // Init dynamic items
            InitDynamicItems();
        }

        #endregion

        #region Tree events

        private void elemTree_BeforeCheck(object sender, TreeViewCancelEventArgs e)
        {
            // Remove event to catch bubble event
            elemTree.BeforeCheck -= new TreeViewCancelEventHandler(elemTree_BeforeCheck);
            // The handler detaches itself because it sets Checked, which would raise BeforeCheck
            // again and recurse. It reattaches at the end.
            InstNode node = (InstNode)e.Node;

            if (node.InheritCheckedFromParent)
            {
                // An inheriting node without a parent is handled by neither branch, and the click
                // goes ahead.
                if (node.Parent != null)
                {
                    e.Cancel = true;
                    // The click is cancelled and the node mirrors its parent, so it can never
                    // differ from it.
                    node.Checked = node.Parent.Checked;
                }
            } else
            {
                if(node.Enabled)
                {
                    // The check is cancelled and applied by hand below, so the children are
                    // updated first. e.Node.Checked still holds the old state here, so
                    // !e.Node.Checked is the new one. Checking Comm checks all its children and
                    // disables them. Unchecking it unchecks them and enables only the 'd'
                    // children.
                    e.Cancel = true;

                    // Update subnodes according to the new state of the node
                    foreach (TreeNode x in e.Node.Nodes)
                    {
                        InstNode nodeX = (InstNode)x;
                        nodeX.Enabled = e.Node.Checked && nodeX.EnableIfParentUnchecked;
                        x.Checked = !e.Node.Checked;
                    }
                    e.Node.Checked = !e.Node.Checked;
                }
                else
                {
                    // A click or key press on a grey node is cancelled, so its check stays; a
                    // change made from code (Action Unknown) goes ahead.
                    e.Cancel = (e.Action != TreeViewAction.Unknown);
                }
            }

            // Add event to catch bubble event
            elemTree.BeforeCheck += new TreeViewCancelEventHandler(elemTree_BeforeCheck);
        }


        #endregion

        #region "Dynamic items"

        /// <summary>
        /// Generates branches of webtemplates and resources nodes.
        /// </summary>
        private void AddComponents(string list, InstNode parentNode, string prefix)
        {
            if (list != null)
            {
                // A null list adds nothing.
                string[] components = list.Trim(';').Split(';');
                foreach (string component in components)
                {
                    // Dynamic nodes are enabled and start checked, and a name already under the
                    // parent is skipped.
                    if (!parentNode.IsSubNode(component))
                    {
                        // Generate the node
                        InstNode node = new InstNode(ResHelper.GetString(prefix + component), component, false, true, true, false, false);
                        parentNode.InsertNode(node);
                    }
                }
            }
        }

        /// <summary>
        /// Initializes dynamic items (webtemplates).
        /// </summary>
        public void InitDynamicItems()
        {
            // WebTemplates
            string listTemplates = mInstallerHelper.GetListOfSites();
            // InitTree must have run first so the three parent nodes exist. Running this again
            // adds only names not yet present.
            AddComponents(listTemplates, mWebTemplatesNode, "WebTemplate.");

            // Resources
            string listResources = mInstallerHelper.GetListOfCultures();
            AddComponents(listResources, mResourcedNode, "Resource.");

            // Dictionaries
            string listDictionaries = mInstallerHelper.GetListOfDictionaries();
            AddComponents(listDictionaries, mDictionariesNode, "Spell.");
        }
        #endregion
    }
}
