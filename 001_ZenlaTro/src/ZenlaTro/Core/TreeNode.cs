/*
 * A mutable node for showing the hierarchy as a tree. It holds a name, type, level, ward code,
 * expanded and selected flags, and a child list that starts empty rather than null.
 */
using System.Collections.Generic;


namespace ZenlaTro.Core
{
    public class TreeNode
    {
        public string nodeName;
        public string nodeType;
        public string wardcode;
        public int nodeLevel;


        public bool expanded;
        public bool selected;
        public List<TreeNode> nodeChild = new List<TreeNode>();

        public TreeNode()
        {

        }

        /// <summary>
        /// A null inputNodeChild gives a leaf; otherwise the node starts with that one child. The
        /// level is stored as passed in, not derived from the parent or child.
        /// </summary>
        public TreeNode(string inputName, string inputType, TreeNode inputNodeChild, int inputLevel, string inputWardCode)
        {
            nodeName = inputName;
            nodeType = inputType;
            nodeLevel = inputLevel;
            wardcode = inputWardCode;


            expanded = selected = false;
            if (inputNodeChild != null)
                nodeChild.Add(inputNodeChild);
        }

        /// <summary>
        /// Appends without any null or duplicate check, so the same node can appear twice.
        /// </summary>
        public void addNode(TreeNode inputNodeChild)
        {
            nodeChild.Add(inputNodeChild);
        }
    }
}
