/*
 * Binary searches over a sorted range [first, last), where compare(element, key) returns negative,
 * zero or positive, plus a max-heap and a growable priority queue built on it. The list must be
 * sorted consistently with compare. In the heap, the children of index n sit at 2n+1 and 2n+2.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public static class XYAlgorithm
{
    public delegate int Compare<T, U>(T t, U u);

    /// <summary>
    /// Returns the first index whose element is not less than u, or last if there is none; for
    /// [1,3,3,5] and key 3 it gives 1.
    /// </summary>
    public static int LowerBound<T, U>(IList<T> container, int first, int last, U u, Compare<T, U> compare)
    {
        int count = last - first;
        while (count > 0)
        {
            int step = count >> 1;
            int i = first + step;
            if (compare(container[i], u) < 0)
            {
                first = ++i;
                count -= step + 1;
            }
            else
            {
                count = step;
            }
        }
        return first;
    }

    public static int LowerBound<T, U>(IList<T> container, U u, Compare<T, U> compare)
    {
        return LowerBound<T, U>(container, 0, container.Count, u, compare);
    }

    /// <summary>
    /// Returns the first index whose element is greater than u; for [1,3,3,5] and key 3 it gives 3,
    /// so [lower, upper) spans the equal run.
    /// </summary>
    public static int UpperBound<T, U>(IList<T> container, int first, int last, U u, Compare<T, U> compare)
    {
        int count = last - first;
        while (count > 0)
        {
            int step = count >> 1;
            int i = first + step;
            if (compare(container[i], u) <= 0)
            {
                first = ++i;
                count -= step + 1;
            }
            else
            {
                count = step;
            }
        }
        return first;
    }

    public static int UpperBound<T, U>(IList<T> container, U u, Compare<T, U> compare)
    {
        return UpperBound<T, U>(container, 0, container.Count, u, compare);
    }

    /// <summary>
    /// Halves the range until it meets an equal element, then finds the ends of the run on either
    /// side of it; with no match, both outputs are the insertion point, so key 4 in [1,3,3,5] gives
    /// 3 and 3.
    /// </summary>
    public static void EqualBound<T, U>(IList<T> container, int first, int last, U u, Compare<T, U> compare, out int lower, out int upper)
    {
        int count = last - first;
        while (count > 0)
        {
            int step = count / 2;
            int i = first + step;
            int b = compare(container[i], u);
            if (b < 0)
            {
                first = ++i;
                count -= step + 1;
            }
            else if (b > 0)
            {
                count = step;
            }
            else
            {
                lower = LowerBound<T, U>(container, first, i, u, compare);
                // first + count is the end of the range still being searched, so the upper bound
                // is sought only past the matched index.
                upper = UpperBound<T, U>(container, ++i, first + count, u, compare);
                return;
            }
        }
        lower = upper = first;
    }

    public class Heap<T> where T : IComparable<T>
    {
        public static void HeapSort(T[] objects)
        {
            // Builds the heap from the last parent downward, then swaps the largest element to the
            // end and sifts down the shorter prefix, giving ascending order: [2,5,1] heaps to
            // [5,2,1] and ends as [1,2,5].
            for (int i = (objects.Length >> 1) - 1; i >= 0; --i)
            {
                heapAdjustFromTop(objects, i, objects.Length);
            }

            for (int i = objects.Length - 1; i > 0; --i)
            {
                swap(objects, i, 0);
                heapAdjustFromTop(objects, 0, i);
            }
        }

        public static void heapAdjustFromBottom(T[] objects, int n)
        {
            // Sifts the element at n up while its parent is smaller.
            for (; n > 0 && objects[(n - 1) >> 1].CompareTo(objects[n]) < 0; n = (n - 1) >> 1)
            {
                swap(objects, n, (n - 1) >> 1);
            }
        }

        public static void heapAdjustFromTop(T[] objects, int n, int len)
        {
            int next = 0;
            for (; ((n << 1) + 1) < len; n = next)
            {
                next = (n << 1) + 1;
                if ((next + 1) < len && objects[next].CompareTo(objects[next + 1]) < 0)
                {
                    next++;
                }
                // Stops only when the parent is strictly larger; on a tie it still swaps and keeps
                // descending.
                if (objects[n].CompareTo(objects[next]) > 0)
                {
                    return;
                }
                swap(objects, n, next);
            }
        }

        private static void swap(T[] objects, int a, int b)
        {
            T t = objects[a];
            objects[a] = objects[b];
            objects[b] = t;
        }
    }

    public class PriorityQueue<T> where T : IComparable<T>
    {
        private const int defaultCapacity = 16;
        private T[] buffer;
        private int heapLength;

        public PriorityQueue()
        {
            buffer = new T[defaultCapacity];
            heapLength = 0;
        }

        public bool Empty()
        {
            return heapLength == 0;
        }

        public T Top()
        {
            if (heapLength == 0)
            {
                throw new OverflowException();
            }
            return buffer[0];
        }

        public void Push(T obj)
        {
            if (heapLength == buffer.Length)
            {
                expand();
            }
            buffer[heapLength] = obj;
            // The new element is sifted up from index heapLength before the length grows; capacity
            // doubles when full, going from 16 to 32.
            Heap<T>.heapAdjustFromBottom(buffer, heapLength);
            heapLength++;
        }

        public void Pop()
        {
            if (heapLength == 0)
            {
                throw new OverflowException();
            }
            // Shrinking first lets the root swap with the last live element, which is then sifted
            // down; Top and Pop on an empty queue throw OverflowException.
            heapLength--;
            swap(0, heapLength);
            Heap<T>.heapAdjustFromTop(buffer, 0, heapLength);
        }

        private void expand()
        {
            Array.Resize<T>(ref buffer, buffer.Length * 2);
        }

        private void swap(int a, int b)
        {
            T t = buffer[a];
            buffer[a] = buffer[b];
            buffer[b] = t;
        }
    }
}
