/*
 * Maps string keys to values through an unbalanced binary search tree of Pair nodes ordered by
 * String.CompareTo, with smaller keys to the left and equal or greater keys to the right.
 * SearchKey backs the lookups and Insert, and GetParent lets Remove relink nodes. numOfKeys,
 * changed by Insert and Remove, sizes the array that GetAllKeys fills in ascending key order for
 * ToString.
 */
using System;
using System.Collections.Generic;

namespace Unit4.CollectionsLib
{
    public class Map<V>
    {
        private BinTreeNode<Pair<String, V>> root;
        /// <summary>
        /// GetAllKeys allocates exactly this many slots, so it must match the number of nodes in
        /// the tree.
        /// </summary>
        private int numOfKeys;
        public Map()
        {
            root = null;
            numOfKeys = 0;
        }
        public bool ContainsKey(String key)
        {
            BinTreeNode<Pair<String, V>> node = SearchKey(key);
            if (node == null)
                return false;
            return true;
        }
        public V GetValue(String key)
        {
            BinTreeNode<Pair<String, V>> node = SearchKey(key);
            return node.GetInfo().GetValue();
            
        }
        public void Insert(String key, V value)
        {
            // An existing key only gets its value replaced, leaving numOfKeys and the tree shape
            // unchanged.
            BinTreeNode<Pair<String, V>> existing = SearchKey(key);
            if (existing != null)
                existing.GetInfo().SetValue(value);
            else
            {
                numOfKeys += 1;
                BinTreeNode<Pair<String, V>> node = root;
                bool linked = false;
                var newNode = new BinTreeNode<Pair<String, V>>(new Pair<string, V>(key, value));
                // An empty tree takes the node as root; linked then skips the descent.
                if (root == null)
                {
                    root = newNode;
                    linked = true;
                }
                while(!linked)
                {
                    // Smaller keys go left and equal-or-greater go right, the same rule SearchKey
                    // and GetParent follow; e.g. inserting "b" below root "m" descends left.
                    if (key.CompareTo(node.GetInfo().GetKey()) < 0)
                    {
                        if (node.GetLeft() == null)
                        {
                            node.SetLeft(newNode);
                            linked = true;
                        }
                        else
                        {
                            node = node.GetLeft();
                        }
                    }
                    else
                    {
                        if (node.GetRight() == null)
                        {
                            node.SetRight(newNode);
                            linked = true;
                        }
                        else
                        {
                            node = node.GetRight();
                        }

                    }

                }
            }
            
        }
        public V Remove(String key)
        {
            BinTreeNode<Pair<String, V>> node = SearchKey(key);
            numOfKeys -= 1;
            BinTreeNode<Pair<String, V>> sonNode = null;
            BinTreeNode<Pair<String, V>> father = GetParent(node);
            V removedValue = node.GetInfo().GetValue();
            // With at most one child, that child (or null) takes node's place under its parent, or
            // becomes the root when node has no parent.
            if ((node.GetLeft() == null) || (node.GetRight() == null))
            {
                if (node.GetLeft() != null)
                {
                    sonNode = node.GetLeft();
                    node.SetLeft(null);
                }
                else
                {
                    sonNode = node.GetRight();
                    node.SetRight(null);
                }
                if (father == null)
                    root = sonNode;
                else if (father.GetLeft() == node)
                    father.SetLeft(sonNode);
                else
                    father.SetRight(sonNode);
            }
            else
            {
                // With two children, the in-order successor is the leftmost node of the right
                // subtree, so it has no left child.
                sonNode = node.GetRight();
                while (sonNode.GetLeft() != null)
                {
                    sonNode = sonNode.GetLeft();
                }
                // The successor's pair is copied into node and the successor's own node is
                // unlinked; e.g. removing 5 whose right child 8 has left child 6 puts 6 here and
                // gives 8 whatever 6 had on its right.
                node.SetInfo(sonNode.GetInfo());
                if (node.GetRight() != sonNode)
                {
                    // node now holds the successor's key, so GetParent goes right at node (equal
                    // is not less) and still reaches the successor's parent, which holds it as its
                    // left child.
                    father = GetParent(sonNode);
                    father.SetLeft(sonNode.GetRight());
                }
                else
                    node.SetRight(sonNode.GetRight());
                sonNode.SetRight(null);
            }

            return removedValue;
        }
        public String[] GetAllKeys()
        {
            int indexOfArray = 0;
            BinTreeNode<Pair<String, V>> node = root;
            String[] arr = new String[numOfKeys];
            var stack = new Stack<BinTreeNode<Pair<String, V>>>();
            // Iterative in-order walk: push the left spine, pop and record a key, then continue in
            // the popped node's right subtree, giving keys in ascending order.
            do
            {
                while (node != null)
                {
                    stack.Push(node);
                    node = node.GetLeft();
                }
                if (!stack.IsEmpty())
                {
                    node = stack.Pop();
                    arr[indexOfArray] = node.GetInfo().GetKey();
                    indexOfArray += 1;
                    node = node.GetRight();
                }
            } while (!stack.IsEmpty() || node != null);

            return arr;
        }

        public override String ToString()
        {
            String str = "[";
            String[] arr = GetAllKeys();
            // Every pair but the last gets a ", " separator; keys a and b give "[a:1, b:2]", and
            // an empty map gives "[]".
            for (int i = 0; i < arr.Length - 1; i++)
            {
                str += arr[i] + ":" + GetValue(arr[i]).ToString() + ", ";
            }
            if (arr.Length > 0)
                str += arr[arr.Length - 1] + ":" + GetValue(arr[arr.Length - 1]).ToString();
            str += "]";
            return str;
        }
        private BinTreeNode<Pair<String, V>> SearchKey(String key)
        {
            var node = root;
            while(node!=null)
            {
                if (key.CompareTo(node.GetInfo().GetKey()) == 0)
                    return node;
                else
                {
                    if (key.CompareTo(node.GetInfo().GetKey()) < 0)
                        node = node.GetLeft();
                    else
                        node = node.GetRight();
                }
            }
            return null;
        }
        private BinTreeNode<Pair<String, V>> GetParent(BinTreeNode<Pair<String, V>> node)
        {
            // Descends by key toward node, checking at each step whether node is a direct child;
            // the root is never found as a child, so it gets null.
            var parent = root;
            while(parent != null)
            {
                if (node == parent.GetLeft() || node == parent.GetRight())
                    return parent;
                else
                {
                    if (node.GetInfo().GetKey().CompareTo(parent.GetInfo().GetKey()) < 0)
                        parent = parent.GetLeft();
                    else
                        parent = parent.GetRight();
                }
            }
            return null;
        }
    }

    
}
