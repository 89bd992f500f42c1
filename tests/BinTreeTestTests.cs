/*
 * Tests for the BinTreeTest program. One test builds the tree of integer stacks that Main grows,
 * then checks the list of stack values and that the stacks are still intact afterwards. The other
 * runs Program0's Main with canned console input and checks the two walks it prints.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BinTreeTest;
using Unit4.CollectionsLib;
using Unit4.UtilsLib;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Shares the TreeCanvas collection so these tests never run alongside the window tests,
    /// because both swap the process-wide Console streams.
    /// </summary>
    [Collection("TreeCanvas")]
    public class BinTreeTestTests
    {
        private static Stack<int> StackOf(params int[] pushed)
        {
            var st = new Stack<int>();
            foreach (int x in pushed)
                st.Push(x);
            return st;
        }

        [Fact]
        public void TreeStackSumListsSumsInOrderAndKeepsTheStacks()
        {
            // The tree of stacks that Program.Main grows.
            var b1 = new BinTreeNode<Stack<int>>(StackOf(7, 9, 4, 8));
            b1.SetRight(new BinTreeNode<Stack<int>>(StackOf(2, 1, 8, 1)));
            BinTreeNode<Stack<int>> b2 = b1.GetRight();
            b2.SetLeft(new BinTreeNode<Stack<int>>(StackOf(1, 3)));
            b2.SetRight(new BinTreeNode<Stack<int>>(StackOf()));
            b2.GetRight().SetLeft(new BinTreeNode<Stack<int>>(StackOf(1, 4, 9, 2)));

            Assert.Equal("[0,15,10,4,21]", Program.TreeStackSum(b1).ToString());
            // This runs after TreeStackSum, so it checks that each stack still holds every item in
            // its pushed order, printed top first. The walk visits left subtree, node, right
            // subtree: b1, then b2's left, b2, the stack under b2's right, and the empty one last.
            Assert.Equal("[8,4,9,7] , [3,1] , [1,8,1,2] , [2,9,4,1] , [] , ", BinTreeUtils.InOrderTraversal(b1));
        }

        [Fact]
        public void Program0ShowsRandomTreeAndPrintsPostAndLevelOrder()
        {
            TextReader oldIn = Console.In;
            // Four newlines are ready for any console reads the program makes, so those reads
            // return instead of waiting.
            Console.SetIn(new StringReader("\n\n\n\n"));
            String output;
            try
            {
                // Main is found with NonPublic binding flags, so it is called through reflection
                // with an empty args array.
                MethodInfo main = typeof(Program).Assembly.GetType("BinTreeTest.Program0")
                    .GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
                output = TreeCanvasTests.Printed(() => main.Invoke(null, new object[] { new string[0] }));
            }
            finally
            {
                Console.SetIn(oldIn);
            }

            // Post-order ends with the root and level order starts with it, with no separator
            // between the two walks: 39 values, the root twice, 39 values.
            String[] parts = output.Split(new[] { ", " }, StringSplitOptions.None);
            // 39 + 1 + 39 = 79 pieces, because the root printed twice forms one piece.
            Assert.Equal(79, parts.Length);
            // The joined piece is the root written twice, so its first half is the root, e.g.
            // "1414" gives "14".
            String root = parts[39].Substring(0, parts[39].Length / 2);
            Assert.Equal(root + root, parts[39]);
            // Each walk is rebuilt to its full 40 values by putting the root back at the end of
            // post-order and at the start of level order.
            String[] postOrder = parts.Take(39).Concat(new[] { root }).ToArray();
            String[] levelOrder = new[] { root }.Concat(parts.Skip(40)).ToArray();
            Assert.All(postOrder, v => Assert.InRange(int.Parse(v), 1, 19));
            // Sorting both sides compares them as multisets. The two walks must cover the same 40
            // values, duplicates included.
            Assert.Equal(postOrder.OrderBy(v => v), levelOrder.OrderBy(v => v));
        }
    }
}
