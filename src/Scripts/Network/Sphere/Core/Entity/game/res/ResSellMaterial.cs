/// <summary>
/// Material sale response returning updated currency and the material entry.
/// </summary>
public class ResSellMaterials : ResBase
{	    
    public LRCurrency currency;
    public LRMaterial material;
}
