// Payload of /api/gameData/userDetail (nothing reads its fields).
public class LRUserDetail
{
}
