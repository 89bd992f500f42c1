/*
 * Singly linked list where callers use Node references as positions. Insert puts a value after a
 * given node, or at the head when the position is null. Remove unlinks a given node and returns
 * its successor. Only the head is stored, so removal walks from the head to find the predecessor.
 */
using System;
using System.Collections.Generic;

namespace Unit4.CollectionsLib
{
    public class List<T>
    {
        private Node<T> first;
        public List()
        {
            first = null;
        }
        public Node<T> GetFirst()
        {
            return first;
        }
        /// <summary>
        /// Returns the new node so a caller can use it as the next position; for the list [a,c],
        /// Insert(node a, b) gives [a,b,c].
        /// </summary>
        public Node<T> Insert(Node<T> pos, T x)
        {
            var node = new Node<T>(x);
            if (pos == null)
            {
                node.SetNext(first);
                first = node;
            }
            else
            {
                node.SetNext(pos.GetNext());
                pos.SetNext(node);
            }
            return node;
        }
        /// <summary>
        /// pos must be a node of this list, since the walk below looks for it as some node's
        /// successor.
        /// </summary>
        public Node<T> Remove(Node<T> pos)
        {
            Node<T> next;
            if (first == pos)
                first = pos.GetNext();
            else
            {
                Node<T> pre = GetFirst();
                while (pre.GetNext() != pos)
                    pre = pre.GetNext();
                pre.SetNext(pos.GetNext());
            }
            next = pos.GetNext();
            pos.SetNext(null);
            return next;
        }
        public bool IsEmpty()
        {
            return first == null;
        }
        public override String ToString()
        {
            String str = "[";
            Node<T> node = first;
            while (node != null)
            {
                str += node.GetInfo().ToString();
                if (node.GetNext() != null)
                    str += ",";
                node = node.GetNext();
            }
            str += "]";
            return str;
        }
    }
}
