using System;

namespace Unit4.CollectionsLib
{
    /// <summary>
    /// Node of the singly linked List: a value and the node after it.
    /// </summary>
    public class Node<T>
    {
        private T info;
        private Node<T> next;
        public Node(T x)
        {
            info = x;
            next = null;
        }
        public T GetInfo()
        {
            return info;
        }
        public Node<T> GetNext()
        {
            return next;
        }
        public void SetNext(Node<T> next)
        {
            this.next = next;
        }
    }
}
