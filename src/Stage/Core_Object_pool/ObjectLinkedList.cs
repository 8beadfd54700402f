/*
 * Keeps live objects in an enabled linked list and parks emptied nodes in a disabled list, so an
 * Add after a removal reuses a node instead of allocating one. Add takes a spare node when there
 * is one. Remove and RemoveFirst null the node's value and move the node to the spare list. Reset
 * moves every node across, and Clear empties both lists.
 */
using System.Collections.Generic;

public class ObjectLinkedList<T> where T : class
{
	private LinkedList<T> m_DisableObjectList = new LinkedList<T>();
	private LinkedList<T> m_EnableObjectList = new LinkedList<T>();

	public LinkedList<T> enableObjectList { get { return m_EnableObjectList; } }
	public LinkedList<T> disableObjectList { get { return m_DisableObjectList; } }
	public int EnableCount { get { return m_EnableObjectList.Count; } }
	public int DisableCount { get { return m_DisableObjectList.Count; } }

	public void Add(T newObject)
	{
		LinkedListNode<T> node = m_DisableObjectList.First;
		if (node != null)
		{
			// A LinkedList will not accept a node that still belongs to a list, so the node is
			// detached before being reused.
			m_DisableObjectList.Remove(node);

			node.Value = newObject;
			m_EnableObjectList.AddLast(node);
		}
		else
		{
			m_EnableObjectList.AddLast(newObject);
		}
	}

	public T GetFirst()
	{
		LinkedListNode<T> node = m_EnableObjectList.First;
		if (node != null)
		{
			return node.Value;
		}

		return null;
	}

	public void Remove(T removeValue)
	{
		for (LinkedListNode<T> node = m_EnableObjectList.First; node != null; node = node.Next)
		{
			// Compares by reference; only the first matching node is moved.
			if (node.Value == removeValue)
			{
				Remove(node);
				break;
			}
		}
	}

	public void Remove(LinkedListNode<T> removeNode)
	{
		if (removeNode != null)
		{
			removeNode.Value = null;

			m_EnableObjectList.Remove(removeNode);
			m_DisableObjectList.AddLast(removeNode);
		}
	}

	public void RemoveFirst()
	{
		LinkedListNode<T> node = m_EnableObjectList.First;
		if (node != null)
		{
			node.Value = null;

			m_EnableObjectList.Remove(node);
			m_DisableObjectList.AddLast(node);
		}
	}

	public void Reset()
	{
		LinkedListNode<T> node = m_EnableObjectList.First;
		while (node != null)
		{
			// Unlike Remove, Reset leaves node values in place, so spare nodes keep their objects
			// until Add overwrites them.
			m_EnableObjectList.Remove(node);
			m_DisableObjectList.AddLast(node);

			node = m_EnableObjectList.First;
		}
	}

	public void Clear()
	{
		m_DisableObjectList.Clear();
		m_EnableObjectList.Clear();
	}
}
