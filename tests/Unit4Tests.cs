/*
 * Unit tests for the Unit4 collections (List, Queue, Stack and the string-keyed Map) and for the
 * BinTreeUtils traversals, shape measures, integer queries, cloning and parent lookup. Most tree
 * tests use SixNodes, which the canvas tests share. Every call builds fresh nodes, so a test that
 * changes values cannot affect another test.
 */
using System;
using Unit4.CollectionsLib;
using Unit4.UtilsLib;
using Xunit;

namespace Tests
{
    public class Unit4Tests
    {
        /// <summary>
        /// 1 with children 2 and 3; 2 has 4 and 5, 3 has a right child 6.
        /// </summary>
        internal static BinTreeNode<int> SixNodes()
        {
            var two = new BinTreeNode<int>(new BinTreeNode<int>(4), 2, new BinTreeNode<int>(5));
            var three = new BinTreeNode<int>(null, 3, new BinTreeNode<int>(6));
            // Depth 0 holds 1; depth 1 holds 2 and 3; depth 2 holds 4, 5 and 6, which are the
            // three leaves.
            return new BinTreeNode<int>(two, 1, three);
        }

        [Fact]
        public void ListInsertsAtPositionsAndRemovesReturningTheNext()
        {
            var list = new List<int>();
            Node<int> one = list.Insert(null, 1);
            Node<int> three = list.Insert(one, 3);
            // Insert(null, x) puts x at the front, and Insert(n, x) puts it right after node n,
            // returning the new node. Inserting 3 and then 2 after node 1 gives 1, 2, 3, and 0
            // then goes in front.
            Node<int> two = list.Insert(one, 2);
            list.Insert(null, 0);
            Assert.Equal("[0,1,2,3]", list.ToString());
            // Remove returns the node that followed the removed one: removing 2 gives node 3, and
            // removing the last node gives null.
            Assert.Same(three, list.Remove(two));
            Assert.Null(list.Remove(three));
            // Removing the first node, 0, returns node 1, which is now first.
            Assert.Equal(1, list.Remove(list.GetFirst()).GetInfo());
            Assert.Equal("[1]", list.ToString());
            list.Remove(one);
            Assert.True(list.IsEmpty());
            // An empty list prints as bare brackets.
            Assert.Equal("[]", list.ToString());
        }

        [Fact]
        public void QueueIsFirstInFirstOutAndFillsAgainAfterEmptied()
        {
            var queue = new Queue<String>();
            queue.Insert("a");
            queue.Insert("b");
            Assert.Equal("[a,b]", queue.ToString());
            Assert.Equal("a", queue.Remove());
            Assert.Equal("b", queue.Head());
            Assert.Equal("b", queue.Remove());
            Assert.True(queue.IsEmpty());
            // The queue takes new items after it has been emptied, and its front is again the
            // first item inserted.
            queue.Insert("c");
            queue.Insert("d");
            Assert.Equal("[c,d]", queue.ToString());
            Assert.Equal("c", queue.Remove());
        }

        [Fact]
        public void StackIsLastInFirstOut()
        {
            var stack = new Stack<int>();
            stack.Push(1);
            stack.Push(2);
            stack.Push(3);
            Assert.Equal("[3,2,1]", stack.ToString());
            Assert.Equal(3, stack.Top());
            Assert.Equal(3, stack.Pop());
            Assert.Equal(2, stack.Pop());
            Assert.Equal(1, stack.Pop());
            Assert.True(stack.IsEmpty());
        }

        [Fact]
        public void MapInsertsFindsAndListsKeysInOrder()
        {
            var map = new Map<int>();
            map.Insert("m", 1);
            map.Insert("c", 2);
            map.Insert("x", 3);
            // A second Insert for "c" replaces its value rather than adding a key, so the checks
            // below find value 4 and only three keys.
            map.Insert("c", 4);
            Assert.True(map.ContainsKey("c"));
            Assert.False(map.ContainsKey("b"));
            Assert.Equal(4, map.GetValue("c"));
            // Keys come back in string order, not in insertion order m, c, x. The same order shows
            // in ToString.
            Assert.Equal(new[] { "c", "m", "x" }, map.GetAllKeys());
            Assert.Equal("[c:4, m:1, x:3]", map.ToString());
            Assert.Equal("[]", new Map<int>().ToString());
        }

        [Fact]
        public void MapRemovesLeafNodeWithOneChildAndNodeWithTwoChildren()
        {
            var map = new Map<int>();
            // If these keys are placed in a search tree in this order, h is the root with d and p
            // under it. There a is a leaf, n has only the child o, and d and h have two children
            // each: the cases that the removals below go through.
            foreach (String key in new[] { "h", "d", "p", "b", "f", "n", "t", "a", "e", "g", "o" })
                map.Insert(key, key[0] - 'a');
            // Remove returns the value of the key it takes out.
            Assert.Equal(0, map.Remove("a"));
            Assert.Equal("[b:1, d:3, e:4, f:5, g:6, h:7, n:13, o:14, p:15, t:19]", map.ToString());
            Assert.Equal(13, map.Remove("n"));
            Assert.Equal("[b:1, d:3, e:4, f:5, g:6, h:7, o:14, p:15, t:19]", map.ToString());
            Assert.Equal(3, map.Remove("d"));
            Assert.Equal(new[] { "b", "e", "f", "g", "h", "o", "p", "t" }, map.GetAllKeys());
            Assert.Equal(7, map.Remove("h"));
            Assert.Equal(14, map.Remove("o"));
            Assert.Equal(new[] { "b", "e", "f", "g", "p", "t" }, map.GetAllKeys());
            Assert.Equal("[b:1, e:4, f:5, g:6, p:15, t:19]", map.ToString());
            // The removed key h is gone, and the remaining keys stay in order.
            Assert.False(map.ContainsKey("h"));
        }

        [Fact]
        public void BuildRandomTreeHasMaxNodesValuesInRange()
        {
            // 40 nodes with values between 1 and 19. With only 19 possible values, 40 nodes must
            // repeat some.
            BinTreeNode<int> tree = BinTreeUtils.BuildRandomTree(40, 1, 19);
            Assert.Equal(40, BinTreeUtils.NumOfNodes(tree));
            // The traversal string ends with " , ", so RemoveEmptyEntries drops the empty last
            // piece.
            String[] values = BinTreeUtils.PreOrderTraversal(tree).Split(new[] { " , " }, StringSplitOptions.RemoveEmptyEntries);
            Assert.Equal(40, values.Length);
            Assert.All(values, v => Assert.InRange(int.Parse(v), 1, 19));
        }

        [Fact]
        public void TraversalsListValuesInTheirOrder()
        {
            BinTreeNode<int> tree = SixNodes();
            // Every traversal string ends with a separator after its last value.
            Assert.Equal("1 , 2 , 4 , 5 , 3 , 6 , ", BinTreeUtils.PreOrderTraversal(tree));
            Assert.Equal("4 , 2 , 5 , 1 , 3 , 6 , ", BinTreeUtils.InOrderTraversal(tree));
            Assert.Equal("4 , 5 , 2 , 6 , 3 , 1 , ", BinTreeUtils.PostOrderTraversal(tree));
            // Level order reads depth by depth, left to right: 1; then 2, 3; then 4, 5, 6.
            Assert.Equal("1 , 2 , 3 , 4 , 5 , 6 , ", BinTreeUtils.LevelOrderTraversal(tree));
        }

        [Fact]
        public void ShapeMeasures()
        {
            BinTreeNode<int> tree = SixNodes();
            // Height counts edges: from 1 down to 4, 5 or 6 is 2 edges, and a single node has
            // height 0.
            Assert.Equal(2, BinTreeUtils.Height(tree));
            Assert.Equal(0, BinTreeUtils.Height(new BinTreeNode<int>(1)));
            Assert.Equal(6, BinTreeUtils.NumOfNodes(tree));
            Assert.Equal(3, BinTreeUtils.NumOfLeaves(tree));
            Assert.True(BinTreeUtils.IsLeaf(tree.GetLeft().GetLeft()));
            Assert.False(BinTreeUtils.IsLeaf(tree));
            // The tree is not full because 3 has only a right child. The subtree at 2, with two
            // leaf children, is full.
            Assert.False(BinTreeUtils.IsFull(tree));
            Assert.True(BinTreeUtils.IsFull(tree.GetLeft()));
            // Neither child of this new root lacks a single child, but their heights are 1 and 0,
            // and IsFull rejects the tree for that.
            var unevenHeights = new BinTreeNode<int>(tree.GetLeft(), 0, new BinTreeNode<int>(7));
            Assert.False(BinTreeUtils.IsFull(unevenHeights));
        }

        [Fact]
        public void IntTreeQueries()
        {
            BinTreeNode<int> tree = SixNodes();
            Assert.Equal(6, BinTreeUtils.Max(tree));
            // 1+2+3+4+5+6 = 21. Level 2 holds 4, 5 and 6, which sum to 15, and level 3 is empty,
            // which gives 0.
            Assert.Equal(21, BinTreeUtils.SumOfNodes(tree));
            Assert.Equal(15, BinTreeUtils.SumOfNodesInLevel(tree, 2));
            Assert.Equal(0, BinTreeUtils.SumOfNodesInLevel(tree, 3));
            Assert.True(BinTreeUtils.IsAllPositive(tree));
            Assert.True(BinTreeUtils.Exists(tree, 5));
            Assert.False(BinTreeUtils.Exists(tree, 7));
            // Node 6 becomes -6, so one value is no longer positive.
            tree.GetRight().GetRight().SetInfo(-6);
            Assert.False(BinTreeUtils.IsAllPositive(tree));
        }

        [Fact]
        public void CloneIsDeepAndParentFindsByReference()
        {
            BinTreeNode<int> tree = SixNodes();
            BinTreeNode<int> copy = BinTreeUtils.Clone(tree);
            // Changing the original after cloning leaves the copy's pre-order unchanged, so the
            // copy owns its own nodes.
            tree.GetLeft().SetInfo(9);
            Assert.Equal("1 , 2 , 4 , 5 , 3 , 6 , ", BinTreeUtils.PreOrderTraversal(copy));
            Assert.NotSame(tree.GetLeft(), copy.GetLeft());
            BinTreeNode<int> six = tree.GetRight().GetRight();
            // Parent returns the node whose left or right child is the given node.
            Assert.Same(tree.GetRight(), BinTreeUtils.Parent(tree, six));
            Assert.Same(tree.GetLeft(), BinTreeUtils.Parent(tree, tree.GetLeft().GetRight()));
            // Lookup is by reference: a node of the copy with equal values is not found in the
            // original, so the result is null.
            Assert.Null(BinTreeUtils.Parent(tree, copy.GetRight()));
        }
    }
}
