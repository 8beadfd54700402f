/// <summary>
/// Sets item type BoostExpPlus in Init; UseItem and CancelItem do nothing.
/// </summary>
public class ExpPlusItem : ItemBase {
	public override void Init() {
		itemtype	= ItemType.BoostExpPlus;
	}

	public override void UseItem() {
	}

	public override void CancelItem() {
	}
}
