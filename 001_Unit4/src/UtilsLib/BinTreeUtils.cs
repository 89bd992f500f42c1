/*
 * Static helpers for integer and generic BinTreeNode trees: a random tree builder, four traversals
 * that write each value followed by " , ", and recursive counts, measures and searches. The
 * recursive helpers other than Parent dereference the node they are given and recurse only into
 * non-null children, so a leaf ends the recursion. LevelOrderTraversal uses the library Queue for
 * breadth-first order.
 */
using System;
using System.Linq;
using Unit4.CollectionsLib;

namespace Unit4.UtilsLib
{
    public class BinTreeUtils
    {
        private BinTreeUtils() {}

        private static Random random = new Random();

        public static BinTreeNode<int> BuildRandomTree(int maxNodes, int low, int high)
        {
            int where = 0;
            BinTreeNode<int> pTPrev = null;
            BinTreeNode<int> pT1;
            // Next excludes its upper bound, so high + 1 lets high itself be drawn; maxNodes below
            // 2 leaves just this root.
            int num = random.Next(low, high + 1);
            var pTFirst = new BinTreeNode<int>(num);
            for (int i = 2; i <= maxNodes; i++)
            {
                // Random walk from the root: each step goes left when where is 1 (NextDouble * 2
                // truncates to 0 or 1). It stops at a missing child, and where from the last step
                // says which side of pTPrev is empty for the new node.
                for (pT1 = pTFirst; pT1 != null; )
                {
                    pTPrev = pT1;
                    where = (int) (random.NextDouble() * 2);
                    if (where == 1)
                        pT1 = pT1.GetLeft();
                    else
                        pT1 = pT1.GetRight();
                }
                num = random.Next(low, high + 1);
                if (where == 1)
                    pTPrev.SetLeft(new BinTreeNode<int>(num));
                else
                    pTPrev.SetRight(new BinTreeNode<int>(num));
            }
            return pTFirst;
        }

        public static String PreOrderTraversal<T>(BinTreeNode<T> tree)
        {
            String outp = "";
            // The node's value comes before both subtrees; root 1 with children 2 and 3 gives "1 ,
            // 2 , 3 , ".
            outp += tree.GetInfo() + " , ";
            if (tree.GetLeft() != null)
               outp += PreOrderTraversal(tree.GetLeft());
            if (tree.GetRight() != null)
                outp += PreOrderTraversal(tree.GetRight());
            return outp ;
        }
        public static String InOrderTraversal<T>(BinTreeNode<T> tree)
        {
            String outp = "";
            if (tree.GetLeft() != null)
                outp += InOrderTraversal(tree.GetLeft());
            // The node's value sits between its subtrees; the three-node example gives "2 , 1 , 3
            // , ".
            outp += tree.GetInfo() + " , ";
            if (tree.GetRight() != null)
                outp += InOrderTraversal(tree.GetRight());
            return outp ;
        }
        public static String PostOrderTraversal<T>(BinTreeNode<T> tree)
        {
            String outp = "";
            if (tree.GetLeft() != null)
                outp += PostOrderTraversal(tree.GetLeft());
            if (tree.GetRight() != null)
                outp += PostOrderTraversal(tree.GetRight());
            // The node's value comes after both subtrees; the three-node example gives "2 , 3 , 1
            // , ".
            outp += tree.GetInfo() + " , ";
            return outp;
        }
        public static String LevelOrderTraversal<T>(BinTreeNode<T> tree)
        {
            String outp = "";
            BinTreeNode<T> pT;
            // The FIFO queue hands out nodes level by level, left to right; the three-node example
            // gives "1 , 2 , 3 , ".
            var queue = new Queue<BinTreeNode<T>>();
            queue.Insert(tree);
            while (!queue.IsEmpty())
            {
                pT = queue.Remove();
                outp += pT.GetInfo() + " , ";
                if (pT.GetLeft() != null)
                    queue.Insert(pT.GetLeft());
                if (pT.GetRight() != null)
                    queue.Insert(pT.GetRight());
            }
            return outp;
        }
        /// <summary>
        /// Height counts edges: a single node is 0, and a root with one child is 1.
        /// </summary>
        public static int Height<T>(BinTreeNode<T> tree)
        {
            int leftHeight = 0;
            int rightHeight = 0;
            if (tree.GetLeft() != null)
                leftHeight = 1 + Height(tree.GetLeft());
            if (tree.GetRight() != null)
                rightHeight = 1 + Height(tree.GetRight());
            return Math.Max(leftHeight, rightHeight);
        }
        public static int NumOfNodes<T>(BinTreeNode<T> tree)
        {
            int leftNodes = 0;
            int rightNodes = 0;
            if (tree.GetLeft() != null)
                leftNodes =  NumOfNodes(tree.GetLeft());
            if (tree.GetRight() != null)
                rightNodes =  NumOfNodes(tree.GetRight());
            return 1 + leftNodes + rightNodes;
        }
        /// <summary>
        /// Rebuilds the shape bottom-up from new nodes holding the same info values, so relinking
        /// the copy leaves the source tree's links intact.
        /// </summary>
        public static BinTreeNode<T> Clone<T>(BinTreeNode<T> tree)
        {
            BinTreeNode<T> leftTree = null;
            BinTreeNode<T> rightTree = null;
            if (tree.GetLeft() != null)
                leftTree = Clone(tree.GetLeft());
            if (tree.GetRight() != null)
                rightTree = Clone(tree.GetRight());
            return new BinTreeNode<T>(leftTree, tree.GetInfo(), rightTree);
           
        }
        /// <summary>
        /// Tests for a perfect tree: every internal node has two children whose subtrees have equal
        /// heights and are themselves perfect. Root 1 with leaf children 2 and 3 passes, but giving
        /// 2 a child fails.
        /// </summary>
        public static bool IsFull<T>(BinTreeNode<T> tree)
        {
            if (IsLeaf(tree))
                return true;
            if (tree.GetLeft() == null || tree.GetRight() == null)
                return false;
            if (Height(tree.GetLeft()) != Height(tree.GetRight()))
                return false;
            return IsFull(tree.GetLeft()) && IsFull(tree.GetRight());
        }
        public static int Max(BinTreeNode<int> tree)
        {
            // Both maxima start at this node's value, so a leaf returns its own value and each
            // subtree result is weighed against it.
            int maxLeft = tree.GetInfo();
            int maxRight = tree.GetInfo();
            if (tree.GetLeft() != null)
                maxLeft = Math.Max(tree.GetInfo(), Max(tree.GetLeft()));
            if (tree.GetRight() != null)
                maxRight = Math.Max(tree.GetInfo(), Max(tree.GetRight()));
            return Math.Max(maxLeft, maxRight);
            
        }
        public static int SumOfNodes(BinTreeNode<int> tree)
        {
            int leftSum = 0;
            int rightSum = 0;
            if (tree.GetLeft() != null)
                leftSum = SumOfNodes(tree.GetLeft());
            if (tree.GetRight() != null)
                rightSum = SumOfNodes(tree.GetRight());
            return tree.GetInfo() + leftSum + rightSum;
        }
        public static int SumOfNodesInLevel(BinTreeNode<int> tree, int level)
        {
            int leftSum = 0;
            int rightSum = 0;
            // Level 0 is the current node and each step down subtracts one. For root 1 with
            // children 2 and 3, level 1 sums to 5; a level deeper than the tree, or a negative
            // one, gives 0.
            if (level == 0)
                return tree.GetInfo();
            if (tree.GetLeft() != null)
                leftSum = SumOfNodesInLevel(tree.GetLeft(), level-1);
            if (tree.GetRight() != null)
                rightSum = SumOfNodesInLevel(tree.GetRight(), level - 1);
            return leftSum + rightSum;
        }
        public static bool IsAllPositive(BinTreeNode<int> tree)
        {
            bool boolLeft = true;
            bool boolRight = true;
            // Only values below zero fail, so a tree of zeros returns true.
            if (tree.GetInfo() < 0)
                return false;
            if (tree.GetLeft() != null)
                boolLeft = IsAllPositive(tree.GetLeft());
            if (tree.GetRight() != null)
                boolRight = IsAllPositive(tree.GetRight());
            return boolLeft && boolRight;
        }
        public static bool Exists(BinTreeNode<int> tree, int x)
        {
            bool leftBool = false;
            bool rightBool = false;
            // A match here ends the search at once; otherwise both subtrees are searched before
            // the results are combined.
            if (tree.GetInfo() == x)
                return true;
            if (tree.GetLeft() != null)
                leftBool = Exists(tree.GetLeft(), x);
            if (tree.GetRight() != null)
                rightBool = Exists(tree.GetRight(), x);
            return leftBool || rightBool;
        }
        public static bool IsLeaf<T>(BinTreeNode<T> tree)
        {
            return (tree.GetLeft() == null && tree.GetRight() == null);
        }
        public static int NumOfLeaves<T>(BinTreeNode<T> tree)
        {
            int leftLeaves = 0;
            int rightLeaves = 0;
            // A childless node counts as one leaf; otherwise only the children's leaf counts are
            // added.
            if (tree.GetLeft() == null && tree.GetRight() == null)
                return 1;
            if (tree.GetLeft() != null)
                leftLeaves = NumOfLeaves(tree.GetLeft());
            if (tree.GetRight() != null)
                rightLeaves = NumOfLeaves(tree.GetRight());
            return leftLeaves + rightLeaves;
        }
        public static BinTreeNode<T> Parent<T>(BinTreeNode<T> tree, BinTreeNode<T> child)
        {
            BinTreeNode<T> leftParent;
            // A null subtree returns null, which sends the caller on to the right side; the root
            // itself, or a node outside the tree, ends with null.
            if (tree == null || child == tree.GetLeft() || child == tree.GetRight())
                return tree;
            leftParent = Parent(tree.GetLeft(), child);
            if (leftParent == null)
                return Parent(tree.GetRight(), child);
            else
                return leftParent;
        }
    }
}
