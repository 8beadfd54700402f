// An item of every character (gameinfo list; nothing reads its fields).
public class LRItemInfo
{
}
