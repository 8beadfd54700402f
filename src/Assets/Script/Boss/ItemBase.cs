/*
 * Abstract component for an item with a type and a value; subclasses implement Init, UseItem and
 * CancelItem.
 */
using UnityEngine;

public abstract class ItemBase : MonoBehaviour
{
	public ItemType itemtype;
	public float itemValue;
	
	public abstract void Init();
	public abstract void UseItem();
	public abstract void CancelItem();
}
