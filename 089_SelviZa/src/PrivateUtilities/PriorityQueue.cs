using System;
using System.Collections.Generic;
using System.Linq;

namespace SelviZa.PrivateUtilities
{
    /// <summary>
    /// Priority Queue is optimized for very high performance on larger data sets. To acheive the performance the queue
    /// must be able to track the position of each elemnt in the queue so that it can be reprioritized quickly. To acheive
    /// this all elements stored in the Queue must be of type IPriorityQueueable. By implemnting this interface, elements 
    /// can be added directly into the Underlying array updating there priority Queue Index upon being added into the 
    /// queue. This interface has two functions,SetPriorityQueueIndex() and GetPriorityQueueIndex() that will notify the 
    /// element what index it has in the queue at any time and allow the queue to relocated the element must be reprioritized. 
    /// 
    /// PriorityQueue has three different constructors. By passing in external compare function, a set of elements of type T can
    /// be stored in a PriorityQueue without T needing to implement the IPriorityQueueable. External compare functions
    /// cannot be passed into a Queue through a C++/Cli wrapper and are not supported. Use priority queue object that implement 
    /// IPriorityQueueable.
    /// </summary>
    public class PriorityQueue<T>
    {
        /// <summary>
        /// signature of an external compare function. Must be a free floating function or an instance method it cannot be static.
        /// </summary>
        /// <param name="a">left hand side operand used by the function</param>
        /// <param name="b">right hand side operand used by the function</param>
        /// <returns></returns>
        public delegate bool Compare(T a, T b);
		/// <summary>
		/// compareFunction(a, b) returning true means b ranks above a, so b belongs nearer the top;
		/// DefaultCompare makes the largest element the top.
		/// </summary>
		private Compare compareFunction;
        
		// implicit compare function
        private static bool DefaultCompare(T left, T right)
        {
            // T must implement IComparable<T> when this default is used, otherwise the cast throws
            // on the first comparison.
            return ((IComparable<T>)left).CompareTo(right) < 0;
        }

		// Underlying array that stores the priority queue values
        private T[] heap;
		// size of queue
        private int count;
		// Unique ID for Queueable Entriesss
		private int queueIdentifier;
		// Whether the queue maintains the IPriorityQueueable indices of its elements
        private bool managesQueueable = true;

        /// <summary>
        /// Accepts an external compare function. This implementation allows T to be of a type that does not 
        /// implement the IPriorityQueueable interface
        /// </summary>
        /// <param name="compare"></param>
        /// <param name="size"></param>
        /// <param name="queueId"></param>
        public PriorityQueue(Compare compare, int size, int queueId) 
        {
	        compareFunction = compare;
	        // Slot 0 is unused, because position 0 means "not in the queue" to queueable elements;
	        // the heap is 1-based, so size n needs n+1 slots.
	        heap = new T[size + 1];
	        count = 0;
	        queueIdentifier = queueId;
	        managesQueueable = typeof(IPriorityQueueable).IsAssignableFrom(typeof(T));
        }

        /// <summary>
        /// To by used by a priority queue from C++ implement the IPriorityQueueable interface
        /// </summary>
        /// <param name="compare"></param>
        /// <param name="size"></param>
        /// <param name="queueId"></param>
        /// <param name="implementsQueueable">indicates that the calling code has called SetPriorityIndexQueue for elements in this queue</param>
        public PriorityQueue(Compare compare, int size, int queueId, bool implementsQueueable)
        {
	        compareFunction = compare;
            count = 0;
            queueIdentifier = queueId;
            heap = new T[size + 1];
            managesQueueable = implementsQueueable; 
        }

        /// <summary>
        /// For use by the PriorityQueueCollection
        /// Bypasses the compare function that is not necessary so that it can use a generic array
        /// </summary>
        /// <param name="size"></param>
        /// <param name="queueId"></param>
        /// <param name="implementsQueueable"></param>
        public PriorityQueue(int size, int queueId, bool implementsQueueable)
        {
	        compareFunction = DefaultCompare;
            count = 0;
            queueIdentifier = queueId;
            heap = new T[size + 1];
            managesQueueable = implementsQueueable;
        }

        /// <summary>
        /// If we are managing the queueable items, we need to maintain the relationship between their index
        /// and their actual position in the heap.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="element"></param>
        protected void SetElement(int i, T element)
        {
            heap[i] = element;

            if (!managesQueueable)
                return;

            if ((Object)element == null)
                return;

            ((IPriorityQueueable)heap[i]).SetPriorityQueueIndex(queueIdentifier, i);
        }

        /// <summary>
        /// If we are managing the queueable items, we need to maintain the relationship between their index
        /// and their actual position in the heap.
        /// </summary>
        /// <param name="i"></param>
        /// <param name="j"></param>
        protected void SwapElement(int i, int j)
        {
	        T temp = heap[i]; 
	        heap[i] = heap[j];
	        heap[j] = temp;

	        if (!managesQueueable)
		        return;

	        ((IPriorityQueueable)heap[j]).SetPriorityQueueIndex(queueIdentifier, j);
	        ((IPriorityQueueable)heap[i]).SetPriorityQueueIndex(queueIdentifier, i);
        }

        /// <summary>
        /// Increments the internal size to accomodate another element
        /// </summary>
        protected void IncrementSize()
        {
	        count++;
	        // The array doubles when full: with 4 slots and count reaching 4, it grows to 8. A
	        // size of 0 gives 1 slot, which doubles to 2.
	        if (count + 1 > heap.Length)
		        System.Array.Resize(ref heap, heap.Length * 2);
        }

        /// <summary>
        /// Access to the element that is at the head of the queue
        /// </summary>
        public T Top
        {
            // On an empty queue this returns slot 1, which holds default(T), instead of throwing.
            get { return heap[1]; }
        }

        /// <summary>
        /// Removes the element at the head of the queue
        /// </summary>
        public void Pop()
        {
	        if (count <= 0)
		        return;

	        if (!managesQueueable)
	        {    
		        RemoveAt(1);
		        return;
	        }
	        // In managed mode, removal goes through Erase so the popped element's index is reset
	        // to 0.
	        Erase(heap[1]);
        }

        /// <summary>
        /// Query as to whether the priority queue is empty
        /// </summary>
        public bool Empty
        {
            get { return count == 0; }
        }

        /// <summary>
        /// Inserts a new element into the priority queue.
        /// </summary>
        /// <param name="element"></param>
        public void Insert(T element)
        {
            IncrementSize();
	        // The element goes into the new last slot first, and BubbleUp then moves it to its
	        // place.
	        SetElement(count, element);
            BubbleUp(count);
        }

        /// <summary>
        /// Query to see how many elements are in the queue
        /// </summary>
        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// Changes the position of the element within the queue to handle adjustment in the priority for
        /// an element in the queue.
        /// </summary>
        /// <param name="element"></param>
        public void Reprioritize(T element)
        {
            // The element must already be in this queue, because an index of 0 would read slot 0.
            // After BubbleUp, BubbleDown starts from wherever the element ended up.
            BubbleDown(BubbleUp(((element as IPriorityQueueable).GetPriorityQueueIndex(queueIdentifier))));
        }

        /// <summary>
        /// Removes the specific element from the queue
        /// </summary>
        /// <param name="element"></param>
        public void Erase(T element)
        {
	        int eraseFromIndex = (element as IPriorityQueueable).GetPriorityQueueIndex(queueIdentifier);

	        // Index 0 means the element is not in this queue, so erasing it twice does nothing.
	        if (eraseFromIndex == 0)
		        return;

	        // Set the indexer to 0 to indicate that the item is not in the queue.
	        (element as IPriorityQueueable).SetPriorityQueueIndex(queueIdentifier, 0);

	        // Erase the element
	        RemoveAt(eraseFromIndex);
        }

        /// <summary>
        /// Private implementation for removal
        /// </summary>
        /// <param name="index"></param>
        private void RemoveAt(int index)
        {
	        if (count == 0)
		        throw SelviZa.Exceptions.SyroNo<SelviZa.Exceptions.IllegalStateException>.ConstructFromResource(StringTable.NegativeCount);

	        // Replace the element we are erasing with the last element 
	        if (index != count)
	        {
		        // The last element fills the hole and is then re-sifted in both directions,
		        // because it may rank above or below the element's old neighbours.
		        SetElement(index, heap[count]);
		        heap[count] = default(T);
		        count--;

		        reprioritize(index);
	        }
	        else
	        {
		        heap[count] = default(T);
		        count--;
	        }
        }

        /// <summary>
        /// Repairs the queue after the priority of an element has changed
        /// </summary>
        /// <param name="index"></param>
        protected void reprioritize(int index)
        {
            BubbleDown(BubbleUp(index));
        }

        /// <summary>
        /// indexing methods
        /// </summary>
        /// <param name="i"></param>
        /// <returns></returns>
        protected int Parent(int i) { return i >> 1; }
        /// <summary>
        /// With 1-based indexing, the children of i are 2i and 2i+1; for example, node 3 has
        /// children 6 and 7, and Parent(7) is 3.
        /// </summary>
        protected int Child(int i, int leftOrRight) { return (i << 1) + leftOrRight; }

        /// <summary>
        /// Moves the element at the specified index to the correct location to mainten the 
        /// ordering property of the queue in bubbling towards the top of the queue.
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        protected int BubbleUp(int index)
        {
	        while (index != 1)
	        {
		        int parentIndex = Parent(index);

		        // The loop stops as soon as the parent does not rank below the child, so equal
		        // priorities never swap.
		        if (!compareFunction(heap[parentIndex], heap[index]))
			        break;

		        SwapElement(parentIndex, index);
		        index = parentIndex;
	        }
	        return index;
        }

        /// <summary>
        /// Moves the element at the specified index to the correct location to maintain the ordering property
        /// of the queue in bubbling towards the bottom of the queue.
        /// </summary>
        /// <param name="index"></param>
        protected void BubbleDown(int index)
        {
	        while (true)
	        {
		        int leftChildIndex = Child(index, 0);
		        int rightChildIndex = Child(index, 1);

		        // Each flag is true when that child exists and ranks above the current node.
		        bool logicalStructure = (leftChildIndex <= count ? compareFunction(heap[index], heap[leftChildIndex]) : false);
		        bool physicalStructure = false;

		        if (rightChildIndex <= count)
			        physicalStructure = compareFunction(heap[index], heap[rightChildIndex]);

		        if (!logicalStructure && !physicalStructure)
			        return;

		        if (logicalStructure && physicalStructure)
		        {
			        // When both children outrank the node, it swaps with the higher one so the new
			        // parent outranks its sibling; on a tie the right child is chosen.
			        if (compareFunction(heap[rightChildIndex], heap[leftChildIndex]))
			        {
				        SwapElement(leftChildIndex, index);
				        index = leftChildIndex;
			        }
			        else
			        {
				        SwapElement(rightChildIndex, index);
				        index = rightChildIndex;
			        }
		        }
		        else if (logicalStructure)
		        {
			        SwapElement(leftChildIndex, index); 
			        index = leftChildIndex;
		        }
		        else
		        {
			        SwapElement(rightChildIndex, index);
			        index = rightChildIndex;
		        }
	        }
        }
    }
}
