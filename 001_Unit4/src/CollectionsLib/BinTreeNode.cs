/*
 * A binary tree node that holds a value and links to its left and right children, with null where
 * a child is absent. The one-argument constructor makes a leaf. The setters relink children or
 * replace the value in place, so every tree that reaches this node sees the change.
 */
using System;

namespace Unit4.CollectionsLib
{
    /// <summary>
    /// Node of a binary tree: a value and its left and right subtrees (null when absent).
    /// </summary>
    public class BinTreeNode<T>
    {
        private BinTreeNode<T> left;
        private T info;
        private BinTreeNode<T> right;
        public BinTreeNode(T info)
        {
            this.left = null;
            this.info = info;
            this.right = null;
        }
        /// <summary>
        /// The given subtrees are linked exactly as passed, with no copy. A subtree passed here can
        /// therefore also hang in another tree. Either child may be null.
        /// </summary>
        public BinTreeNode(BinTreeNode<T> left, T info, BinTreeNode<T> right)
        {
            this.left = left;
            this.info = info;
            this.right = right;
        }
        public T GetInfo()
        {
            return info;
        }
        public void SetInfo(T info)
        {
            this.info = info;
        }
        public BinTreeNode<T> GetLeft()
        {
            return left;
        }
        public BinTreeNode<T> GetRight()
        {
            return right;
        }
        public void SetLeft(BinTreeNode<T> left)
        {
            this.left = left;
        }
        public void SetRight(BinTreeNode<T> right)
        {
            this.right = right;
        }
    }
}
