/*
 * Theme info response with the list of LRTheme objects.
 */
using System.Collections.Generic;

public class ResThemeInfo : ResBase
{
    public List<LRTheme> lrThemes;
}
