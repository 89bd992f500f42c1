/*
 * FIFO queue built on the linked List. lastPos is kept as the tail node, so each Insert appends
 * after it without walking; Remove takes the head.
 */
using System;
using System.Collections.Generic;

namespace Unit4.CollectionsLib
{
    public class Queue<T>
    {
        private List<T> data;
        private Node<T> lastPos;
        public Queue()
        {
            lastPos = null;
            data = new List<T>();
        }
        public bool IsEmpty()
        {
            return data.IsEmpty();
        }
        public void Insert(T x)
        {
            lastPos = data.Insert(lastPos, x);
        }
        public T Remove()
        {
            // With one element the head is also the tail; clearing lastPos makes the next Insert
            // go to the head rather than after the detached node.
            if (lastPos == data.GetFirst())
                lastPos = null;
            T t = data.GetFirst().GetInfo();
            data.Remove(data.GetFirst());
            return t;
        }
        public T Head()
        {
            return data.GetFirst().GetInfo();
        }
        public override String ToString()
        {
            Node<T> node = data.GetFirst();
            String str = "[";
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
