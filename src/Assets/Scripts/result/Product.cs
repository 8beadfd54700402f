public class Product
{
	public string productId;

	public PayType payType;	// 구매유형(1:유료, 2:무료, 3:gift)

	public int itemId;		// 아이템코드

	public int price;		// 구매가격(float타입아님 주의)

	public int amount;		// 얻을 수량

	public int userLevel;

	public int bonusId;

	public int bounsAmount;

	public bool discount;
}
