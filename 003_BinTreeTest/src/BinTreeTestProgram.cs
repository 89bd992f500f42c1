/*
 * Builds a binary tree whose nodes hold integer stacks, redrawing it on the canvas after each
 * change and waiting for a key. It then turns the tree into one stack of per-node sums and draws
 * traversals. TreeStackSum visits the nodes recursively and uses SumOfThree for each node's value.
 * Program0 only draws a randomly built tree and animates its traversals.
 */
using System;

using BinTreeCanvasLib;
using Unit4.CollectionsLib;
using Unit4.UtilsLib;

namespace BinTreeTest
{
    class Program
    {
        static void Main(string[] args)
        {
            // The top of this stack is 8, so its node's sum is 8 + 4 + 9 = 21.
            Stack<int> st = new Stack<int>();
            st.Push(7);
            st.Push(9);
            st.Push(4);
            st.Push(8);
            BinTreeNode<Stack<int>> b1 = new BinTreeNode<Stack<int>>(st);
            TreeCanvas.AddTree(b1);
            Console.ReadKey();

            st = new Stack<int>();
            st.Push(2);
            st.Push(1);
            st.Push(8);
            st.Push(1);
            b1.SetRight(new BinTreeNode<Stack<int>>(st));
            TreeCanvas.AddTree(b1);
            Console.ReadKey();

            BinTreeNode<Stack<int>> b2 = b1.GetRight();
            st = new Stack<int>();
            st.Push(1);
            st.Push(3);
            b2.SetLeft(new BinTreeNode<Stack<int>>(st));
            TreeCanvas.AddTree(b1);
            Console.ReadKey();

            st = new Stack<int>();
            b2.SetRight(new BinTreeNode<Stack<int>>(st));
            TreeCanvas.AddTree(b1);
            Console.ReadKey();

            st = new Stack<int>();
            st.Push(1);
            st.Push(4);
            st.Push(9);
            st.Push(2);
            // b2 now refers to the empty-stack node, so the next stack becomes that node's left
            // child.
            b2 = b2.GetRight();
            b2.SetLeft(new BinTreeNode<Stack<int>>(st));
            TreeCanvas.AddTree(b1);
            Console.ReadKey();

            // For this tree the stack holds, bottom to top, 21, 4, 10, 15 and 0. That is the
            // in-order sequence of node sums, and the empty node's 0 is on top.
            Stack<int> retStack = TreeStackSum(b1);
            Console.WriteLine("Returned Stack: " + retStack);
            Console.ReadKey();
            Console.WriteLine("Tree after colling TreeStackSum");
            TreeCanvas.AddTree(b1);
            Console.ReadKey();
            TreeCanvas.PrintOutAllElements(true);
            TreeCanvas.SetAnimastion(AnimationSpeed.NONE);
            TreeCanvas.TreeDrawInOrder();

        }

        /// <summary>
        /// Returns each node's SumOfThree in in-order sequence from bottom to top. It builds the
        /// left subtree's stack, pushes this node's sum, then stacks the right subtree's values
        /// above it. A null node gives an empty stack.
        /// </summary>
        public static Stack<int> TreeStackSum(BinTreeNode<Stack<int>> bt)
        {
            if (bt == null)
            {
                    return new Stack<int>();
            }

            Stack<int> revStack = new Stack<int>();

            Stack<int> retStack = TreeStackSum(bt.GetLeft());
            Stack<int> recRightStack = TreeStackSum(bt.GetRight());
            retStack.Push(SumOfThree(bt.GetInfo()));

            // Moving the values through revStack twice keeps their order. They are popped
            // top-first into revStack, then popped back bottom-first onto retStack. This empties
            // recRightStack.
            while (!recRightStack.IsEmpty())
            {
                revStack.Push(recRightStack.Pop());
            }

            while (!revStack.IsEmpty())
            {
                retStack.Push(revStack.Pop());
            }

            return retStack;
        }

        /// <summary>
        /// Adds up to three values from the top and leaves the stack as it was. An empty stack
        /// gives 0, and a two-value stack holding 1 then 3 gives 4.
        /// </summary>
        public static int SumOfThree(Stack<int> st)
        {
            Stack<int> revStack = new Stack<int>();
            int sum = 0;
            int count = 0;
            while (!st.IsEmpty() && count < 3)
            {
                revStack.Push(st.Pop());
                sum += revStack.Top();
                count++;
            }

            // Only count values were moved, so exactly that many are pushed back, in their
            // original order.
            for (int i = 1; i <= count; i++)
            {
                st.Push(revStack.Pop());
            }

            return sum;
        }
    }

    class Program0
    {
        static void Main(string[] args)
        {
            BinTreeNode<int> b = BinTreeUtils.BuildRandomTree(40, 1, 19);
            TreeCanvas.AddTree<int>(b);
            Console.ReadLine();
            TreeCanvas.TreeDrawInOrder();
            Console.ReadLine();
            TreeCanvas.PrintOutAllElements(true);
            TreeCanvas.TreeDrawPostOrder();
            Console.ReadLine();
            TreeCanvas.SetAnimastion(AnimationSpeed.NONE);
            TreeCanvas.TreeDrawLevelOrder();
        }
    }
}
