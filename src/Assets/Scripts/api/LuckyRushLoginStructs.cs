/*
 * Carries one login-event reward: point, item id, amount and category.
 */
using UnityEngine; 

public class LRLoginEvent {
    public int point;
    public int itemId;
    public int amount;
    public ItemCategory category;	
}
