/*
 * Character level-up result: updated currency, character and list of materials.
 */
using System.Collections.Generic;

public class ResCharacterLevelUp : ResBase
{
    public LRCurrency currency;
    public LRCharacter character;
    public List<LRMaterial> materials;
}
