// A distance step of a theme run (InGameParameters keeps a list; nothing reads its fields).
public class LRThemeDistance
{
}
